/// <summary>
/// The kind of a threshold of a colour scale or data bar [ISO/IEC 29500 ST_CfvoType], in the order
/// of the XML names: a number, a percent, the highest value, the lowest value, a formula, a percentile.
/// </summary>
internal enum SortOrder2
{
	Number = 0,
	Custom = 1,
	Descending = 2,
	Unsorted = 3,
	Formula = 4,
	Reverse = 5,
}
