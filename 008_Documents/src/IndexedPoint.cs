/// <summary>
/// A point with an optional unsigned index; both may be null.
/// </summary>
internal class IndexedPoint
{
    private uint? index;

    public uint? Index()
    {
        return this.index;
    }

    public void Index(uint? value)
    {
        this.index = value;
    }

    public StringPointContainer Point { get; set; }

    /// <summary>The index under the reader's letter.</summary>
    public void a(uint? value)
    {
        this.index = value;
    }

    /// <summary>The point container under the serializer's letter.</summary>
    public StringPointContainer a()
    {
        return this.Point;
    }

    public void a(StringPointContainer value)
    {
        this.Point = value;
    }
}
