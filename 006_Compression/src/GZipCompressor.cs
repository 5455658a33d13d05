/// <summary>
/// Deflate compression whose engine setup uses a window-bits value of 16 and a memory level of 9
/// instead of the base values.
/// </summary>
internal class GZipCompressor : DeflateCompressor
{
    public GZipCompressor(int compressionLevel)
        : base(compressionLevel)
    { }

    public GZipCompressor(int compressionLevel, bool withHeader)
        : base(compressionLevel, withHeader)
    { }

    public override int WindowBits
    {
        get { return 16; }
    }

    public override int MemoryLevel
    {
        get { return 9; }
    }
}
