/// <summary>
/// Limits of the header decoders; MaxWordSize() is the longest encoded word, in bytes, that is decoded rather
/// than passed through as text (998, the longest line RFC 5322 allows).
/// </summary>
internal sealed class HeaderDecoderLimits
{
    private static readonly HeaderDecoderLimits defaults = new HeaderDecoderLimits(998);
    private readonly int maxWordSize;

    private HeaderDecoderLimits(int maxWordSize)
    {
        this.maxWordSize = maxWordSize;
    }

    internal static HeaderDecoderLimits Default()
    {
        return defaults;
    }

    internal int MaxWordSize()
    {
        return this.maxWordSize;
    }
}
