/*
 * Runs a POP3 client session on top of MailSession. Connect acquires a pooled TCP channel and may
 * wrap it in TLS, sending STLS first in Explicit mode. It then reads the greeting, turns the CAPA
 * reply into mechanism flags and calls Attach to log in. Attach tries the supported authenticators
 * in servers from index 1 on, falls back to USER/PASS with servers[0], and sets loggedIn on
 * success. Flush and the Raise methods route buffers through the Client's data events, whose
 * handlers may take over the I/O.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using Valrozo.Networks;
using Valrozo.Networks.Pop3;

/// <summary>
/// Provides a Post Office Protocol Version 3 client session.
/// </summary>
internal class Pop3Session : MailSession
{
    #region Sender

    /// <summary>
    /// SetCompleted is overridden with an empty body, so calls to it change nothing in this type.
    /// </summary>
    internal class CommandAsyncResult : MailSession.SendAsyncResult
    {
        internal CommandAsyncResult(MailSession session, string address, int port, CommandRequest request, AsyncCallback callback, object owner)
            : base(session, address, port, request, callback, owner)
        {
        }

        internal override void SetCompleted(bool done)
        {
        }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Runs the authentication carried in the ConnectState on its server object, passing null as
    /// the first argument.
    /// </summary>
    internal override void ConnectCallback(object state)
    {
        MailSession.ConnectState connectState = (MailSession.ConnectState)state;
        connectState.server.Authenticate(null, connectState.credential, connectState.session);
    }

    /// <summary>
    /// Factory that Connect hands to ConnectionFactory.Create to build a TcpTransport for each
    /// endpoint.
    /// </summary>
    internal override Channel CreateConnection(Endpoint endpoint)
    {
        return new TcpTransport(endpoint, TimeSpan.MaxValue, false);
    }

    /// <summary>
    /// Creates the state object of an asynchronous operation.
    /// </summary>
    /// <param name="session">The session that runs the operation.</param>
    /// <param name="address">Server address.</param>
    /// <param name="port">Server port.</param>
    /// <param name="request">The request to execute.</param>
    /// <param name="callback">Callback invoked when the operation completes.</param>
    /// <param name="owner">Asynchronous state object.</param>
    /// <returns>A new asynchronous result.</returns>
    internal override MailSession.SendAsyncResult CreateAsyncResult(MailSession session, string address, int port, CommandRequest request, AsyncCallback callback, object owner)
    {
        return new CommandAsyncResult(session, address, port, request, callback, owner);
    }

    #endregion

    #region Variables

    internal Pop3Session2 Options;
    internal Pop3Client Client;
    /// <summary>
    /// Connect replaces this after wrapping the channel in TLS, so that replies are read from the
    /// encrypted stream.
    /// </summary>
    private ResponseReader2 reader;
    /// <summary>
    /// Raw CAPA reply lines; null when Fetch returned none.
    /// </summary>
    private string[] capabilities;
    /// <summary>
    /// Bit flags built by ParseCapabilities and checked by IsMechanismSupported.
    /// </summary>
    private AuthMechanisms authMechanisms;
    /// <summary>
    /// Set by Attach after a successful log-in and cleared by Close. Both Attach overloads return
    /// at once while it is true.
    /// </summary>
    private bool loggedIn;
    /// <summary>
    /// Endpoint and channel of the latest Connect, which Reconnect reuses.
    /// </summary>
    private ConnectionInfo lastConnection;
    private Channel lastChannel;

    #endregion

    #region Constructor

    internal Pop3Session(Pop3Session2 options, Pop3Client client, ProxySettings proxy, AuthMechanism[] mechanisms)
        : base(proxy, mechanisms)
    {
        this.Client = client;
        this.Options = options;
    }

    #endregion

    #region Methods

    internal ResponseReader2 Reader
    {
        get { return this.reader; }
    }

    /// <summary>
    /// Determines whether the session has logged in to the POP3 server.
    /// </summary>
    internal bool Connected
    {
        // Stays false after Connect with authenticate false, and after a log-in attempt that did
        // not succeed, even though the socket is open.
        get
        {
            return loggedIn;
        }
    }

    /// <summary>
    /// A DataSending handler may hijack the buffered bytes, and then they are not written to the
    /// connection. DataSent is raised either way, and the buffer is reset for the next command.
    /// </summary>
    internal override void Flush()
    {
        byte[] data = buffer.GetBytes();
        int length = buffer.Length;

        if (!RaiseDataSending(connection, data, 0, length))
        {
            connection.Write(data, 0, length);
        }

        if (TraceLog<Pop3Trace>.IsDataEnabled)
        {
            TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                                "Flush",
                                data, 0, length);
        }

        RaiseDataSent(data, 0, length);
        buffer.Reset();
    }

    /// <summary>
    /// Release the connection to transmission port.
    /// </summary>
    internal override void Close()
    {
        // The isClosed check is repeated inside the lock, so two callers cannot both release the
        // connection. Exceptions here are traced and not rethrown.
        try
        {
            if (!isClosed)
            {
                lock (this)
                {
                    if (!isClosed && connection != null)
                    {
                        connection.Release();
                        connection = null;
                    }

                    isClosed = true;
                }
            }

            // These are reset even when the session was already closed, so a later Connect is not
            // refused by its isOpen check.
            isOpen = false;
            loggedIn = false;
        }
        catch (Exception ex)
        {
            if (TraceLog<Pop3Trace>.IsErrorEnabled)
            {
                TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                    "ReleaseConnection", ex);
            }
        }
    }

    /// <summary>
    /// The flags are rebuilt from scratch on each call. A token matches only in all-lower or
    /// all-upper case, so "Plain" is ignored. Tokens GSSAPI, PLAIN and LOGIN give GssApi | Plain =
    /// 0x14, because LOGIN has no case.
    /// </summary>
    internal void ParseCapabilities(string[] methodEntry)
    {
        this.authMechanisms = AuthMechanisms.None;

        foreach (string item in methodEntry)
        {
            AuthTokenEnumerator tokens = new AuthTokenEnumerator(item);

            while (tokens.MoveNext())
            {
                string token = tokens.Current;

                if (token == null)
                {
                    continue;
                }

                switch (token)
                {
                    case "gssapi":
                    case "GSSAPI":
                        this.authMechanisms |= AuthMechanisms.GssApi;
                        break;
                    case "plain":
                    case "PLAIN":
                        this.authMechanisms |= AuthMechanisms.Plain;
                        break;
                    case "ntlm":
                    case "NTLM":
                        this.authMechanisms |= AuthMechanisms.Ntlm;
                        break;
                    case "sasl":
                    case "SASL":
                        this.authMechanisms |= AuthMechanisms.Sasl;
                        break;
                }
            }
        }

        // When no token was recognised, including when the array is empty, Cram becomes the only
        // flag. This lets IsMechanismSupported accept a ClearTextAuthenticator.
        if (this.authMechanisms == AuthMechanisms.None)
        {
            this.authMechanisms |= AuthMechanisms.Cram;
        }
    }

    /// <summary>
    /// Each of three authenticator types needs one flag. Any other type, or a type whose flag is
    /// absent, gives false; with flags 0x10, for example, only a PlainAuthenticator2 passes.
    /// </summary>
    internal bool IsMechanismSupported(AuthMechanism authCommand)
    {
        if (authCommand is LoginAuthenticator2 && (authMechanisms & AuthMechanisms.Apop) > 0)
        {
            return true;
        }

        if (authCommand is ClearTextAuthenticator && (authMechanisms & AuthMechanisms.Cram) > 0)
        {
            return true;
        }

        if (authCommand is PlainAuthenticator2 && (authMechanisms & AuthMechanisms.Plain) > 0)
        {
            return true;
        }

        return false;
    }

    #endregion

    #region New Connection

    internal override void PrepareConnection(string address, int port)
    {
        this.Connect(address, port, true);
    }

    internal void Connect(string address, int port, bool authenticate)
    {
        // A second Connect on an open session is refused; Close clears isOpen.
        if (isOpen)
        {
            throw new InvalidOperationException("Already connected.");
        }

        ConnectionInfo info = new ConnectionInfo(address, port);
        pendingResult = ConnectionFactory.Create(info, "", new CallbackFactory(CreateConnection));
        Channel channel = pendingResult.Acquire(this, null, Timeout());
        ProtocolChannel pooled = ((TcpTransport)channel).Tag as ProtocolChannel;

        // A pooled channel whose Tag is a ProtocolChannel that does not match owner is released,
        // and another is acquired. The loop ends on a channel whose Tag is not a ProtocolChannel,
        // or one that matches.
        while (pooled != null && !pooled.Matches(owner))
        {
            channel.Release();
            channel = pendingResult.Acquire(this, null, Timeout());
            pooled = ((TcpTransport)channel).Tag as ProtocolChannel;
        }

        // Assigned under the same lock that Close uses to release and clear it.
        lock (this)
        {
            connection = channel;
        }

        ((TcpTransport)channel).Tag = owner;
        // This reader wraps the plain stream. It reads the Explicit-mode greeting and is replaced
        // if TLS is set up.
        reader = new ResponseReader2(channel.GetStream(), this);
        channel.Open();
        // Remembered so that Reconnect can log in again over the same channel.
        lastConnection = info;
        lastChannel = channel;

        bool readGreeting = true;

        // In Explicit mode the greeting is read on the plain stream before STLS is sent, and is
        // then not read again. In every case the stream is wrapped in TLS.
        if (authenticated)
        {
            SslSecurityMode mode = Options.GetSecurityMode();

            if (mode == SslSecurityMode.Explicit)
            {
                reader.ReadResponse(null);
                StlsCommand stls = (StlsCommand)ProviderFactory.Instance.Create(ProviderType.Stls);
                stls.Load(this);
                readGreeting = false;
            }

            // Every later read and write goes through the TLS stream installed here. The reader is
            // rebuilt because the old one was created on the plain stream.
            SslStream tls = new TlsStream(info.Host, channel.GetStream(), clientCertificates, info, Client, null, Options.CertificateValidator);
            channel.SetStream(tls);
            reader = new ResponseReader2(channel.GetStream(), this);
        }

        //check whether the greeting needs to be read
        if (readGreeting)
        {
            // Any reply that is not primary aborts with a Pop3Exception, and isOpen remains false.
            Entry greeting = reader.ReadResponse(null).GetEntry();

            if (!greeting.IsPrimary())
            {
                throw new Valrozo.Networks.Pop3.Pop3Exception("Pop3 server returned an invalid response.");
            }
        }

        //now get the auth methods that the pop3 server supports
        CapaCommand capa = (CapaCommand)ProviderFactory.Instance.Create(ProviderType.Capa);
        // When Fetch returns null the flags keep their previous value. On a fresh session that is
        // None, so IsMechanismSupported rejects every authenticator.
        capabilities = capa.Fetch(this, null);

        if (capabilities != null)
        {
            ParseCapabilities(capabilities);
        }

        // Skipped when the caller asked not to log in, or when a log-in already succeeded. If
        // Attach returns without logging in, the session is still marked open.
        if (authenticate && !loggedIn)
        {
            this.Attach(info, channel);
        }

        // Set last, so an exception at any earlier step leaves isOpen false and lets Connect be
        // called again.
        isOpen = true;
    }

    #endregion

    #region LogIn

    /// <summary>
    /// Logs in again on the remembered endpoint and channel without opening a new connection.
    /// Before any Connect, both are null.
    /// </summary>
    internal void Reconnect()
    {
        this.Attach(lastConnection, lastChannel);
    }

    /// <summary>
    /// servers[0] is kept for USER/PASS, and ClearTextAuthenticator entries are skipped. The other
    /// authenticators whose flags are set are tried in array order, and the first success ends the
    /// loop. USER/PASS is the fallback, and nothing happens when already logged in or when owner is
    /// null.
    /// </summary>
    internal void Attach(ConnectionInfo info, Channel channel)
    {
        if (loggedIn)
        {
            return;
        }

        if (owner == null)
        {
            return;
        }

        for (int i = 1; i < servers.Length; i++)
        {
            if (servers[i] is ClearTextAuthenticator)
            {
                continue;
            }

            // The && means a mechanism without its flag sends no AUTH command.
            if (this.IsMechanismSupported(servers[i]) && this.TryAuthLogIn(info, servers[i]))
            {
                loggedIn = true;
                return;
            }
        }

        //try password auth if authentication log in failed
        if (!loggedIn && this.TryUserPassLogIn(info))
        {
            loggedIn = true;
        }
    }

    /// <summary>
    /// Auto uses the flag-based search. UserPass goes straight to USER/PASS. Any other kind tries
    /// its mechanism without checking the CAPA flags, then falls back to USER/PASS if that fails.
    /// </summary>
    internal void Attach(ConnectionInfo info, Channel channel, AuthKind kind)
    {
        if (loggedIn)
        {
            return;
        }

        // Created before the owner check, so the factory runs even when the method then returns.
        AuthMechanism mechanism = AuthMechanismFactory.Instance.Create(kind);

        if (owner == null)
        {
            return;
        }

        if (kind == AuthKind.Auto)
        {
            this.Attach(info, channel);
            return;
        }

        if (kind != AuthKind.UserPass && this.TryAuthLogIn(info, mechanism))
        {
            loggedIn = true;
            return;
        }

        if (!loggedIn && this.TryUserPassLogIn(info))
        {
            loggedIn = true;
        }
    }

    /// <summary>
    /// try to log-in with password method
    /// </summary>
    /// <param name="connectSession"></param>
    private bool TryUserPassLogIn(ConnectionInfo connectSession)
    {
        // Returns false when no credentials are found for the host, port and user name of
        // servers[0]. A non-OK USER or PASS reply instead throws a Pop3Exception, which Attach
        // does not catch.
        NetworkCredential cred = owner.LookupCredentials(connectSession.Host, connectSession.Port, servers[0].GetUserName());

        if (cred == null)
        {
            return false;
        }

        // The first step yields the USER argument. The USER reply code is then passed as the
        // challenge that yields the PASS argument.
        AuthCredential responseStatus = this.Authenticate(servers[0], cred, null);

        if (responseStatus == null || responseStatus.Token == null)
        {
            return false;
        }

        ProviderLoader userCommand = ProviderFactory.Instance.Create(ProviderType.User);
        Entry response = userCommand.LoadResolved(this, responseStatus.Token).Items()[0];

        if (response.GetRank() != EntryKind.Ok)
        {
            if (TraceLog<Pop3Trace>.IsInfoEnabled)
            {
                TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                    "TryUserPassLogIn", "Server reply status code is not OK:" + response.GetCode());
            }

            throw new Valrozo.Networks.Pop3.Pop3Exception("User command error:Server reply status code is not OK" + response.GetCode());
        }

        responseStatus = servers[0].Authenticate(response.GetCode(), null, this);
        ProviderLoader passCommand = ProviderFactory.Instance.Create(ProviderType.Pass);
        response = passCommand.LoadResolved(this, responseStatus.Token).Items()[0];

        if (response.GetRank() != EntryKind.Ok)
        {
            if (TraceLog<Pop3Trace>.IsInfoEnabled)
            {
                TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                    "TryUserPassLogIn", "Server reply status code is not OK:" + response.GetCode());
            }

            throw new Valrozo.Networks.Pop3.Pop3Exception("Pass command error:Server reply status code is not OK" + response.GetCode());
        }

        //return true to indicate log in successfully
        return true;
    }

    /// <summary>
    /// try to log-in with authentication method
    /// </summary>
    /// <param name="connectSession"></param>
    /// <param name="mechanism"></param>
    private bool TryAuthLogIn(ConnectionInfo connectSession, AuthMechanism mechanism)
    {
        // Sends AUTH with the user name and expects a continue or OK reply, then sends the
        // mechanism's first token. If the mechanism is not yet complete, it answers the server's
        // reply code with one more token. Every exception, including the Pop3Exceptions thrown
        // below, is traced and turned into false, so Attach moves on to the next mechanism.
        NetworkCredential cred = owner.LookupCredentials(connectSession.Host, connectSession.Port, mechanism.GetUserName());

        if (cred == null)
        {
            return false;
        }

        try
        {
            AuthCredential responseStatus = this.Authenticate(mechanism, cred, null);

            if (responseStatus == null || responseStatus.Token == null)
            {
                return false;
            }

            AuthCommand authCommand = (AuthCommand)ProviderFactory.Instance.Create(ProviderType.Auth);
            Entry response = authCommand.LoadResolved(this, mechanism.GetUserName()).Items()[0];

            // A rejected AUTH command returns false rather than throwing.
            if (response.GetRank() != EntryKind.Continue && response.GetRank() != EntryKind.Ok)
            {
                return false;
            }

            response = authCommand.Refresh(this, responseStatus.Token).Items()[0];

            if (response.GetRank() != EntryKind.Ok)
            {
                if (TraceLog<Pop3Trace>.IsInfoEnabled)
                {
                    TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                                        "TryAuthLogIn", "Server reply status code is not OK:" + response.GetCode());
                }

                throw new Valrozo.Networks.Pop3.Pop3Exception("Auth command error:Server reply status code is not OK" + response.GetCode());
            }

            // Mechanisms that complete in one step finish here; the others get exactly one more
            // round.
            if (responseStatus.IsCompleted)
            {
                return true;
            }

            responseStatus = mechanism.Authenticate(response.GetCode(), null, this);
            response = authCommand.Refresh(this, responseStatus.Token).Items()[0];

            if (response.GetRank() != EntryKind.Ok)
            {
                if (TraceLog<Pop3Trace>.IsInfoEnabled)
                {
                    TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                                        "TryAuthLogIn", "Server reply status code is not OK:" + response.GetCode());
                }

                throw new Valrozo.Networks.Pop3.Pop3Exception("Auth command error:Server reply status code is not OK" + response.GetCode());
            }

            return true;
        }
        catch (Exception ex)
        {
            if (TraceLog<Pop3Trace>.IsErrorEnabled)
            {
                TraceLog<Pop3Trace>.Write("{854ACB42-3A76-4325-9BE5-3520A9C9BBBD}" + "#" + GetHashCode(),
                    "TryAuthLogIn", ex);
            }

            return false;
        }
    }

    /// <summary>
    /// Runs the first step of a mechanism, with a null challenge and the given credentials.
    /// </summary>
    private AuthCredential Authenticate(AuthMechanism authCommand, NetworkCredential cred, CommandRequest request)
    {
        return authCommand.Authenticate(null, cred, this);
    }

    #endregion

    #region Events

    /// <summary>
    /// Lets a DataReceiving handler take over the read. The handler's Hijacking flag is returned
    /// and its Read value is copied into read. Without a handler, read is left untouched and false
    /// is returned.
    /// </summary>
    public bool RaiseDataReceiving(ReadBufferedStream stream, byte[] buffer, int offset, int count, ref int read)
    {
        if (Client.OnDataReceiving != null)
        {
            DataReceivingEventArgs e = new DataReceivingEventArgs();
            e.Stream = stream;
            e.Buffer = buffer;
            e.Offset = offset;
            e.Count = count;

            Client.OnDataReceiving(Client, e);

            read = e.Read;
            return e.Hijacking;
        }

        //return false to indicate socket receiving normally
        return false;
    }

    /// <summary>
    /// Reports received bytes to a DataReceived handler, if one is attached.
    /// </summary>
    public void RaiseDataReceived(byte[] buffer, int offset, int count)
    {
        if (Client.OnDataReceived != null)
        {
            DataReceivedEventArgs e = new DataReceivedEventArgs();
            e.Buffer = buffer;
            e.Offset = offset;
            e.Count = count;

            Client.OnDataReceived(Client, e);
        }
    }

    /// <summary>
    /// Used by Flush. True means the handler took the bytes, and Flush then skips writing them to
    /// the connection.
    /// </summary>
    public bool RaiseDataSending(Stream stream, byte[] buffer, int offset, int count)
    {
        if (Client.OnDataSending != null)
        {
            DataSendingEventArgs e = new DataSendingEventArgs();
            e.Stream = stream;
            e.Buffer = buffer;
            e.Offset = offset;
            e.Count = count;

            Client.OnDataSending(Client, e);

            return e.Hijacking;
        }

        return false;
    }

    /// <summary>
    /// Flush raises this after each send, whether the bytes were hijacked or not.
    /// </summary>
    public void RaiseDataSent(byte[] buffer, int offset, int count)
    {
        if (Client.OnDataSent != null)
        {
            DataSentEventArgs e = new DataSentEventArgs();
            e.Buffer = buffer;
            e.Offset = offset;
            e.Count = count;

            Client.OnDataSent(Client, e);
        }
    }

    #endregion

    /// <summary>
    /// Each value is a power of two, so several can be combined with | in authMechanisms.
    /// ParseCapabilities starts from None, which is zero.
    /// </summary>
    internal enum AuthMechanisms : int
    {
        None = 0,
        Apop = 1,
        Ntlm = 2,
        GssApi = 4,
        Login = 8,
        Plain = 0x10,
        Cram = 0x20,
        Digest = 0x40,
        Sasl = 0x80
    }
}
