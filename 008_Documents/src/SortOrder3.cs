/// <summary>
/// Sort orders: None 0, which is the default, Ascending 1 and Descending 2.
/// </summary>
internal enum SortOrder3
{
	None,
	Ascending,
	Descending
}
