/*
 * Drives a POP3 mailbox through a session created by SendRequest, each operation asking the shared
 * ProviderFactory for a command object of the matching ProviderType and running it against that
 * session. Connect must come first, since every other operation passes the session field, which
 * stays null until then. ListMessages and GetMessage combine LIST, UIDL and TOP results into
 * message objects, and RetrieveMessage parses raw message text into a MailMessage through an
 * in-memory stream. Authentication mechanisms are handed to the base class at construction.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Valrozo.Networks;
using Valrozo.Networks.Mail;
using Valrozo.Networks.Pop3;

internal class Pop3Session2 : ConnectionBase
{
	internal const int MessageSizeLimit = 143;

	/// <summary>
	/// Shared across instances; filled by the static constructor and passed to the base class by
	/// the one-argument constructor.
	/// </summary>
	private static AuthMechanism2[] defaultMechanisms;

	private Pop3Session session;

	private Valrozo.Networks.Pop3.Pop3Client client;

	private Valrozo.Networks.SslSecurityMode securityMode;

	public Pop3Session2(Valrozo.Networks.Pop3.Pop3Client client) : 
		this(client, defaultMechanisms)
	{
	}

	public Pop3Session2(Valrozo.Networks.Pop3.Pop3Client client, AuthMechanism2[] mechanisms) : 
		base(mechanisms)
	{
		this.client = client;
	}

	[SpecialName]
	public Valrozo.Networks.SslSecurityMode GetSecurityMode()
	{
		return securityMode;
	}

	[SpecialName]
	public void SetSecurityMode(Valrozo.Networks.SslSecurityMode mode)
	{
		securityMode = mode;
	}

	[SpecialName]
	public override MailSession Session()
	{
		return (MailSession)session;
	}

	[SpecialName]
	public bool IsConnected2()
	{
		// False before Connect, when no session exists yet.
		return session != null && session.Connected;
	}

	public void Disconnect()
	{
		QuitCommand command = (QuitCommand)ProviderFactory.Instance.Create(ProviderType.Quit);
		command.Load(session);
	}

	public void DisconnectWithReason(AuthKind reason)
	{
		QuitCommand command = (QuitCommand)ProviderFactory.Instance.Create(ProviderType.Quit);
		command.Load(session);
	}

	public Pop3Mailbox GetMailbox()
	{
		StatCommand command = (StatCommand)ProviderFactory.Instance.Create(ProviderType.Stat);
		return command.Fetch(session, null);
	}

	public Pop3MessageCollection ListMessages(Pop3ListFlags flags)
	{
		Pop3MessageCollection uidlMessages = new Pop3MessageCollection();
		// Without the UniqueId flag, uidlMessages stays empty and the LIST results become the
		// result below.
		if ((flags & Pop3ListFlags.UniqueId) != 0)
		{
			UidlCommand uidlCommand = (UidlCommand)ProviderFactory.Instance.Create(ProviderType.Uidl);
			uidlMessages = uidlCommand.Fetch(session, null);
		}
		ListCommand listCommand = (ListCommand)ProviderFactory.Instance.Create(ProviderType.List);
		Pop3MessageCollection listedMessages = listCommand.Fetch(session, null);
		Pop3MessageCollection result = uidlMessages;
		Pop3MessageCollection source = listedMessages;
		// The longer collection receives the other's fields by index; on equal counts the UIDL
		// entries win. Example: LIST and UIDL both return 3 entries, so sizes and sequence numbers
		// from LIST are copied onto the UIDL entries. Only non-null ids and positive sizes or
		// numbers are copied, so empty values never overwrite filled ones.
		if (listedMessages.Count > uidlMessages.Count)
		{
			result = listedMessages;
			source = uidlMessages;
		}
		for (int i = 0; i < source.Count; i++)
		{
			if (source[i].UniqueId != null)
			{
				result[i].UniqueId = source[i].UniqueId;
			}
			if (source[i].Size > 0)
			{
				result[i].Size = source[i].Size;
			}
			if (source[i].SequenceNumber > 0)
			{
				result[i].SequenceNumber = source[i].SequenceNumber;
			}
		}
		if ((flags & Pop3ListFlags.Header) != 0)
		{
			for (int i = 0; i < result.Count; i++)
			{
				// Fetches each message's headers plus one body line via TOP, addressed by the
				// sequence number merged above.
				MailMessage header = this.RetrieveTopLines(result[i].SequenceNumber, 1);
				result[i].a(header);
			}
		}
		return result;
	}

	public Pop3Message GetMessage(string messageId, Pop3ListFlags flags)
	{
		ListCommand listCommand = (ListCommand)ProviderFactory.Instance.Create(ProviderType.List);
		// The id is passed as the command argument, and the first returned entry is taken as the
		// message.
		Pop3MessageCollection messages = listCommand.Fetch(session, messageId);
		Pop3Message message = messages[0];
		if ((flags & Pop3ListFlags.UniqueId) != 0)
		{
			UidlCommand uidlCommand = (UidlCommand)ProviderFactory.Instance.Create(ProviderType.Uidl);
			Pop3MessageCollection uidlMessages = uidlCommand.Fetch(session, messageId);
			if (uidlMessages != null && uidlMessages.Count > 0 && uidlMessages[0].UniqueId != null)
			{
				message.UniqueId = uidlMessages[0].UniqueId;
			}
		}
		if ((flags & Pop3ListFlags.Header) != 0)
		{
			// Unlike ListMessages, TOP is addressed here with the same id string that was given to
			// LIST.
			MailMessage header = this.RetrieveTopLinesByUid(messageId, 1);
			message.a(header);
		}
		return message;
	}

	public Pop3MessageCollection GetMessages()
	{
		ListCommand command = (ListCommand)ProviderFactory.Instance.Create(ProviderType.List);
		return command.Fetch(session, null);
	}

	public Pop3MessageCollection GetMessageList()
	{
		UidlCommand command = (UidlCommand)ProviderFactory.Instance.Create(ProviderType.Uidl);
		return command.Fetch(session, null);
	}

	public Pop3Message GetMessageByNumber(int number)
	{
		UidlCommand command = (UidlCommand)ProviderFactory.Instance.Create(ProviderType.Uidl);
		Pop3MessageCollection messages = command.Fetch(session, number.ToString());
		return messages[0];
	}

	public Pop3Message GetMessageByUniqueId(string messageId)
	{
		ListCommand command = (ListCommand)ProviderFactory.Instance.Create(ProviderType.List);
		Pop3MessageCollection messages = command.Fetch(session, messageId);
		return messages[0];
	}

	public EntryList GetMailboxStatus()
	{
		ProviderLoader loader = ProviderFactory.Instance.Create(ProviderType.MailboxStatus);
		return loader.Load(session);
	}

	public MailMessage RetrieveMessage(int number)
	{
		StringBuilder content = this.RetrieveRawMessage(number);
		StringBuilderStream stream = new StringBuilderStream(content);
		return MailMessage.Load(stream);
	}

	public StringBuilder RetrieveRawMessage(int number)
	{
		A4Provider provider = (A4Provider)ProviderFactory.Instance.Create(ProviderType.Retrieve);
		return provider.Fetch(session, number.ToString());
	}

	public MailMessage RetrieveTopLines(int number, int lines)
	{
		TopCommand command = (TopCommand)ProviderFactory.Instance.Create(ProviderType.Top);
		// The argument is the message number and line count separated by a space, so 5 and 10 give
		// "5 10".
		return command.Fetch(session, string.Format("{0} {1}", number, lines));
	}

	public MailMessage RetrieveTopLinesByUid(string messageId, int lines)
	{
		TopCommand command = (TopCommand)ProviderFactory.Instance.Create(ProviderType.Top);
		return command.Fetch(session, string.Format("{0} {1}", messageId, lines));
	}

	public EntryList GetCapabilities()
	{
		ProviderLoader loader = ProviderFactory.Instance.Create(ProviderType.Capabilities);
		return loader.Load(session);
	}

	public EntryList GetServerGreeting()
	{
		QuitCommand command = (QuitCommand)ProviderFactory.Instance.Create(ProviderType.Quit);
		return command.Load(session);
	}

	public EntryList GetMessageSize(int number)
	{
		ProviderLoader loader = ProviderFactory.Instance.Create(ProviderType.MessageSize);
		return loader.LoadResolved(session, number.ToString());
	}

	public override void Connect(string host, int port)
	{
		// Always requests a secure connection; the stored security mode is not consulted here.
		this.SendRequest(host, port, true);
	}

	internal void SendRequest(string host, int port, bool secure)
	{
		// Each call replaces any previous session with a new one built from this object's proxy
		// and endpoint settings.
		this.session = new Pop3Session(this, this.client, this.ProxyConfig, this.Endpoints);
		((MailSession)this.session).Timeout(this.TimeoutValue);
		// When KeepAlive() is true, the session is marked authenticated and given the client
		// certificates before it connects.
		if (this.KeepAlive())
		{
			((MailSession)this.session).Authenticated(true);
			((MailSession)this.session).ClientCertificates(this.ClientCertificates());
		}
		this.session.Connect(host, port, secure);
	}

	static Pop3Session2()
	{
		// Default mechanisms, in the order clear text, login, plain.
		defaultMechanisms = new AuthMechanism2[3]
		{
			new ClearTextAuthenticator(),
			new LoginAuthenticator2(),
			new PlainAuthenticator2()
		};
	}
}
