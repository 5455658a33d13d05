/*
 * Runs one IMAP connection. PrepareConnection acquires a pooled channel, can upgrade it to TLS,
 * reads the greeting, asks for capabilities and then logs in through Authenticate. Outgoing bytes
 * pass through Flush and incoming ones through the reader, and the client's sending and receiving
 * events can watch each transfer or take it over. Capabilities are parsed into an AuthMechanisms
 * bit set, which decides which configured authenticators are tried. ResumeSession runs
 * authentication again on the channel and connection info saved by the last PrepareConnection.
 */
using Valrozo.Networks;
using Valrozo.Networks.Imap4;
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Threading;

internal class ImapSession : MailSession
{
  internal Valrozo.Networks.Imap4.Imap4Client Client;
  private ResponseReader reader;
  private bool loggedIn;
  internal ImapServiceHost Owner;
  private CommandQueue pendingCommands;
  /// <summary>
  /// A bit set that ParseAuthCapabilities fills and IsAuthenticatorSupported reads.
  /// </summary>
  private ImapSession.AuthMechanisms authMechanisms;
  /// <summary>
  /// Saved by PrepareConnection, together with activeChannel, so that ResumeSession can
  /// authenticate again without reconnecting.
  /// </summary>
  private ConnectionInfo connectionInfo;
  private Channel activeChannel;

  internal override void ConnectCallback(object state)
  {
    MailSession.ConnectState connectState = (MailSession.ConnectState) state;
    connectState.server.Authenticate((string) null, connectState.credential, (object) connectState.session);
  }

  internal override Channel CreateConnection(Endpoint endpoint)
  {
    return new ChannelWithTimeout(endpoint, TimeSpan.MaxValue, false);
  }

  internal override MailSession.SendAsyncResult CreateAsyncResult(MailSession session, string host, int port, CommandRequest request, AsyncCallback callback, object state)
  {
    return new ImapSession.CommandAsyncResult(session, host, port, request, callback, state);
  }

  internal ImapSession(ImapServiceHost owner, Valrozo.Networks.Imap4.Imap4Client client, ProxySettings proxy, AuthMechanism[] mechanisms)
    : base(proxy, mechanisms)
  {
    this.Client = client;
    this.Owner = owner;
    this.pendingCommands = new CommandQueue();
  }

  internal override void Flush()
  {
    byte[] data = this.buffer.c();
    int count = this.buffer.a();
    // When a DataSending handler sets Hijacking, the normal write is skipped and the handler takes
    // over sending the bytes. DataSent is raised in both cases.
    if (!this.RaiseDataSending((Stream) this.connection, data, 0, count))
      this.connection.Write(data, 0, count);
    this.RaiseDataSent(data, 0, count);
    this.buffer.b();
  }

  public bool RaiseDataSending(Stream stream, byte[] data, int offset, int count)
  {
    if (this.Client.OnDataSending != null)
    {
      DataSendingEventArgs dataSendingEventArgs = new DataSendingEventArgs();
      dataSendingEventArgs.Stream = stream;
      dataSendingEventArgs.Buffer = data;
      dataSendingEventArgs.Offset = offset;
      dataSendingEventArgs.Count = count;
      DataSendingEventArgs eventArgs = dataSendingEventArgs;
      this.Client.OnDataSending((object) this.Client, eventArgs);
      // A return of true tells Flush that the handler took over the write.
      return eventArgs.Hijacking;
    }
    return false;
  }

  public void RaiseDataSent(byte[] data, int offset, int count)
  {
    if (this.Client.OnDataSent == null)
      return;
    DataSentEventArgs dataSentEventArgs = new DataSentEventArgs();
    dataSentEventArgs.Buffer = data;
    dataSentEventArgs.Offset = offset;
    dataSentEventArgs.Count = count;
    DataSentEventArgs eventArgs = dataSentEventArgs;
    this.Client.OnDataSent((object) this.Client, eventArgs);
  }

