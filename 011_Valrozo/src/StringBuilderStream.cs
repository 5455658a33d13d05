/*
 * A read/write Stream backed by a StringBuilder, in which one character stands for one byte. Write
 * decodes bytes as ASCII and appends them at the end of the builder. Read copies characters
 * starting at the current position and casts each one to a byte. Position counts characters. It is
 * checked against the builder's capacity rather than its length, and Seek and Read move it.
 */
using System;
using System.IO;
using System.Text;

sealed partial class StringBuilderStream : Stream
{
    private StringBuilder _sb;
    private int _pos;

    /// <summary>
    /// Starts with an empty builder of capacity 16.
    /// </summary>
    public StringBuilderStream()
        : this(16)
    {
    }

    private Encoding _encoding = System.Text.Encoding.ASCII;

    public StringBuilderStream(int capacity)
    {
        if (capacity < 0)
            throw new ArgumentOutOfRangeException("capacity");
        _sb = new StringBuilder(capacity);
    }

    public StringBuilderStream(string str)
        : this(str, 16)
    {
    }

    public StringBuilderStream(string str, int startIndex, int length, int capacity)
    {
        _sb = new StringBuilder(str, startIndex, length, capacity);
    }

    public StringBuilderStream(StringBuilder sb)
    {
        _sb = sb;
    }

    public override string ToString()
    {
        return _sb.ToString();
    }

    public override bool CanRead
    {
        get
        {
            // Readable only while unread characters remain past the current position.
            return Position < Length ? true : false;
        }
    }

    public override bool CanSeek
    {
        get
        {
            return true;
        }
    }

    public override bool CanWrite
    {
        get
        {
            return true;
        }
    }

    public override long Length
    {
        get
        {
            return _sb.Length;
        }
    }

    public override long Position
    {
        get
        {
            return _pos;
        }

        set
        {
            // The upper bound is Capacity, not Length, so Position may be set beyond the written
            // text.
            if (value < 0 || value > _sb.Capacity)
                throw new ArgumentOutOfRangeException("value");
            _pos = (int)value;
        }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (null == buffer)
            throw new ArgumentNullException();
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset");
        if (count < 0)
            throw new ArgumentOutOfRangeException("count");
        if (buffer.Length - offset < count)
            throw new ArgumentException("Insufficient buffer capacity.");
        if (Position >= Length)
            return 0;
        int index = 0;
        // The loop advances Position once per character copied and stops at the end of the text or
        // once count bytes have been filled.
        for (; Position < Length; Position++)
        {
            if (index >= count)
            {
                return index;
            }

            char c = _sb[_pos];
            // The cast keeps only the character's low byte.
            buffer[offset + index] = (byte)c;
            index++;
        }

        return index;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        switch (origin)
        {
            case SeekOrigin.Begin:
                Position = offset;
                break;
            case SeekOrigin.Current:
                // Current and End assign _pos directly, without the range check made by the
                // Position setter.
                _pos += (int)offset;
                break;
            case SeekOrigin.End:
                _pos = _sb.Length + (int)offset;
                break;
        }

        return Position;
    }

    public override void SetLength(long value)
    {
        if (value < 0 || value > _sb.Capacity)
            throw new ArgumentOutOfRangeException("value");
        // Setting a larger StringBuilder length pads it with null characters, and a smaller one
        // truncates it.
        _sb.Length = (int)value;
    }

    public override void Flush()
    {
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (null == buffer)
            throw new ArgumentNullException();
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset");
        if (count < 0)
            throw new ArgumentOutOfRangeException("count");
        if (buffer.Length - offset < count)
            throw new ArgumentException("Insufficient buffer size.");
        // Text is always appended at the end whatever Position is. Example: writing "abc" to an
        // empty stream leaves Length 3 and Position 3, so CanRead stays false until a Seek back.
        _sb.Append(_encoding.GetString(buffer, offset, count));
        _pos += count;
    }
}
