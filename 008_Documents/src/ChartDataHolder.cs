/// <summary>
/// Holds an optional series title.
/// </summary>
internal class ChartDataHolder
{
    public SeriesTitle Title { get; set; }

    // Title under the converters' spellings: the graphic data of a chart frame.
    public SeriesTitle Data() { return this.Title; }

    public void SetData(SeriesTitle value) { this.Title = value; }

    public SeriesTitle GraphicData { get { return this.Title; } }
}