  public bool RaiseDataReceiving(ReadBufferedStream stream, byte[] data, int offset, int count, ref int read)
  {
    if (this.Client.OnDataReceiving != null)
    {
      DataReceivingEventArgs receivingEventArgs = new DataReceivingEventArgs();
      receivingEventArgs.Stream = (Stream) stream;
      receivingEventArgs.Buffer = data;
      receivingEventArgs.Offset = offset;
      receivingEventArgs.Count = count;
      DataReceivingEventArgs eventArgs = receivingEventArgs;
      this.Client.OnDataReceiving((object) this.Client, eventArgs);
      // The handler's Read count goes back to the caller through the ref parameter, even when the
      // handler does not hijack.
      read = eventArgs.Read;
      return eventArgs.Hijacking;
    }
    return false;
  }

  public void RaiseDataReceived(byte[] data, int offset, int count)
  {
    if (this.Client.OnDataReceived == null)
      return;
    DataReceivedEventArgs receivedEventArgs = new DataReceivedEventArgs();
    receivedEventArgs.Buffer = data;
    receivedEventArgs.Offset = offset;
    receivedEventArgs.Count = count;
    DataReceivedEventArgs eventArgs = receivedEventArgs;
    this.Client.OnDataReceived((object) this.Client, eventArgs);
  }

  internal ResponseReader Reader
  {
    get { return this.reader; }
  }

  internal bool Authenticated2()
  {
    return this.loggedIn;
  }

  internal CommandQueue PendingCommands()
  {
    return this.pendingCommands;
  }

  internal override void Close()
  {
    try
    {
      // Double-checked test: the unlocked check skips the lock once the session is closed, and the
      // check under the lock stops two threads from releasing the same channel.
      if (!this.isClosed)
      {
        lock (this)
        {
          if (!this.isClosed)
          {
            if (this.connection != null)
            {
              this.connection.Release();
              this.connection = null;
            }
            this.isClosed = true;
          }
        }
      }
      // isOpen is cleared even when the session was already closed.
      this.isOpen = false;
    }
    catch (Exception ex)
    {
      // Exceptions raised while releasing the channel are swallowed and are traced only when error
      // logging is enabled.
      if (!TraceLog<ImapInfo>.IsErrorEnabled)
        return;
      TraceLog<ImapInfo>.Write("{A1C7A606-B420-496F-9D1E-24DCEA8B11B1}#" + this.GetHashCode(), "ReleaseConnection", ex);
    }
  }

  /// <summary>
  /// Scans every reply line for AUTH= tokens without regard to case and ORs in the matching flag; a
  /// mechanism name runs up to the next space or the end of the line. For example, "CAPABILITY
  /// IMAP4rev1 AUTH=PLAIN AUTH=LOGIN" sets Plain and Login. The switch matches only all-upper or
  /// all-lower spellings, so "Plain" or an unlisted mechanism adds nothing.
  /// </summary>
  internal void ParseAuthCapabilities(JobList capabilities)
  {
    Job[] jobs = capabilities.Items();
    // The set is reset first so that capabilities from an earlier connection do not carry over.
    this.authMechanisms = ImapSession.AuthMechanisms.None;
    int index = 0;
    while (index < jobs.Length)
    {
      Job job = jobs[index];
      string text = job.GetText();
      int start = 0;
      int end;
      do
      {
        start = text.IndexOf("AUTH=", start, StringComparison.InvariantCultureIgnoreCase);
        if (start <= -1)
          break;
        end = text.IndexOf(' ', start + "AUTH=".Length);
        if (end == -1)
          end = text.Length;
        switch (text.Substring(start + "AUTH=".Length, end - start - "AUTH=".Length))
        {
          case "LOGIN":
          case "login":
            this.authMechanisms |= ImapSession.AuthMechanisms.Login;
            break;
          case "gssapi":
          case "GSSAPI":
            this.authMechanisms |= ImapSession.AuthMechanisms.Gssapi;
            break;
          case "PLAIN":
          case "plain":
            this.authMechanisms |= ImapSession.AuthMechanisms.Plain;
            break;
          case "NTLM":
          case "ntlm":
            this.authMechanisms |= ImapSession.AuthMechanisms.Ntlm;
            break;
        }
        // The next search starts at the end of this token. The loop stops once five or fewer
        // characters are left after that point.
        start = end;
      }
      while (start < text.Length - "AUTH=".Length);
      ++index;
    }
    // When no AUTH= token matched, Preauth is set, and that later allows PlainLoginAuthenticator.
    if (this.authMechanisms == ImapSession.AuthMechanisms.None)
      this.authMechanisms |= ImapSession.AuthMechanisms.Preauth;
  }

