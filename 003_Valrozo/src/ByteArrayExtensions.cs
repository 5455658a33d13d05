/*
 * Byte array helpers for comparing ranges, testing equality, resizing with a fill byte and copying
 * segments. MatchesPrefix and ContentEquals both delegate to MatchesAt, which walks two arrays in
 * step.
 */
using System;

internal static class ByteArrayExtensions
{
    public static bool MatchesPrefix(this byte[] arrA, byte[] arrB, int length)
    {
        return MatchesAt(arrA, 0, arrB, 0, length);
    }

    /// <summary>
    /// Stops at length or at either array's end, so running out early leaves i below length and
    /// gives false; a length of 0 also gives false. Example: value {1,2,3}, index 1, bytes {2,3}:
    /// length 2 is true, length 3 is false.
    /// </summary>
    public static bool MatchesAt(this byte[] value, int index, byte[] bytes, int byteArrayIndex, int length)
    {
        int i;
        for (i = 0; i < length && index < value.Length && byteArrayIndex < bytes.Length; i++)
        {
            if (value[index] != bytes[byteArrayIndex])
                return false;
            index++;
            byteArrayIndex++;
        }
        return i == length && i != 0;
    }

    public static bool ContentEquals(this byte[] arrA, byte[] arrB)
    {
        if (arrA == null && arrB == null)
            return true;
        if (arrA == null || arrB == null || arrA.Length != arrB.Length)
            return false;
        // MatchesAt returns false for zero length, so two empty arrays need this check to compare
        // equal.
        if (arrA.Length == 0)
            return true;
        return MatchesAt(arrA, 0, arrB, 0, arrA.Length);
    }

    /// <summary>
    /// Returns value itself when the length already fits, a copy padded with fillValue when longer,
    /// else a truncated copy; {1,2} to length 4 with 0xFF gives {1,2,0xFF,0xFF}.
    /// </summary>
    public static byte[] PadRight(this byte[] value, int newLength, byte fillValue)
    {
        if (value.Length == newLength)
            return value;
        if (newLength > value.Length)
        {
            byte[] idByteArray = new byte[1];
            idByteArray[0] = fillValue;
            byte[] buffer = idByteArray;
            byte[] fillResult = new byte[newLength];
            Buffer.BlockCopy(value, 0, fillResult, 0, value.Length);
            int ind = value.Length;
            while (ind < newLength)
            {
                Buffer.BlockCopy(buffer, 0, fillResult, ind, buffer.Length);
                ind += buffer.Length;
            }
            return fillResult;
        }
        byte[] buffer1 = new byte[newLength];
        Buffer.BlockCopy(value, 0, buffer1, 0, buffer1.Length);
        return buffer1;
    }

    public static void CopySegment(this byte[] src, int srcOffset, int count, byte[] dest, int destOffset)
    {
        for (int i = 0; i < count; i++)
        {
            dest[destOffset + i] = src[srcOffset + i];
        }
    }
}
