using System.IO;
using System.Text;

/// <summary>
/// A node of a MIME message that can be copied into another node of its kind.
/// </summary>
internal interface IMimeNode
{
    void CopyTo(object destination);
}

/// <summary>
/// Header of a MIME part: a name and the raw bytes of its value; subclasses give the value as text.
/// </summary>
internal abstract class MimeEntity : IMimeNode
{
    private readonly string name;
    private readonly MimeContext context;
    private byte[] rawValue;

    internal MimeEntity(string name, MimeContext context)
    {
        this.name = name;
        this.context = context;
    }

    /// <summary>
    /// The context of a header name; decodeWords makes its value read with encoded words decoded.
    /// </summary>
    internal static MimeContext a(string name, bool decodeWords)
    {
        return new MimeContext(name, decodeWords);
    }

    internal string v()
    {
        return this.name;
    }

    internal MimeContext s()
    {
        return this.context;
    }

    internal abstract IMimeNode Clone();

    internal virtual void CopyTo(object destination)
    {
        ((MimeEntity)destination).rawValue = this.rawValue;
    }

    void IMimeNode.CopyTo(object destination)
    {
        this.CopyTo(destination);
    }

    internal abstract bool TryGetText(out string text);

    internal abstract IMimeNode Merge(IMimeNode first, IMimeNode second);

    /// <summary>
    /// Writes "name: value" and CRLF; returns the number of bytes written.
    /// </summary>
    internal virtual long WriteEncrypted(Stream stream, MimeEncodingOptions options, MimeWriteContext context, ref byte[] buffer, ref int offset)
    {
        byte[] value = this.GetEncryptedBytes() ?? new byte[0];
        byte[] head = Encoding.ASCII.GetBytes(this.name + ": ");
        stream.Write(head, 0, head.Length);
        stream.Write(value, 0, value.Length);
        stream.Write(new byte[] { 13, 10 }, 0, 2);
        return head.Length + value.Length + 2;
    }

    internal virtual byte[] GetEncryptedBytes()
    {
        return this.rawValue;
    }

    internal virtual void SetEncryptedBytes(byte[] value)
    {
        this.rawValue = value;
    }

    internal abstract string GetPassword();

    internal abstract void SetPassword(string value);

    /// <summary>
    /// Number of raw value bytes held.
    /// </summary>
    internal int w()
    {
        return this.rawValue == null ? 0 : this.rawValue.Length;
    }

    internal ByteSegment y()
    {
        return new ByteSegment(this.rawValue);
    }

    internal void a(ByteSegment saved)
    {
        this.rawValue = saved.Bytes;
    }

    internal void b(byte[] value)
    {
        this.rawValue = value;
    }

    internal MimeEncodingOptions @as()
    {
        return this.context.Options;
    }

    internal CryptoMode av()
    {
        return this.context.DecodeWords ? CryptoMode.afd : CryptoMode.None;
    }
}

/// <summary>
/// What a header name implies for its value: whether encoded words are decoded, and how it is
/// written.
/// </summary>
internal class MimeContext
{
    private readonly string name;
    private readonly bool decodeWords;
    private readonly MimeEncodingOptions options = new MimeEncodingOptions(0);

    internal MimeContext(string name, bool decodeWords)
    {
        this.name = name;
        this.decodeWords = decodeWords;
    }

    internal bool DecodeWords
    {
        get { return this.decodeWords; }
    }

    internal MimeEncodingOptions Options
    {
        get { return this.options; }
    }
}

/// <summary>
/// Options for writing headers; bit 1 of a() re-encodes each value for the write.
/// </summary>
internal class MimeEncodingOptions
{
    private readonly int flags;

    internal MimeEncodingOptions(int flags)
    {
        this.flags = flags;
    }

    internal int a()
    {
        return this.flags;
    }
}

/// <summary>
/// State of one message write.
/// </summary>
internal class MimeWriteContext
{
}
