/// <summary>
/// A point with an optional unsigned index; both may be null.
/// </summary>
internal class IndexedPoint
{
    public uint? Index { get; set; }

    public StringPointContainer Point { get; set; }
}
