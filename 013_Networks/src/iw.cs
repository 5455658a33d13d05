/// <summary>
/// Limits of the header decoders; m() is the longest encoded word, in bytes, that is decoded rather
/// than passed through as text (998, the longest line RFC 5322 allows).
/// </summary>
internal sealed class iw
{
    private static readonly iw defaults = new iw(998);
    private readonly int maxWordSize;

    private iw(int maxWordSize)
    {
        this.maxWordSize = maxWordSize;
    }

    internal static iw b()
    {
        return defaults;
    }

    internal int m()
    {
        return this.maxWordSize;
    }
}
