/// <summary>
/// Holds an optional page span; nothing checks From against To, so From 5 with To 2 is kept.
/// </summary>
internal class PageRange
{
    private int? from;

    public int? From()
    {
        return this.from;
    }

    public void SetFrom(int? value)
    {
        this.from = value;
    }

    private int? to;

    public int? To()
    {
        return this.to;
    }

    public void SetTo(int? value)
    {
        this.to = value;
    }
}
