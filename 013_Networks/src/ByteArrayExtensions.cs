/*
 * Byte-array helpers for comparing ranges, checking prefixes, resizing with a fill byte and
 * copying segments; RangeEquals does the element-wise comparison behind HasPrefixOfLength and
 * ContentEquals.
 */
using System;

static class ByteArrayExtensions
{
    public static bool HasPrefixOfLength(this byte[] array1, byte[] array2, int length)
    {
        return RangeEquals(array1, 0, array2, 0, length);
    }
    
    /// <summary>
    /// Compares length bytes from each offset and returns false if either range runs past its
    /// array, and also for a length of zero or less.
    /// </summary>
    public static bool RangeEquals(this byte[] array1, int offset1, byte[] array2, int offset2, int length)
    {
        for (int i = 0; i < length; i++)
        {
            if (array1.Length <= offset1 + i)
                return false;

            if (array2.Length <= offset2 + i)
                return false;

            if (array1[offset1 + i] != array2[offset2 + i])
                return false;
        }

        return length > 0;
    }

    public static bool ContentEquals(this byte[] array1, byte[] array2)
    {
        if (array1 == null)
            return array2 == null;

        if (array2 == null)
            return false;

        if (array1.Length != array2.Length)
            return false;

        // Needed because RangeEquals returns false for length zero, so two empty arrays would
        // otherwise compare unequal.
        if (array1.Length == 0)
            return true;

        return RangeEquals(array1, 0, array2, 0, array1.Length);
    }

    /// <summary>
    /// Returns the same instance when the length already matches; otherwise a new array is
    /// returned. For example, [1,2] padded to size 4 with 0xFF gives [1,2,0xFF,0xFF].
    /// </summary>
    public static byte[] PadWithByte(this byte[] array, int size, byte value)
    {
        if (array.Length == size)
            return array;
        
        int offset = size - array.Length;

        byte[] buffer;

        if (offset > 0)
        {
            buffer = new byte[size];
            System.Buffer.BlockCopy(array, 0, buffer, 0, array.Length);
        }
        else
        {
            buffer = new byte[size];
            System.Buffer.BlockCopy(array, 0, buffer, 0, buffer.Length);
            return buffer;
        }

        int index = array.Length;

        while (index < size)
        {
            byte[] estimate = new byte[1] { value };
            System.Buffer.BlockCopy(estimate, 0, buffer, index, estimate.Length);
            index += estimate.Length;
        }

        return buffer;
    }

    /// <summary>
    /// Indexes both arrays directly, so a range outside either array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static void CopySegment(this byte[] source, int offset, int length, byte[] destination, int shift_offset)
    {
        for (int i = 0; i < length; i++)
            destination[shift_offset + i] = source[offset + i];
    }
}
