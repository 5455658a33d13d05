/*
 * Holds text in a char array capped at capacity chars and always followed by a '\0' terminator,
 * with MaxLength as the current length. It is filled from a string at construction or through
 * SetText, or grown by appends, which write only what fits under the cap. ReadChunk then hands the
 * whole array to a reader as one chunk.
 */
using System;

class TextBuffer : ChunkReader, ITextSink, IDisposable
{
    private const int DefaultCapacity = 32768;
    private int capacity;
    private string text;
    private char[] buffer;

    public TextBuffer()
        : this(32768) { }

    /// <summary>
    /// Leaves the buffer null until the first append creates it.
    /// </summary>
    public TextBuffer(int maxCapacity)
    {
        capacity = maxCapacity;
    }

    public TextBuffer(string value)
        : this(32768, value) { }

    /// <summary>
    /// The string is copied in full even when longer than maxCapacity; later appends then add
    /// nothing.
    /// </summary>
    public TextBuffer(int maxCapacity, string value)
    {
        capacity = maxCapacity;
        text = value;
        buffer = new char[value.Length + 1];
        value.CopyTo(0, buffer, 0, value.Length);
        buffer[value.Length] = '\0';
        MaxLength = value.Length;
    }

    protected override void Release()
    {
        buffer = null;
        base.Release();
    }

    public void SetText(string value)
    {
        // The buffer and MaxLength are always rebuilt from the given text, since Reset or an append
        // may have changed them. IsFinished is cleared so the text can be read again.
        {
            text = value;
            buffer = new char[value.Length + 1];
            value.CopyTo(0, buffer, 0, value.Length);
            buffer[value.Length] = '\0';
            MaxLength = value.Length;
        }
        IsFinished = false;
    }

    /// <summary>
    /// Returns how many of count chars fit under the cap, growing the array when needed. The result
    /// can be zero or negative, and callers write only when it is positive. Growth doubles the
    /// needed length, caps it at capacity and adds one slot for the terminator: MaxLength 10 and
    /// count 5 in a 12-char array give a 31-char array.
    /// </summary>
    private int EnsureCapacity(int count)
    {
        if (MaxLength + count > capacity)
        {
            count = capacity - MaxLength;
        }
        if (count > 0)
        {
            if (buffer == null)
            {
                buffer = new char[count + 1];
                return count;
            }
            if (buffer.Length <= MaxLength + count)
            {
                char[] old = buffer;
                int size = (MaxLength + count) * 2;
                if (size > capacity)
                {
                    size = capacity;
                }
                buffer = new char[size + 1];
                if (MaxLength > 0)
                {
                    // BlockCopy counts bytes, so char counts are doubled.
                    Buffer.BlockCopy(old, 0, buffer, 0, MaxLength * 2);
                }
            }
        }
        return count;
    }

    public override bool ReadChunk(ref char[] chars, ref int start, ref int current, ref int end)
    {
        // The first call, with chars null, returns the whole array. A non-empty buffer is marked
        // finished only on the next call, while an empty one is finished at once.
        if (chars == null)
        {
            chars = buffer;
            start = 0;
            end = MaxLength;
            current = 0;
            if (end != 0)
            {
                return true;
            }
        }
        IsFinished = true;
        return true;
    }

    /// <summary>
    /// Writes the terminator at position without changing MaxLength.
    /// </summary>
    public override int ReplaceTail(int position, int count)
    {
        buffer[position] = '\0';
        return position;
    }

    public override void Advance(int count) { }

    public void Reset()
    {
        MaxLength = 0;
        IsFinished = false;
    }

    public void AppendCodeUnit(int value)
    {
        // Values above 0xFFFF are stored as a surrogate pair and need two slots.
        if (value > 65535)
        {
            int added = EnsureCapacity(2);
            if (added > 0)
            {
                buffer[MaxLength] = CharClass.HighSurrogate(value);
                buffer[MaxLength + 1] = CharClass.LowSurrogate(value);
                MaxLength += added;
                buffer[MaxLength] = '\0';
            }
        }
        else if (EnsureCapacity(1) > 0)
        {
            buffer[MaxLength++] = (char)value;
            buffer[MaxLength] = '\0';
        }
    }

    void ITextSink.Advance(int value)
    {
        AppendCodeUnit(value);
    }

    public void AppendString(string value)
    {
        int added = EnsureCapacity(value.Length);
        if (added > 0)
        {
            value.CopyTo(0, buffer, MaxLength, added);
            MaxLength += added;
            buffer[MaxLength] = '\0';
        }
    }

    public void AppendChars(char[] chars, int offset, int count)
    {
        count = EnsureCapacity(count);
        if (count > 0)
        {
            Buffer.BlockCopy(chars, offset * 2, buffer, MaxLength * 2, count * 2);
            MaxLength += count;
            buffer[MaxLength] = '\0';
        }
    }

    public bool IsEmpty()
    {
        return MaxLength == 0;
    }

    public bool IsAtCapacity()
    {
        return MaxLength >= capacity;
    }

    bool ITextSink.Release()
    {
        return IsAtCapacity();
    }
}
