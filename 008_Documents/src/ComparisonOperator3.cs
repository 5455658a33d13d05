/// <summary>
/// Comparison operators numbered apart from declaration order: LessThan 1, LessThanOrEqual 2,
/// NotEqual 3, GreaterThanOrEqual 4, GreaterThan 5.
/// </summary>
internal enum ComparisonOperator3
{
	[EnumValue("equal")]
	Equal = 0,
	[EnumValue("greaterThan")]
	GreaterThan = 5,
	[EnumValue("greaterThanOrEqual")]
	GreaterThanOrEqual = 4,
	[EnumValue("lessThan")]
	LessThan = 1,
	[EnumValue("lessThanOrEqual")]
	LessThanOrEqual = 2,
	[EnumValue("notEqual")]
	NotEqual = 3
}
