/*
 * Explicit numeric codes for compression methods, not contiguous (0 to 10, 12, 14, 18, 19, 98);
 * AsIs and Deflate are second names for Stored 0 and Deflated 8, so they compare equal to them.
 */
namespace Valrozo.Documents.Xls
{
    internal enum CompressionMethod
    {
        BZip2 = 12,
        Deflate64 = 9,
        Deflated = 8,
        IbmTerse = 18,
        Imploded = 6,
        Lz77 = 19,
        Lzma = 14,
        PPMd = 98,
        PKWareImploding = 10,
        ReducedFactor1 = 2,
        ReducedFactor2 = 3,
        ReducedFactor3 = 4,
        ReducedFactor4 = 5,
        Shrunk = 1,
        Stored = 0,
        Tokenized = 7,
        AsIs = Stored,
        Deflate = Deflated
    }
}
