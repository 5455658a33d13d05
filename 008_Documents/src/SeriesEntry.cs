/// <summary>
/// Pairs a placeholder target with an optional unsigned index.
/// </summary>
internal class SeriesEntry
{
    public PlaceholderElement Target { get; set; }

    public uint? Index { get; set; }
}
