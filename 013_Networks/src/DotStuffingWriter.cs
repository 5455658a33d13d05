/*
 * Writes text to a stream as lines folded at 76 columns. A newline becomes CR LF followed by a
 * tab. A space or tab written as a single character is held until the next string arrives, so the
 * writer can either emit it or fold the line at that point instead.
 */
using System.Globalization;
using System.IO;
using System.Text;

internal class DotStuffingWriter : TextWriter, ILineLengthProvider
{
    // Fields
    private const int MaxLineLength = 0x4c;
    private int column;
    private readonly Encoding encoding;
    private readonly Stream stream;
    private byte pendingWhitespace;
    /// <summary>
    /// Slots 0 to 2 together form a fold, while slot 2 on its own carries one whitespace byte.
    /// </summary>
    private readonly byte[] folding;

    // Methods
    public DotStuffingWriter(Stream message, Encoding mailEncoding) : base(CultureInfo.InvariantCulture)
    {
        this.folding = new byte[] { 13, 10, 0 };
        this.stream = message;
        this.encoding = mailEncoding;
    }

    /// <summary>
    /// The body is empty, so closing the writer leaves the underlying stream open.
    /// </summary>
    public override void Close()
    {
    }

    public override void Write(char ch)
    {
        switch (ch)
        {
            case '\n':
                this.folding[2] = 9;
                this.stream.Write(this.folding, 0, 3);
                this.column = 1;
                return;

            case '\t':
            case ' ':
                this.pendingWhitespace = (byte)ch;
                return;
        }
        this.Write(ch.ToString());
    }

    public override void Write(string str)
    {
        if (this.pendingWhitespace == 0x20 || this.pendingWhitespace == 9)
        {
            // For example, at column 70 with a pending space, "hello" gives 70 + 5 = 75, which
            // fits within 76, so the space is written and the column ends at 76. "abcdefg" gives
            // 77, so CR LF tab is written instead and the column ends at 8.
            if (this.column + str.Length <= this.GetLineLength())
            {
                this.folding[2] = this.pendingWhitespace;
                this.stream.Write(this.folding, 2, 1);
                this.column++;
            }
            else
            {
                this.folding[2] = 9;
                this.stream.Write(this.folding, 0, 3);
                this.column = 1;
            }
            this.pendingWhitespace = 0;
        }
        this.column += str.Length;
        byte[] bytes = Encoding.Default.GetBytes(str);
        this.stream.Write(bytes, 0, bytes.Length);
    }

    // Properties
    public int Column
    {
        get
        {
            return this.column;
        }
    }

    public Encoding CurrentEncoding
    {
        get
        {
            return this.encoding;
        }
    }

    public override Encoding Encoding
    {
        get
        {
            return Encoding.Default;
        }
    }

    public int GetLineLength()
    {
        return 0x4c;
    }

    int ILineLengthProvider.GetMaxLineLength()
    {
        return this.GetLineLength();
    }
}
