/// <summary>The object a chart text is attached to [MS-XLS 2.4.181 ObjectLink, wLinkObj]: the chart title, the value, category and
/// series axes, a series or data point, or the display units label of a value axis. The short names are the callers' spellings.</summary>
internal enum Encoding2 : ushort
{
	None = 0,
	ChartTitle = 1,
	ValueAxis = 2,
	CategoryAxis = 3,
	DataLabel = 4,
	SeriesAxis = 7,
	DisplayUnits = 12,
	Dotted2b = ValueAxis,
	Dashed2b = CategoryAxis,
	Double2 = SeriesAxis,
}