  /// <summary>
  /// Maps an authenticator type to a capability bit: LoginAuthenticator needs Login,
  /// PlainLoginAuthenticator needs Preauth and PlainAuthenticator needs Plain. Any other type gives
  /// false, so the Gssapi and Ntlm bits enable nothing here.
  /// </summary>
  internal bool IsAuthenticatorSupported(AuthMechanism mechanism)
  {
    if (((object) mechanism is LoginAuthenticator) && (int) (this.authMechanisms & ImapSession.AuthMechanisms.Login) > 0)
      return true;
    if (((object) mechanism is PlainLoginAuthenticator) && (int) (this.authMechanisms & ImapSession.AuthMechanisms.Preauth) > 0)
      return true;
    return ((object) mechanism is PlainAuthenticator) && (int) (this.authMechanisms & ImapSession.AuthMechanisms.Plain) > 0;
  }

  internal override void PrepareConnection(string host, int port)
  {
    // An open session cannot be prepared again.
    if (this.isOpen)
      throw new InvalidOperationException("Already connected.");
    ConnectionInfo info = new ConnectionInfo(host, port);
    this.pendingResult = ConnectionFactory.Create(info, "", new CallbackFactory(this.CreateConnection));
    Channel channel = this.pendingResult.Acquire((object) this, (CommandCallback) null, this.Timeout());
    ProtocolChannel protocol = ((ChannelWithTimeout) channel).Tag as ProtocolChannel;
    // A pooled channel whose tag is a ProtocolChannel that does not match this owner is released
    // and another one is acquired. A channel without such a tag is taken at once.
    while (protocol != null && !protocol.Matches(this.owner))
    {
      channel.Release();
      channel = this.pendingResult.Acquire((object) this, (CommandCallback) null, this.Timeout());
      protocol = ((ChannelWithTimeout) channel).Tag as ProtocolChannel;
    }
    lock (this)
      this.connection = channel;
    ((ChannelWithTimeout) channel).Tag = this.owner;
    this.reader = new ResponseReader(channel.GetStream(), this);
    channel.LoadTimeout();
    this.connectionInfo = info;
    this.activeChannel = channel;
    bool readGreeting = true;
    // When TLS is on, explicit mode first sends command q over the plain stream and skips the
    // greeting read below. The stream is then wrapped in TLS.
    if (this.authenticated)
    {
      if (this.Owner.GetSecurityMode() == SslSecurityMode.Explicit)
      {
        CommandFactory.Instance.Create(CommandKind.q).Load(this);
        readGreeting = false;
      }
      SslStream tlsStream = new TlsStream(info.Host, channel.GetStream(), this.clientCertificates, info, this.Client, null, ((ConnectionBase) this.Owner).CertificateValidator);
      channel.SetStream((Stream) tlsStream);
      // The reader is built again because the old one reads the unencrypted stream.
      this.reader = new ResponseReader(channel.GetStream(), this);
    }
    if (readGreeting)
    {
      Job greeting = this.reader.Prepare((string) null).b();
      // When the greeting's error code is not 1 and its text contains PREAUTH after index 0, the
      // session counts as logged in and Authenticate is skipped.
      if (greeting.GetErrorCode() != 1 && greeting.GetText() != null && greeting.GetText().IndexOf("PREAUTH") > 0)
        this.loggedIn = true;
    }
    JobList capabilities = CommandFactory.Instance.Create(CommandKind.c).Load(this);
    if (capabilities != null)
      this.ParseAuthCapabilities(capabilities);
    if (!this.loggedIn)
      this.Authenticate(info, channel);
    // isOpen is set only after authentication has returned without throwing.
    this.isOpen = true;
  }

