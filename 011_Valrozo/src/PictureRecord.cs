/*
 * Reads and writes a picture record whose body is a fixed 36-byte header, then optional UTF-16
 * text, then an optional child record with image data. The header is two single bytes, 18 skipped
 * bytes, three 32-bit values (size, top, left) and four single bytes. The first FieldLayout
 * argument on each field matches its byte offset in that header. ReadBody compares the bytes it
 * has consumed with dataSize to decide whether a child follows, and it picks the child type from
 * the format kind. WriteBody writes the same layout and back-patches the size field once the
 * child's length is known.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

internal class PictureRecord : Record
{
    /// <summary>
    /// The header adds up as 2 + 18 + 3 × 4 + 4 = 36 bytes, which is the offset where the text
    /// begins.
    /// </summary>
    private const int HeaderSize = 36;

    /// <summary>
    /// WriteBody recomputes this as the UTF-16 byte count of text before writing it, and ReadBody
    /// reads that many bytes. So the value SetText stores only lasts until the next write.
    /// </summary>
    [FieldLayout(33, 1)]
    private byte textLength;

    [FieldLayout(1, 1)]
    private byte secondHeaderByte;

    [FieldLayout(0, 1)]
    private byte firstHeaderByte;

    [FieldLayout(34, 1)]
    private byte attributes;

    [FieldLayout(35, 1)]
    private byte options;

    [FieldLayout(32, 1)]
    private byte recordType;

    /// <summary>
    /// userTag and caption live in memory only; ReadBody and WriteBody neither read nor write them.
    /// </summary>
    private int userTag;

    /// <summary>
    /// After ReadBody this is a BmpRecord, an ImageRecord or null. SetChildObject stores null for a
    /// holder that is not a Record, because the as cast yields null.
    /// </summary>
    private Record childObject;

    private string text;

    private string caption;

    [FieldLayout(28, 4)]
    private uint left;

    [FieldLayout(24, 4)]
    private uint top;

    [FieldLayout(20, 4)]
    private uint recordSize;

    /// <summary>
    /// ReadBody builds a BmpRecord for these kinds and an ImageRecord for the kinds in ImageKinds.
    /// </summary>
    private static readonly FormatKind[] BitmapKinds;

    private static readonly FormatKind[] ImageKinds;

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        byte length;
        text = value;
        // A null text is kept as null with length 0, so WriteBody writes no text.
        if (value != null)
        {
            length = (byte) text.Length;
        }
        else
        {
            length = 0;
        }
        textLength = length;
    }

    public FormatKind GetKind()
    {
        return (FormatKind) y();
    }

    public void SetKind(FormatKind kind)
    {
        j((int) kind);
    }

    public Mode GetRecordType()
    {
        return (Mode) recordType;
    }

    public void SetRecordType(Mode mode)
    {
        recordType = (byte) mode;
    }

    public uint GetLeft()
    {
        return left;
    }

    public void SetLeft(uint value)
    {
        left = value;
    }

    public int GetUserTag()
    {
        return userTag;
    }

    public void SetUserTag(int value)
    {
        userTag = value;
    }

    public byte GetTextLength()
    {
        return textLength;
    }

    internal override bool HasPayload()
    {
        return true;
    }

    public string GetCaption()
    {
        return caption;
    }

    public void SetCaption(string value)
    {
        caption = value;
    }

    public IImageHolder GetChildObject()
    {
        return childObject as IImageHolder;
    }

    public void SetChildObject(IImageHolder value)
    {
        childObject = value as Record;
    }

    public uint GetTop()
    {
        return top;
    }

    public void SetTop(uint value)
    {
        top = value;
    }

    public byte GetSecondHeaderByte()
    {
        return secondHeaderByte;
    }

    public void SetSecondHeaderByte(byte value)
    {
        secondHeaderByte = value;
    }

    public byte GetFirstHeaderByte()
    {
        return firstHeaderByte;
    }

    public void SetFirstHeaderByte(byte value)
    {
        firstHeaderByte = value;
    }

    public uint GetRecordSize()
    {
        return recordSize;
    }

    public void SetRecordSize(uint value)
    {
        recordSize = value;
    }

    public byte GetAttributes()
    {
        return attributes;
    }

    public void SetChannelByte(byte value)
    {
        attributes = value;
    }

    public void SetRevision(int value)
    {
        i(value);
    }

    public byte GetOptions()
    {
        return options;
    }

    public PictureRecord(Record parent) : base(parent)
    {
        // Starting with an empty string means a new record writes no text until SetText is called.
        text = string.Empty;
    }

    public PictureRecord(Record parent, byte[] data, int offset) : base(parent, data, offset)
    {
        text = string.Empty;
    }

    public override void WriteBody(Stream stream, int index, ArrayList list1, ArrayList list2)
    {
        // This is reset so the size field holds zero when there is no child; it is patched after
        // the child is written.
        recordSize = 0;
        textLength = (byte) (text != null ? Encoding.Unicode.GetByteCount(text) : 0);
        // dataSize starts at the header size and grows by the text bytes and child bytes written
        // below.
        dataSize = HeaderSize;
        stream.WriteByte(firstHeaderByte);
        stream.WriteByte(secondHeaderByte);
        stream.Position += 18L;
        // This remembers offset 20 so the size can be overwritten once the child's length is
        // known.
        long sizePosition = stream.Position;
        Record.a(stream, recordSize);
        Record.a(stream, top);
        Record.a(stream, left);
        stream.WriteByte(recordType);
        stream.WriteByte(textLength);
        stream.WriteByte(attributes);
        stream.WriteByte(options);
        if (textLength > 0)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(text);
            int length = bytes.Length;
            stream.Write(bytes, 0, length);
            dataSize += length;
        }
        if (childObject != null)
        {
            // For example, text "Pic" gives 6 bytes and a 1000-byte child gives recordSize 1000.
            // So dataSize is 36 + 6 + 1000 = 1042, and the stream returns to the child's end after
            // the size is patched.
            long position = stream.Position;
            childObject.g(stream);
            recordSize = (uint) (stream.Position - position);
            dataSize += (int) recordSize;
            position = stream.Position;
            stream.Position = sizePosition;
            Record.a(stream, recordSize);
            stream.Position = position;
        }
    }

    public override void ReadBody(Stream stream)
    {
        firstHeaderByte = (byte) stream.ReadByte();
        secondHeaderByte = (byte) stream.ReadByte();
        stream.Position += 18L;
        recordSize = Record.b(stream);
        top = Record.b(stream);
        left = Record.b(stream);
        recordType = (byte) stream.ReadByte();
        textLength = (byte) stream.ReadByte();
        attributes = (byte) stream.ReadByte();
        options = (byte) stream.ReadByte();
        // bytesRead counts the header plus the text. If dataSize is 42 and there are 6 text bytes,
        // nothing follows and no child is read.
        int bytesRead = HeaderSize;
        if (textLength > 0)
        {
            byte[] buffer = new byte[textLength];
            stream.Read(buffer, 0, textLength);
            text = Encoding.Unicode.GetString(buffer);
            bytesRead += textLength;
        }
        if (bytesRead == dataSize)
        {
            childObject = null;
            return;
        }
        // A kind in neither list leaves childObject as it was.
        if (Array.IndexOf(BitmapKinds, GetKind()) != -1)
        {
            childObject = new BmpRecord(this, stream);
        }
        else
        {
            if (Array.IndexOf(ImageKinds, GetKind()) != -1)
            {
                childObject = new ImageRecord(this, stream);
            }
        }
    }

    protected override object CreateCopy()
    {
        PictureRecord copy = (PictureRecord) base.CreateCopy();
        // The copy's child is set from childObject.b(copy) instead of keeping the value
        // base.CreateCopy gave it.
        if (childObject != null)
        {
            copy.childObject = childObject.b(copy);
        }
        return copy;
    }

    internal static ImageFormat ToImageFormat(FormatKind kind)
    {
        // PngStreamed and every kind not listed here map to PNG.
        switch (kind)
        {
            case FormatKind.Emf2:
            {
                return ImageFormat.Emf;
            }
            case FormatKind.Wmf2:
            {
                return ImageFormat.Wmf;
            }
            case FormatKind.Png2:
            {
                return ImageFormat.Png;
            }
            case FormatKind.Jpeg2:
            {
                return ImageFormat.Jpeg;
            }
            case FormatKind.PngStreamed:
            {
                return ImageFormat.Png;
            }
            case FormatKind.Bmp2:
            {
                return ImageFormat.Bmp;
            }
            default:
            {
                return ImageFormat.Png;
            }
        }
    }

    /// <summary>
    /// The two lists share no kind; a kind in neither list gets no child when read.
    /// </summary>
    static PictureRecord()
    {
        BitmapKinds = new FormatKind[]
        {
            FormatKind.Bmp2,
            FormatKind.PngStreamed,
            FormatKind.Jpeg2
        };
        ImageKinds = new FormatKind[]
        {
            FormatKind.Emf2,
            FormatKind.Png2,
            FormatKind.Wmf2
        };
    }
}
