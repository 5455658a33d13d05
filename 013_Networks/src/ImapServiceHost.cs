/*
 * Exposes IMAP mailbox and message operations over one ImapSession. Connect must run first: it
 * checks host and port, builds the session from the proxy settings and endpoints, applies the
 * timeout and, when KeepAlive is on, the authentication flag and client certificates, and then
 * prepares the connection. Every other operation takes a command from CommandFactory.Instance or
 * creates one, loads its arguments, and runs it against that session. Results come back as a
 * JobList or through out parameters. All members dereference m_connection, so calling them before
 * Connect throws NullReferenceException.
 */
using System;
using System.IO;
using Valrozo.Networks;
using Valrozo.Networks.Imap4;
using Valrozo.Networks.Mail;

internal class ImapServiceHost : ConnectionBase
{
    /// <summary>
    /// Uses the shared static mechanism array, so every host created this way holds the same array
    /// instance.
    /// </summary>
    internal ImapServiceHost(Imap4Client client) : this(client, s_mechanisms)
    { }

    internal ImapServiceHost(Imap4Client client, SaslMechanism[] protocols)
        : base(protocols)
    {
        m_client = client;
    }

    #region Statics
    internal const int DefaultPort = 143;
    private static SaslMechanism[] s_mechanisms;
    #endregion

    #region Structors

    /// <summary>
    /// Builds the default mechanism list once per process, in the order shown.
    /// </summary>
    static ImapServiceHost()
    {
        s_mechanisms = new SaslMechanism[] { new PlainLoginAuthenticator(), new LoginAuthenticator(), new PlainAuthenticator() };
    }

    #endregion

    #region Fields

    private ImapSession m_connection;
    private Imap4Client m_client;
    private SslSecurityMode m_sslMode;

    #endregion


    #region Internal Members

    internal SslSecurityMode GetSecurityMode()
    {
        return m_sslMode;
    }

    internal void SetSecurityMode(SslSecurityMode value)
    {
        m_sslMode = value;
    }

    public override MailSession Session()
    {
        return m_connection;
    }

    /// <summary>
    /// False before Connect; afterwards the answer comes from the session.
    /// </summary>
    internal bool IsConnected3()
    {
        return m_connection != null && m_connection.Authenticated2();
    }

    internal void Disconnect()
    {
        m_connection.ResumeSession();
    }

    /// <summary>
    /// Accepts ports 0 through 65535, so 65536 or -1 throws ArgumentOutOfRangeException. Each call
    /// replaces m_connection with a new session and does not close the previous one here.
    /// </summary>
    public override void Connect(string host, int port)
    {
        if (host == null)
        {
            throw new ArgumentNullException("host");
        }

        if (port < 0)
        {
            throw new ArgumentOutOfRangeException("port");
        }

        if (port > 65535)
        {
            throw new ArgumentOutOfRangeException("port");
        }

        m_connection = new ImapSession(this, m_client, ProxyConfig, Endpoints);
        // Timeout, authentication and certificates are set before PrepareConnection so that they
        // apply to that connection.
        m_connection.Timeout(base.TimeoutValue);

        if (this.KeepAlive())
        {
            m_connection.Authenticated(true);
            m_connection.ClientCertificates(this.ClientCertificates());
        }

        m_connection.PrepareConnection(host, port);
    }

