/*
 * Computes the Adler-32 checksum of a byte range; UpdateAdler32 can continue from a previous
 * result, so data may be checksummed in pieces.
 */
using System;

// ADLERチェックサム計算クラス
internal class Adler32
{
    // バイト列の数値計算
    internal static long ComputeAdler32(byte[] data, int offset, int count)
    {
        long checksum = 1;

        UpdateAdler32(ref checksum, data, offset, count);

        return checksum;
    }

    internal static void UpdateAdler32(ref long checksum, byte[] data, int offset, int count)
    {
        var value = (uint)checksum;
        var low = value & 0xFFFFu;
        var high = value >> 16;

        while (count > 0)
        {
            // At most 3800 bytes are summed before the modulo by 65521, which keeps high from
            // overflowing uint.
            var block = Math.Min(count, 3800);
            count -= block;

            while ((block -= 1) >= 0)
            {
                low += data[offset++] & 0xFFu;
                high += low;
            }

            low %= 65521u;
            high %= 65521u;
        }

        // For the single byte 0x61, starting from 1, low and high both become 98, giving
        // 0x00620062.
        value = (high << 0x10) | low;
        checksum = value;
    }
}
