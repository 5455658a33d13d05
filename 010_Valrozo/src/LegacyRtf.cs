internal partial class LegacyRtf
{
    /// <summary>
    /// Static, so every LegacyRtf instance and subclass shares this one buffer.
    /// </summary>
    protected static byte[] DataBuffer;
    protected static LegacyRtf.CacheEntry[] Entries;
}
