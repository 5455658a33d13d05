/// <summary>A chart's collection of series (<see cref="SeriesCollection"/>); nothing reads a member through it.</summary>
internal interface ISeriesCollection
{
}
