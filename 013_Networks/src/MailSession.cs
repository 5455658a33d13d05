using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// One connection to a mail server: the command buffer, the channel it is sent over, the
/// credentials and mechanisms for signing in, and the TLS settings. The IMAP and POP3 sessions add
/// the protocol.
/// </summary>
internal abstract class MailSession
{
    internal ByteWriter buffer = new ByteWriter();
    internal Channel connection;
    internal ProxySettings owner;
    internal AuthMechanism[] servers;
    internal bool isOpen;
    internal bool isClosed;
    /// <summary>
    /// True when the connection is to use TLS (set from the host's EnableSsl).
    /// </summary>
    internal bool authenticated;
    internal X509CertificateCollection clientCertificates;
    internal Endpoint pendingResult;
    private int timeout = 100000;

    internal MailSession(ProxySettings owner, AuthMechanism[] servers)
    {
        this.owner = owner;
        this.servers = servers;
    }

    internal ByteWriter Buffer()
    {
        return this.buffer;
    }

    internal ByteWriter GetCommandBuilder() => this.Buffer();

    /// <summary>
    /// Sends the buffered command and empties the buffer.
    /// </summary>
    internal abstract void Flush();

    internal IAsyncResult BeginFlush(AsyncCallback callback, object state)
    {
        AsyncCommandState result = new AsyncCommandState(this, callback, state);
        try
        {
            this.Flush();
        }
        catch (Exception ex)
        {
            result.SetError(ex);
            return result;
        }
        result.Release();
        return result;
    }

    internal void EndFlush(IAsyncResult asyncResult)
    {
        Exception error = AsyncCommandState.WaitForResult(asyncResult) as Exception;
        if (error != null)
            throw error;
    }

    internal abstract void Close();

    internal virtual void CloseConnection()
    {
        this.Close();
    }

    internal bool IsOpen()
    {
        return this.isOpen;
    }

    internal Stream GetStream()
    {
        return this.connection;
    }

    internal int Timeout()
    {
        return this.timeout;
    }

    internal void Timeout(int value)
    {
        this.timeout = value;
    }

    internal void Authenticated(bool value)
    {
        this.authenticated = value;
    }

    internal void ClientCertificates(X509CertificateCollection value)
    {
        this.clientCertificates = value;
    }

    internal abstract void ConnectCallback(object state);

    internal abstract Channel CreateConnection(Endpoint endpoint);

    internal abstract SendAsyncResult CreateAsyncResult(MailSession session, string host, int port, CommandRequest request, AsyncCallback callback, object state);

    /// <summary>
    /// Connects, reads the greeting and capabilities, and signs in.
    /// </summary>
    internal abstract void PrepareConnection(string host, int port);

    /// <summary>
    /// State of an asynchronous send: the server, the request and the caller's callback.
    /// </summary>
    internal abstract class SendAsyncResult : AsyncResultBase
    {
        internal readonly string host;
        internal readonly int port;
        internal readonly CommandRequest request;

        internal SendAsyncResult(MailSession session, string host, int port, CommandRequest request, AsyncCallback callback, object state)
            : base(session, state, callback)
        {
            this.host = host;
            this.port = port;
            this.request = request;
        }

        internal abstract void SetCompleted(bool completed);
    }

    /// <summary>
    /// What a new connection needs to sign in: the mechanism, the credential and the session.
    /// </summary>
    internal class ConnectState
    {
        internal AuthMechanism server;
        internal NetworkCredential credential;
        internal object session;
    }
}
