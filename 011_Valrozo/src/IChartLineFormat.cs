/// <summary>The line format of a chart element, as the workbook calculation settings (<see cref="DisplayOptions"/>) declare it; no member is called.</summary>
internal interface IChartLineFormat
{
}
