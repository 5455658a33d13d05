/// <summary>
/// Title text together with optional name details.
/// </summary>
internal class SeriesTitle
{
    public string Text { get; set; }

    public NameContainer Details { get; set; }
}
