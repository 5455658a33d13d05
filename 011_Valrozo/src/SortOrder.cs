/// <summary>
/// Six values, 0 to 5, numbered by declaration order.
/// </summary>
internal enum SortOrder
{
	Order0,
	Order1,
	Order2,
	Order3,
	Order4,
	Order5
}
