/*
 * Stream over a StringBuilder, mapping each character to one byte: Read takes the low 8 bits of
 * each char and Write decodes bytes as ASCII. Position is an int index into the text, shared by
 * Read, Write and Seek, while Length is the text's current length. Writing past the end extends
 * the text.
 */
using System;
using System.IO;
using System.Text;

internal sealed partial class StringBuilderStream : Stream
{
    private StringBuilder sb;
    private int position;

    /// <summary>
    /// ASCII decodes one char per byte, which keeps Write's position step of count bytes equal to
    /// the characters inserted.
    /// </summary>
    private Encoding enc = Encoding.ASCII;

    public StringBuilderStream()
        : this(16)
    {
    }

    public StringBuilderStream(int capacity)
    {
        if (capacity < 0)
            throw new ArgumentOutOfRangeException("capacity");

        sb = new StringBuilder(capacity);
    }

    public StringBuilderStream(string value)
        : this(value, 16)
    {
    }

    public StringBuilderStream(string value, int startIndex, int length, int capacity)
    {
        sb = new StringBuilder(value, startIndex, length, capacity);
    }

    /// <summary>
    /// The given builder is used directly, so writes through the stream show up in it.
    /// </summary>
    public StringBuilderStream(StringBuilder sb)
    {
        this.sb = sb;
    }

    public override string ToString()
    {
        return sb.ToString();
    }

    public override bool CanRead
    {
        get
        {
            // Reading is always supported; an empty or fully read stream simply returns 0 bytes.
            return true;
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
            return sb.Length;
        }
    }

    public override long Position
    {
        get
        {
            return position;
        }
        set
        {
            // The bound is the builder's capacity, not its length, so the position may sit past
            // the text; Read then returns 0 and Write pads up to it.
            if (value < 0 || value > sb.Capacity)
                throw new ArgumentOutOfRangeException("Position");
            position = (int)value;
        }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
            throw new ArgumentNullException();
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset");
        if (count < 0)
            throw new ArgumentOutOfRangeException("count");
        if ((buffer.Length - offset) < count)
            throw new ArgumentException("(buffer.Length - offset) < count");

        // Example: text "hi" at position 0 with count 5 copies 2 bytes and returns 2; a further
        // call returns 0.
        if (this.position >= this.Length)
            return 0;

        int currentCount = 0;

        while (currentCount < count)
        {
            if (this.position >= this.Length)
                return currentCount;

            char c = sb[position];
            // The cast keeps only the low 8 bits of each character.
            buffer[offset + currentCount] = (byte)c;
            this.Position++;
            currentCount++;
        }

        return currentCount;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        switch (origin)
        {
            // Only Begin goes through the Position setter and its range check; Current and End
            // assign the field directly.
            case SeekOrigin.Begin:
                this.Position = offset;
                break;
            case SeekOrigin.Current:
                this.position += (int)offset;
                break;
            case SeekOrigin.End:
                this.position = sb.Length + (int)offset;
                break;
        }
        return this.Position;
    }

    public override void SetLength(long value)
    {
        if (value < 0 || value > sb.Capacity)
            throw new ArgumentOutOfRangeException("value");
        // Shrinking cuts the text; growing pads it with '\0' characters.
        sb.Length = (int)value;
    }

    public override void Flush()
    {
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
            throw new ArgumentNullException();
        if (offset < 0)
            throw new ArgumentOutOfRangeException("offset");
        if (count < 0)
            throw new ArgumentOutOfRangeException("count");
        if ((buffer.Length - offset) < count)
            throw new ArgumentException("(buffer.Length - offset) < count");

        // Overwrites from the position, extending the text as needed, then moves position by count bytes.
        string s = enc.GetString(buffer, offset, count);
        // Pads with '\0' so the insert point exists when the position lies past the end.
        if (position > sb.Length)
            sb.Length = position;
        // Example: text "abcdef", position 2, writing "XY" removes "cd" and inserts, giving
        // "abXYef" with position 4.
        int overlap = Math.Min(s.Length, sb.Length - position);
        sb.Remove(position, overlap);
        sb.Insert(position, s);
        this.position += count;
    }
}
