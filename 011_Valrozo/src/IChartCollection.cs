/// <summary>A workbook's collection of chart sheets (<see cref="ChartCollection"/>); nothing reads a member through it.</summary>
internal interface IChartCollection
{
}
