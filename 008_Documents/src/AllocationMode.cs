/// <summary>
/// Allocation modes numbered explicitly 0 to 3 in declaration order, each tagged with a string.
/// </summary>
internal enum AllocationMode
{
	[EnumValue("equalAllocation")]
	EqualAllocation = 0,
	[EnumValue("equalIncrement")]
	EqualIncrement = 1,
	[EnumValue("weightedAllocation")]
	WeightedAllocation = 2,
	[EnumValue("weightedIncrement")]
	WeightedIncrement = 3
}
