using System.IO;

/// <summary>
/// Reads the replies of the IMAP session; Prepare gives the transport that reads the replies to
/// one command.
/// </summary>
internal class ResponseReader : LineReader
{
    private readonly ImapSession session;
    private ImapTransport transport;

    internal ResponseReader(Stream stream, ImapSession session)
        : base(stream)
    {
        this.session = session;
    }

    internal ImapSession Session
    {
        get { return this.session; }
    }

    /// <summary>
    /// The transport of the last Prepare.
    /// </summary>
    internal ImapTransport Transport
    {
        get { return this.transport; }
    }

    internal ImapTransport Prepare(string tag)
    {
        this.transport = new ImapTransport(this, tag);
        return this.transport;
    }


    protected override bool OnDataReceiving(ReadBufferedStream stream, byte[] buffer, int offset, int count, ref int read)
    {
        return this.session.RaiseDataReceiving(stream, buffer, offset, count, ref read);
    }

    protected override void OnDataReceived(byte[] buffer, int offset, int count)
    {
        this.session.RaiseDataReceived(buffer, offset, count);
    }
}
