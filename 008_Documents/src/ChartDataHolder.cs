/// <summary>
/// Holds an optional series title.
/// </summary>
internal class ChartDataHolder
{
    public SeriesTitle Title { get; set; }
}
