internal class InflateEngine
{

    /// <summary>
    /// Several names share a value, so converting a number back to a name may give any of them.
    /// </summary>
    internal enum WindowBits
    {
        Eight  =  8,
        Fifteen  =  15,
        Nine  =  9,
        FifteenMax =  15,
        Sixteen    =  16,
        ThirtyTwo     =  32,
        EightDefault   =  8,
        NineDefault =  9,
    }
    /// <summary> Adler-32 check.</summary>
    /// <remarks>
    /// <para>
    /// Computes the Adler32 check for a byte buffer.
    /// </para>
    /// <para>
    /// If buf is NULL, this function returns 1, the required initial value for the
    /// Adler-32 sum.
    /// </para>
    /// </remarks>
    /// <param name="adler">The adler32-type check value to start the computation from.</param>
    /// <param name="buf"> the buffer to use for the computation </param>
    /// <param name="index">the offset within the buffer to start the computation from.</param>
    /// <param name="len">
    /// the number of bytes within the buffer to use in the computation.
    /// </param>
    /// <returns> The computed Adler32 check.</returns>
    internal static uint UpdateAdler32(uint adler, byte[] buf, uint index, uint len)
    {
        // A null buffer returns the initial value 1 and ignores the adler argument.
        if (buf == null) return 1u;

        // The low 16 bits hold the running byte sum. The high 16 bits hold the sum of those sums.
        uint s1 = (adler & 0xffff);
        uint s2 = (adler >> 16) & 0xffff;
        uint k;

        while (len > 0)
        {
            // 5552 is the largest run for which s2 cannot overflow 32 bits before the modulo
            // below. A larger chunk would corrupt the sum.
            k = len < 5552 ? len : 5552;
            len -= k;
            // Unrolled by 16 for speed. The do/while below handles the remaining 1 to 15 bytes.
            while (k >= 16)
            {
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                s1 += buf[index++];
                s2 += s1;
                k -= 16;
            }
            if (k != 0)
            {
                do
                {
                    s1 += buf[index++];
                    s2 += s1;
                }
                while (--k != 0);
            }
            // 65521 is the largest prime below 65536. Reducing after every chunk keeps both sums
            // under it.
            s1 %= 65521;
            s2 %= 65521;
        }

        // For example, starting from 1 with the single byte 97 gives s1 = 98 and s2 = 98, so the
        // result is 0x00620062. A len of 0 returns the adler value unchanged.
        return (uint)((s2 << 16) | s1);
    }

    internal static InflateResult CreateDeflateStream(InflateState z, FlushMode flush)
    {
        return DeflateStreamFactory.a(z, flush);
    }

    internal static InflateResult CreateInflateStream(InflateState z)
    {
        return DeflateStreamFactory.c(z);
    }

    internal static InflateResult CreateDeflateStream(InflateState z, int compressionLevel)
    {
        // Uses method 8, 15 window bits and memLevel 8, the usual zlib defaults. Only the level is
        // chosen by the caller.
        return CreateDeflateStream(z, compressionLevel, 8, 15, 8, CompressionStrategy.a);
    }

    internal static InflateResult CreateDeflateStream(InflateState z, int level, int method,
                             int bits, int memLevel, CompressionStrategy strategy)
    {
        return DeflateStreamFactory.a(z, level, method, bits, memLevel, strategy);
    }

    internal static InflateResult CreateDeflateStream(InflateState z, int level, CompressionStrategy strategy)
    {
        return DeflateStreamFactory.a(z, level, strategy);
    }

    internal static InflateResult CreateStream(InflateState z)
    {
        return DeflateStreamFactory.b(z);
    }

    internal static InflateResult CreateRefDeflateStream(ref InflateState z, FlushMode flush)
    {
        return RefDeflateStreamFactory.a(ref z, flush);
    }

    internal static InflateResult CreateRefInflateStream(ref InflateState z)
    {
        return RefDeflateStreamFactory.b(ref z);
    }

    internal static InflateResult CreateRefDeflateStream(ref InflateState z)
    {
        // Uses the same method 8 and 15 window bits as the defaults above.
        return CreateRefDeflateStream(ref z, 8, 15);
    }

    internal static InflateResult CreateRefDeflateStream(ref InflateState z, int method, int bits)
    {
        return RefDeflateStreamFactory.a(ref z, method, bits);
    }

    internal static InflateResult CreateRefStream(ref InflateState z)
    {
        return RefDeflateStreamFactory.a(ref z);
    }
}
