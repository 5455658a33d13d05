using System.IO;
using System.Text;

/// <summary>
/// Reads the server's reply lines for a session, one byte per character, through a
/// ReadBufferedStream. Each network read is announced to the session's DataReceiving handlers
/// (which may supply the bytes themselves) and reported to its DataReceived handlers. Bytes read
/// past a reply stay for the next one.
/// </summary>
internal abstract class LineReader
{
    private readonly ReadBufferedStream stream;
    private readonly byte[] chunk = new byte[4096];
    private int position;
    private int length;

    protected LineReader(Stream stream)
    {
        this.stream = new ReadBufferedStream(stream);
    }

    protected abstract bool OnDataReceiving(ReadBufferedStream stream, byte[] buffer, int offset, int count, ref int read);

    protected abstract void OnDataReceived(byte[] buffer, int offset, int count);

    private void Fill()
    {
        int read = 0;
        if (!this.OnDataReceiving(this.stream, this.chunk, 0, this.chunk.Length, ref read))
            read = this.stream.Read(this.chunk, 0, this.chunk.Length);
        if (read <= 0)
            throw new IOException("The server closed the connection.");
        this.OnDataReceived(this.chunk, 0, read);
        this.position = 0;
        this.length = read;
    }

    /// <summary>
    /// The next line without its CRLF.
    /// </summary>
    internal string ReadLine()
    {
        StringBuilder line = new StringBuilder();
        while (true)
        {
            if (this.position == this.length)
                this.Fill();
            byte value = this.chunk[this.position++];
            if (value == '\n')
                break;
            line.Append((char)value);
        }
        if (line.Length > 0 && line[line.Length - 1] == '\r')
            line.Length--;
        return line.ToString();
    }

    /// <summary>
    /// Exactly count bytes, such as an IMAP literal.
    /// </summary>
    internal string ReadBytes(int count)
    {
        StringBuilder text = new StringBuilder(count);
        while (text.Length < count)
        {
            if (this.position == this.length)
                this.Fill();
            int take = System.Math.Min(count - text.Length, this.length - this.position);
            for (int i = 0; i < take; i++)
                text.Append((char)this.chunk[this.position + i]);
            this.position += take;
        }
        return text.ToString();
    }
}
