/// <summary>
/// Six scopes numbered 0–5, from Category to GridLegend, each with an attribute string.
/// </summary>
internal enum ChartFormatScope
{
	[EnumValue("category")]
	Category,
	[EnumValue("ptInCategory")]
	PointInCategory,
	[EnumValue("series")]
	Series,
	[EnumValue("ptInSeries")]
	PointInSeries,
	[EnumValue("allPts")]
	AllPoints,
	[EnumValue("gridLegend")]
	GridLegend
}
