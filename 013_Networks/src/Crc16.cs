/*
 * Computes a 16-bit CRC bit by bit, most significant bit first, and reads and writes the
 * big-endian integers ArchiveHeader uses. Each CRC routine shifts message bits into the low end of
 * a 16-bit register and XORs in 4129 whenever a 1 falls off the top. Because of this, ComputeCrc16
 * appends sixteen zero bits to push the last message bits through. UpdateCrc continues a running
 * value over part of a buffer without that flush, and CrcOfWord applies it, so ComputeCrc16(b, n)
 * equals CrcOfWord(UpdateCrc(b, 0, n, 0)).
 */
using System.Linq;

class Crc16
{
    /// <summary>
    /// Private constructor, since every member is static.
    /// </summary>
    Crc16() { }

    static internal ushort CrcOfWord(ushort crc)
    {
        /* Feed two zero bytes through the CRC */
        byte[] zeros = new byte[2];
        return UpdateCrc(zeros, 0, zeros.Length, crc);
    }

    /// <summary>
    /// Feeds the same byte count times; a count of zero or less returns crc unchanged.
    /// </summary>
    static internal ushort CrcStep(byte value, int count, ushort crc)
    {
        byte bits;
        ushort carry;
        ushort result = crc;

        while (0 < count--)
        {
            bits = value;
            for (int bit = 0; bit < 8; bit++)
            {
                carry = (ushort)(result & ((ushort)32768));
                // bits >> 7 is the next message bit, 0 or 1, which enters at bit 0 while bit 15
                // leaves.
                result = (ushort)(result << 1 | bits >> 7);
                if (carry != 0)
                    result ^= 4129;
                // The compound assignment truncates back to a byte, so the bit just used is
                // dropped.
                bits <<= 1;
            }
        }

        return result;
    }

    static internal ushort UpdateCrc(byte[] buffer, int offset, int count, ushort crc)
    {
        byte bits;
        ushort carry;
        ushort result = crc;

        for (int index = offset; index < offset + count; index++)
        {
            bits = buffer[index];
            for (int bit = 0; bit < 8; bit++)
            {
                carry = (ushort)(result & ((ushort)32768));
                result = (ushort)(result << 1 | bits >> 7);
                if (carry != 0)
                    result ^= 4129;
                bits <<= 1;
            }
        }

        return result;
    }

    /// <summary>
    /// count is a length from index 0, not an offset; ArchiveHeader passes the number of bytes that
    /// come before the stored checksum.
    /// </summary>
    static internal ushort ComputeCrc16(byte[] buffer, int count)
    {
        byte bits;
        ushort carry;
        ushort result = 0;

        for (int index = 0; index < count; index++)
        {
            bits = buffer[index];
            for (int bit = 0; bit < 8; bit++)
            {
                carry = (ushort)(result & ((ushort)32768));
                result = (ushort)(result << 1 | bits >> 7);
                if (carry != 0)
                    result ^= 4129;
                bits <<= 1;
            }
        }

        /* Augment the message with sixteen zero bits */
        for (int pass = 0; pass < 2; pass++)
        {
            for (int bit = 0; bit < 8; bit++)
            {
                carry = (ushort)(result & ((ushort)32768));
                // Only zeros enter the register here; no message bits are shifted in.
                result <<= 1;
                if (carry != 0)
                    result ^= 4129;
            }
        }

        return result;
    }

    /* Write the low 32 bits of a value big-endian into the buffer at the
     * given offset */
    static internal int WriteInt32(byte[] buffer, int offset, long value)
    {

        // Example: 0x01020304 is written as 01 02 03 04; only the low 32 bits of the long are
        // kept.
        buffer[offset] = (byte)((value & 0xff000000) >> 24);
        buffer[offset + 1] = (byte)((value & 0x00ff0000) >> 16);
        buffer[offset + 2] = (byte)((value & 0x0000ff00) >> 8);
        buffer[offset + 3] = (byte)((value & 0x000000ff) >> 0);

        // Returns the number of bytes written so callers can advance their position.
        return 4;
    }

    /* Write a short big-endian into the buffer at the given offset */
    static internal int WriteUInt16(byte[] buffer, int offset, ushort value)
    {

        buffer[offset] = (byte)((value & 0xff00) >> 8);
        buffer[offset + 1] = (byte)((value & 0x00ff) >> 0);

        return 2;
    }

    /* Read a big-endian 32-bit value from the buffer at the given offset */
    static internal int ReadInt32(byte[] buffer, int offset)
    {

        uint value = buffer[offset];
        value = (value << 8) | buffer[offset + 1];
        value = (value << 8) | buffer[offset + 2];
        value = (value << 8) | buffer[offset + 3];

        // The uint is reinterpreted as int, so FF FF FF FF reads as -1.
        return (int)value;
    }

    /* Read a big-endian short from the buffer at the given offset */
    static internal ushort ReadUInt16(byte[] buffer, int offset)
    {

        uint value = buffer[offset];
        value = (value << 8) | buffer[offset + 1];

        return (ushort)value;
    }

    internal enum HeaderKind
    {
        Kind0 = 0,
        Kind1 = 1,
        Kind2 = 2,
        Kind3 = 3,
        Kind4 = 4,
        Kind5 = 5,
        Kind6 = 6,
        Kind7 = 7,
        Kind8 = 8,
        Kind9 = 9,
        Kind10 = 10,
        Kind11 = 11,
    }
}