  internal void ResumeSession()
  {
    this.Authenticate(this.connectionInfo, this.activeChannel);
  }

  /// <summary>
  /// Tries each authenticator from index 1 on that the server supports and that has credentials;
  /// the loop does not stop at the first success. servers[0] is kept as a fallback and is sent with
  /// command m only when none of the others logged in.
  /// </summary>
  internal void Authenticate(ConnectionInfo info, Channel channel)
  {
    // There is nothing to do when the session is already logged in or when no owner exists to
    // supply credentials.
    if (this.loggedIn || this.owner == null)
      return;
    int index = 1;
    while (index < this.servers.Length)
    {
      if (this.IsAuthenticatorSupported(this.servers[index]))
      {
        NetworkCredential credential = this.owner.LookupCredentials(info.Host, info.Port, this.servers[index].GetUserName());
        if (credential != null)
        {
          AuthCredential response = this.CreateCredential(this.servers[index], credential, (CommandRequest) null);
          AuthenticateCommand command = new AuthenticateCommand();
          command.Load(this.servers[index].GetUserName());
          if (response != null && response.Token != null)
          {
            JobList result;
            // A completed credential is sent with the command itself. Otherwise the command goes
            // out bare, and the token follows only if the first reply has state d.
            if (response.IsCompleted)
            {
              result = command.LoadResolved(this, response.Token);
            }
            else
            {
              result = command.LoadResolved(this, null);
              if (result.Items()[0].GetState() == AuthStatus.d)
                result = command.Refresh(this, response.Token);
            }
            // Success needs the tagged final line with a result code of 1; untagged lines such as
            // CAPABILITY may come before it.
            if (result.FindLast() != null && result.FindLast().GetErrorCode() == 1)
              this.loggedIn = true;
          }
        }
      }
      ++index;
    }
    if (this.loggedIn)
      return;
    // The fallback looks up credentials with the first server's user name.
    NetworkCredential fallbackCredential = this.owner.LookupCredentials(info.Host, info.Port, this.servers[0].GetUserName());
    if (fallbackCredential == null)
      return;
    AuthCredential fallbackResponse = this.CreateCredential(this.servers[0], fallbackCredential, (CommandRequest) null);
    if (fallbackResponse == null || fallbackResponse.Token == null)
      return;
    ImapCommand login = CommandFactory.Instance.Create(CommandKind.m);
    Job job = login.LoadResolved(this, fallbackResponse.Token).FindLast();
    // Success needs state Status and code 1. Code 1 with any other state returns without logging
    // in, and any other code throws with the reply text.
    if (job.GetState() == AuthStatus.Status && job.GetErrorCode() == 1)
    {
      this.loggedIn = true;
      return;
    }
    if (job.GetErrorCode() == 1)
      return;
    throw new Imap4Exception((ImapErrorCode) job.GetErrorCode(), job.ToString());
  }

  private AuthCredential CreateCredential(AuthMechanism mechanism, NetworkCredential credential, CommandRequest request)
  {
    // request is ignored, and the mechanism receives this session as its state.
    return mechanism.Authenticate((string) null, credential, (object) this);
  }

  internal class CommandAsyncResult : MailSession.SendAsyncResult
  {
    internal CommandAsyncResult(MailSession session, string host, int port, CommandRequest request, AsyncCallback callback, object state)
      : base(session, host, port, request, callback, state)
    {
    }

    /// <summary>
    /// Does nothing, so completion is never recorded on this result.
    /// </summary>
    internal override void SetCompleted(bool completed)
    {
    }
  }

  /// <summary>
  /// Each value is a separate bit so that several can be ORed together. Other and Reserved are
  /// never set in this file.
  /// </summary>
  internal enum AuthMechanisms
  {
    None = 0,
    Login = 1,
    Ntlm = 2,
    Gssapi = 4,
    Other = 8,
    Plain = 16,
    Preauth = 32,
    Reserved = 64,
  }
}
