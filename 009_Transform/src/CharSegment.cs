/*
 * Describes a slice of a shared char array by start and length without copying it. Helpers index,
 * narrow, trim and compare the slice or turn it into a string.
 */
using System;

internal struct CharSegment
{
    private char[] chars;
    private int start;
    private int length;
    public static readonly CharSegment Empty;

    public CharSegment(char[] buffer, int offset, int count)
    {
        chars = buffer;
        start = offset;
        length = count;
    }

    public void Reset(char[] buffer, int offset, int count)
    {
        chars = buffer;
        start = offset;
        length = count;
    }

    /// <summary>
    /// Indexes from start; only the array bounds are checked, not length.
    /// </summary>
    public char this[int index]
    {
        get { return chars[start + index]; }
    }

    public char[] Buffer()
    {
        return chars;
    }

    public int Start()
    {
        return start;
    }

    public int Length()
    {
        return length;
    }

    public CharSegment Slice(int offset, int count)
    {
        return new CharSegment(chars, start + offset, count);
    }

    /// <summary>
    /// Moves start forward by offset and sets length to count outright rather than reducing it.
    /// </summary>
    public void Advance(int offset, int count)
    {
        start += offset;
        length = count;
    }

    /// <summary>
    /// Removes whitespace from both ends. The trailing loop needs no length check because after the
    /// leading loop chars[start] is not whitespace, so it stops there at the latest.
    /// </summary>
    public void TrimEnd()
    {
        while (length != 0 && CharClass.IsWhiteSpace(chars[start]))
        {
            start++;
            length--;
        }
        if (length != 0)
        {
            int last = start + length - 1;
            while (CharClass.IsWhiteSpace(chars[last--]))
            {
                length--;
            }
        }
    }

    /// <summary>
    /// Requires equal lengths, while StartsWithFolded only needs the segment to be at least as
    /// long. In both, only the segment's characters pass through CharClass.Fold and value is
    /// compared as given.
    /// </summary>
    public bool StartsWithExact(string value)
    {
        if (length != value.Length)
        {
            return false;
        }
        for (int index = 0; index < value.Length; index++)
        {
            if (CharClass.Fold(chars[start + index]) != value[index])
            {
                return false;
            }
        }
        return true;
    }

    public bool StartsWithFolded(string value)
    {
        if (length < value.Length)
        {
            return false;
        }
        for (int index = 0; index < value.Length; index++)
        {
            if (CharClass.Fold(chars[start + index]) != value[index])
            {
                return false;
            }
        }
        return true;
    }

    public override string ToString()
    {
        // A default segment such as Empty has no array and yields null, unlike a zero-length
        // segment over an array, which yields an empty string.
        if (chars == null)
        {
            return null;
        }
        if (length == 0)
        {
            return string.Empty;
        }
        return new string(chars, start, length);
    }

    static CharSegment()
    {
        Empty = default(CharSegment);
    }

    /// <summary>
    /// The character at index.
    /// </summary>
    public char CharAt(int index)
    {
        return this[index];
    }
}
