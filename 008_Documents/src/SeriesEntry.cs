/// <summary>
/// Pairs a PlaceholderElement target with a nullable index; FormatId and SetFormatId read and write
/// that same Index property, so both names share one value.
/// </summary>
internal class SeriesEntry
{
    private PlaceholderElement target;

    public PlaceholderElement Target()
    {
        return this.target;
    }

    public void SetTarget(PlaceholderElement value)
    {
        this.target = value;
    }

    public uint? Index { get; set; }

    /// <summary>The index under the pivot-source serializer's name (c:fmtId).</summary>
    public uint? FormatId()
    {
        return this.Index;
    }

    public void SetFormatId(uint? value)
    {
        this.Index = value;
    }
}