    /// <summary>
    /// Commands that name a mailbox run through LoadResolved with that name; commands without
    /// arguments, such as Expunge or Close, run through Load.
    /// </summary>
    internal JobList CreateFolder(string mailbox)
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Create);
        return command.LoadResolved(m_connection, mailbox);
    }

    internal JobList SelectFolder(string mailbox)
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Subscribe);
        return command.LoadResolved(m_connection, mailbox);
    }

    internal JobList DeleteFolder(string mailbox)
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Delete);
        return command.LoadResolved(m_connection, mailbox);
    }

    internal JobList ExpungeFolder()
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Expunge);
        return command.Load(m_connection);
    }

    /// <summary>
    /// Content, mailbox, flags and literal size are loaded in that order before the command is
    /// sent; the Load overloads are told apart by argument type.
    /// </summary>
    internal JobList AppendMessage(MemoryStream content, string mailbox, string flags, long literalSize)
    {
        ImapAppendCommand command = (ImapAppendCommand)CommandFactory.Instance.Create(CommandKind.Append);
        command.Load(content);
        command.Mailbox(mailbox);
        command.Load(flags);
        command.Load(literalSize);
        return command.Load(m_connection);
    }

    internal JobList CloseFolder()
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Close);
        return command.Load(m_connection);
    }

    internal JobList Noop()
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Noop);
        return command.Load(m_connection);
    }

    /// <summary>
    /// Puts user into SourceName and password into TargetName, then runs the command.
    /// </summary>
    internal JobList Login(string user, string password)
    {
        RenameCommand command = (RenameCommand)CommandFactory.Instance.Create(CommandKind.RenameFolder);
        command.SourceName = user;
        command.TargetName = password;
        return command.Load(m_connection);
    }

    /// <summary>
    /// Loads either a message number or a query string, sets the destination, and runs LoadResolved
    /// with a null argument because the command already holds everything it needs.
    /// </summary>
    internal JobList CopyMessage(int messageId, string mailbox)
    {
        CopyCommand command = (CopyCommand)CommandFactory.Instance.Create(CommandKind.Copy);
        command.Load(messageId);
        command.SetDestination(mailbox);
        return command.LoadResolved(m_connection, null);
    }

    internal JobList CopyMessage(string searchString, string mailbox)
    {
        CopyCommand command = (CopyCommand)CommandFactory.Instance.Create(CommandKind.Copy);
        command.Load(searchString);
        command.SetDestination(mailbox);
        return command.LoadResolved(m_connection, null);
    }

    internal Imap4FolderCollection ListFolders()
    {
        ListFoldersCommand command = (ListFoldersCommand)CommandFactory.Instance.Create(CommandKind.List);
        // In IMAP LIST, "%" matches names at one hierarchy level only, so subfolders below the top
        // level are not returned.
        command.MailboxReference = "%";
        Imap4FolderCollection folders;
        command.SendListCommand(m_connection, null, out folders);
        return folders;
    }

    internal Imap4FolderCollection ListFolders(string reference)
    {
        ListFoldersCommand command = (ListFoldersCommand)CommandFactory.Instance.Create(CommandKind.List);
        command.MailboxReference = reference;
        Imap4FolderCollection folders;
        command.SendListCommand(m_connection, null, out folders);
        return folders;
    }

    internal Imap4Folder GetFolder(string mailbox)
    {
        SelectCommand command = (SelectCommand)CommandFactory.Instance.Create(CommandKind.Select);
        command.MailboxReference = mailbox;
        Imap4Folder folder;
        command.SendSelectCommand(m_connection, null, out folder);
        return folder;
    }

    /// <summary>
    /// Shares SendSelectCommand with GetFolder and differs only in the command kind, Examine
    /// instead of Select.
    /// </summary>
    internal Imap4Folder GetFolderStatus(string mailbox)
    {
        ExamineCommand command = (ExamineCommand)CommandFactory.Instance.Create(CommandKind.Examine);
        command.MailboxReference = mailbox;
        Imap4Folder folder;
        command.SendSelectCommand(m_connection, null, out folder);
        return folder;
    }

    internal Imap4Folder GetFolderInfo(string mailbox)
    {
        StatusCommand command = (StatusCommand)CommandFactory.Instance.Create(CommandKind.Status);
        command.MailboxReference = mailbox;
        Imap4Folder folder;
        command.SendStatusCommand(m_connection, null, out folder);
        return folder;
    }

    internal JobList Unsubscribe(string mailbox)
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Unsubscribe);
        return command.LoadResolved(m_connection, mailbox);
    }

    internal JobList CreateFolderPath(string mailbox)
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Create);
        return command.LoadResolved(m_connection, mailbox);
    }

    internal Imap4MessageCollection SearchMessages()
    {
        EnvelopeFetchCommand command = new EnvelopeFetchCommand();
        Imap4MessageCollection messages;
        command.FetchEnvelopes(m_connection, null, out messages);
        return messages;
    }

    /// <summary>
    /// The integer form sets SequenceNumber, while ListMessagesByQuery sets UidSet; both fill the
    /// collection through FetchUidSummaries.
    /// </summary>
    internal Imap4MessageCollection ListMessages(int id)
    {
        ImapUidFetchCommand command = new ImapUidFetchCommand();
        command.SequenceNumber = id;
        Imap4MessageCollection messages;
        command.FetchUidSummaries(m_connection, null, out messages);
        return messages;
    }

    internal Imap4MessageCollection ListMessagesByQuery(string searchString)
    {
        ImapUidFetchCommand command = new ImapUidFetchCommand();
        command.UidSet = searchString;
        Imap4MessageCollection messages;
        command.FetchUidSummaries(m_connection, null, out messages);
        return messages;
    }

    internal MailMessage GetMessage(int id)
    {
        MessageFetchCommand command = new MessageFetchCommand();
        command.Load(id);
        MailMessage message;
        command.FetchMessage(m_connection, null, out message);
        return message;
    }

    internal MailMessage GetMessageByUid(string searchString)
    {
        MessageFetchCommand command = new MessageFetchCommand();
        command.Load(searchString);
        MailMessage message;
        command.FetchMessage(m_connection, null, out message);
        return message;
    }

    /// <summary>
    /// Uses the same fetch command as GetMessage but calls FetchBody, which returns text rather
    /// than a parsed MailMessage.
    /// </summary>
    internal string GetMessageText(int id)
    {
        MessageFetchCommand command = new MessageFetchCommand();
        command.Load(id);
        string text;
        command.FetchBody(m_connection, null, out text);
        return text;
    }

    internal string GetMessageTextByUid(string searchString)
    {
        MessageFetchCommand command = new MessageFetchCommand();
        command.Load(searchString);
        string text;
        command.FetchBody(m_connection, null, out text);
        return text;
    }

    internal void AddFlags(int messageId, Imap4MessageFlags flags)
    {
        StoreCommand command = (StoreCommand)CommandFactory.Instance.Create(CommandKind.Store);
        command.Load(messageId);
        // Builds the STORE argument: message 7 gives "7 +FLAGS (…)" with the list from
        // FlagFormatter. Under IMAP, "+FLAGS" adds flags, "-FLAGS" removes them and a bare "FLAGS"
        // replaces the whole set. The JobList result is discarded.
        command.LoadResolved(m_connection, string.Format("{0} +FLAGS ({1})", messageId, FlagFormatter.ConvertToString(flags)));
    }

    internal void AddFlagsByUid(string searchString, Imap4MessageFlags flags)
    {
        StoreCommand command = (StoreCommand)CommandFactory.Instance.Create(CommandKind.Store);
        command.Load(searchString);
        command.LoadResolved(m_connection, string.Format("{0} +FLAGS ({1})", searchString, FlagFormatter.ConvertToString(flags)));
    }

    internal void RemoveFlagsByUid(string searchString, Imap4MessageFlags flags)
    {
        StoreCommand command = (StoreCommand)CommandFactory.Instance.Create(CommandKind.Store);
        command.Load(searchString);
        command.LoadResolved(m_connection, string.Format("{0} -FLAGS ({1})", searchString, FlagFormatter.ConvertToString(flags)));
    }

    internal void RemoveFlags(int messageId, Imap4MessageFlags flags)
    {
        StoreCommand command = (StoreCommand)CommandFactory.Instance.Create(CommandKind.Store);
        command.Load(messageId);
        command.LoadResolved(m_connection, string.Format("{0} -FLAGS ({1})", messageId, FlagFormatter.ConvertToString(flags)));
    }

    internal void SetFlags(int messageId, Imap4MessageFlags flags)
    {
        StoreCommand command = (StoreCommand)CommandFactory.Instance.Create(CommandKind.Store);
        command.Load(messageId);
        command.LoadResolved(m_connection, string.Format("{0} FLAGS ({1})", messageId, FlagFormatter.ConvertToString(flags)));
    }

    internal void SetFlagsByUid(string searchString, Imap4MessageFlags flags)
    {
        StoreCommand command = (StoreCommand)CommandFactory.Instance.Create(CommandKind.Store);
        command.Load(searchString);
        command.LoadResolved(m_connection, string.Format("{0} FLAGS ({1})", searchString, FlagFormatter.ConvertToString(flags)));
    }

    /// <summary>
    /// Sends CHECK on the current session and returns its jobs unchanged.
    /// </summary>
    internal JobList Check()
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Check);
        return command.Load(m_connection);
    }

    /// <summary>
    /// Sends LOGOUT and discards the returned JobList; the session object itself is kept.
    /// </summary>
    internal void Logout()
    {
        ImapCommand command = CommandFactory.Instance.Create(CommandKind.Logout);
        command.Load(m_connection);
    }

    #endregion
}
