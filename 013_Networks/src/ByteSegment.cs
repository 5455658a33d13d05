/// <summary>
/// Saved bytes of a header value.
/// </summary>
internal class ByteSegment
{
    private readonly byte[] bytes;

    internal ByteSegment(byte[] bytes)
    {
        this.bytes = bytes;
    }

    internal byte[] Bytes
    {
        get { return this.bytes; }
    }
}

/// <summary>
/// Bytes produced by encoding a header value.
/// </summary>
internal class ByteSegment2
{
    private readonly byte[] bytes;

    internal ByteSegment2(byte[] bytes)
    {
        this.bytes = bytes;
    }

    internal byte[] c()
    {
        return this.bytes;
    }
}
