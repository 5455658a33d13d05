/*
 * Exposes a StringBuilder's text as a seekable byte stream, where lengths and offsets count bytes
 * of the text in the chosen encoding, UTF-16 unless another is given. Length, Read, Write and
 * SetLength each encode the whole current text afresh, so byte positions follow the builder's
 * present contents. Write decodes incoming bytes, overlays their re-encoded form at the position
 * and decodes the full byte array back into the builder. Read, Write and Seek share one int
 * position, and a decoder kept across Write calls lets a character split between writes complete
 * later.
 */
using System;
using System.IO;
using System.Text;

internal sealed class EncodedStringStream : Stream
{
    private StringBuilder builder;
    /// <summary>
    /// Byte offset into the encoded text, not a character index; it may lie past the end.
    /// </summary>
    private int position;
    private Encoding encoding = Encoding.Unicode;
    /// <summary>
    /// Created by the first Write and reused afterwards, so it carries undecoded bytes from one
    /// call to the next.
    /// </summary>
    private Decoder decoder;

    public EncodedStringStream()
        : this(16)
    {
    }

    public EncodedStringStream(Encoding encoding)
        : this(16)
    {
        if (encoding == null)
        {
            throw new ArgumentNullException("encoding");
        }
        this.encoding = encoding;
    }

    public EncodedStringStream(int capacity)
    {
        if (capacity < 0)
        {
            throw new ArgumentOutOfRangeException("capacity");
        }
        encoding = Encoding.Unicode;
        builder = new StringBuilder(capacity);
    }

    public EncodedStringStream(int capacity, Encoding encoding)
    {
        if (capacity < 0)
        {
            throw new ArgumentOutOfRangeException("capacity");
        }
        if (encoding == null)
        {
            throw new ArgumentNullException("encoding");
        }
        this.encoding = encoding;
        builder = new StringBuilder(capacity);
    }

    public EncodedStringStream(string value)
        : this(value, 16)
    {
    }

    public EncodedStringStream(string value, Encoding encoding)
        : this(value, 16)
    {
        if (encoding == null)
        {
            throw new ArgumentNullException("encoding");
        }
        this.encoding = encoding;
    }

    public EncodedStringStream(string value, int capacity)
    {
        encoding = Encoding.Unicode;
        builder = new StringBuilder(value, capacity);
    }

    public EncodedStringStream(string value, int capacity, Encoding encoding)
    {
        if (encoding == null)
        {
            throw new ArgumentNullException("encoding");
        }
        this.encoding = encoding;
        builder = new StringBuilder(value, capacity);
    }

    public EncodedStringStream(string value, int startIndex, int length, int capacity)
    {
        encoding = Encoding.Unicode;
        builder = new StringBuilder(value, startIndex, length, capacity);
    }

    /// <summary>
    /// The builder is kept as given, not copied, so text changed through the stream shows in sb and
    /// the reverse; the encoding stays UTF-16 from the field initializer.
    /// </summary>
    public EncodedStringStream(StringBuilder sb)
    {
        builder = sb;
    }

    public Encoding GetEncoding()
    {
        return encoding;
    }

    public override string ToString()
    {
        return builder.ToString();
    }

    public override bool CanRead
    {
        // Reading is always supported; Read returns 0 once no unread bytes remain.
        get { return true; }
    }

    public override bool CanSeek
    {
        get { return true; }
    }

    public override bool CanWrite
    {
        get { return true; }
    }

    public override long Length
    {
        // For "AB" this is 4 under UTF-16 and 2 under UTF-8.
        get { return encoding.GetByteCount(builder.ToString()); }
    }

    public override long Position
    {
        get
        {
            return position;
        }
        set
        {
            if (value < 0L)
            {
                throw new ArgumentOutOfRangeException("Position");
            }
            // The limit matches the int field that holds the position. Positions past Length are
            // accepted; Read then returns 0 and Write fills the gap.
            if (value > int.MaxValue)
            {
                throw new ArgumentOutOfRangeException("Position");
            }
            position = (int)value;
        }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        int read;
        if (buffer == null)
        {
            throw new ArgumentNullException();
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException("offset");
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException("count");
        }
        if (buffer.Length - offset < count)
        {
            throw new ArgumentException("(buffer.Length - offset) < count");
        }
        if (position >= Length)
        {
            return 0;
        }
        // Bytes are copied one at a time from a fresh encoding of the text; for UTF-16 "AB" (4
        // bytes) at position 2 with count 10, bytes 2 and 3 are copied and 2 is returned.
        byte[] data = encoding.GetBytes(builder.ToString());
        for (read = 0; read < count; read++)
        {
            if (position >= Length)
            {
                break;
            }
            buffer[offset + read] = data[position];
            Position++;
        }
        return read;
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        switch (origin)
        {
            case SeekOrigin.Begin: Position = offset; break;
            case SeekOrigin.Current: position += (int)offset; break;
            // End counts from the encoded length, so offset -2 on a 4-byte text gives position 2;
            // an unknown origin leaves the position as it was.
            case SeekOrigin.End: position = encoding.GetByteCount(builder.ToString()) + (int)offset; break;
            default: break;
        }
        return Position;
    }

    public override void SetLength(long value)
    {
        if (value < 0L)
        {
            throw new ArgumentOutOfRangeException("value");
        }
        if (value > int.MaxValue)
        {
            throw new ArgumentOutOfRangeException("value");
        }
        // The value counts bytes: the encoded text is cut or padded, then decoded back.
        byte[] bytes = encoding.GetBytes(builder.ToString());
        // Growing pads with zero bytes, which under UTF-16 decode to '\0' characters, one per two
        // bytes.
        Array.Resize(ref bytes, (int)value);
        builder.Length = 0;
        builder.Append(encoding.GetString(bytes));
    }

    /// <summary>
    /// Write stores into the builder before returning, so nothing waits here.
    /// </summary>
    public override void Flush()
    {
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException();
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException("offset");
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException("count");
        }
        if (buffer.Length - offset < count)
        {
            throw new ArgumentException("(buffer.Length - offset) < count");
        }
        // Bytes are decoded, keeping an incomplete trailing sequence for the next call, and written
        // at the position.
        if (decoder == null)
        {
            decoder = encoding.GetDecoder();
        }
        char[] chars = new char[decoder.GetCharCount(buffer, offset, count)];
        int charCount = decoder.GetChars(buffer, offset, count, chars, 0);
        // The position advances by the re-encoded length, not by count: with UTF-8, writing only
        // the first byte of "é" yields no chars and moves nothing, and the next one-byte write
        // adds both bytes and moves 2.
        byte[] written = encoding.GetBytes(chars, 0, charCount);
        byte[] bytes = encoding.GetBytes(builder.ToString());
        // Writing past the end extends the byte array with zeros up to the end of the new bytes,
        // which then decode as part of the text.
        if (position + written.Length > bytes.Length)
        {
            Array.Resize(ref bytes, position + written.Length);
        }
        Array.Copy(written, 0, bytes, position, written.Length);
        builder.Length = 0;
        builder.Append(encoding.GetString(bytes));
        position += written.Length;
    }
}
