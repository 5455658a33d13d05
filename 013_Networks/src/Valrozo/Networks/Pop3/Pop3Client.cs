using System;
using System.Net.Security;
using System.Text;
using Valrozo.Networks.Mail;

namespace Valrozo.Networks.Pop3
{
    /// <summary>
    /// Represents a POP3 (Post Office Protocol version 3) client.
    /// </summary>
    public class Pop3Client : IDisposable
    {
        // Stores all internal objects.
        Pop3Session2 view = null;

        internal string hostName = null;
        /// <summary>
        /// Default used by the constructors that take no port: 995, the well-known POP3-over-TLS
        /// port.
        /// </summary>
        internal int port = 995;
        internal string password = null;
        internal string username = null;

        /// <summary>
        /// Called before each network read operation.
        /// </summary>
        public DataReceivingEventHandler OnDataReceiving = null;

        /// <summary>
        /// Called after each network read operation.
        /// </summary>
        public DataReceivedEventHandler OnDataReceived = null;

        /// <summary>
        /// Called before each network write operation.
        /// </summary>
        public DataSendingEventHandler OnDataSending = null;

        /// <summary>
        /// Called after each network write operation.
        /// </summary>
        public DataSentEventHandler OnDataSent = null;

        /// <summary>
        /// Initializes a new instance of the Pop3Client class, using the specified POP3 server.
        /// </summary>
        /// <param name="host">The host name of the POP3 server.</param>
        public Pop3Client(string host)
            : this(host, 995)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Pop3Client class, using the specified POP3 server and port.
        /// </summary>
        /// <param name="host">The host name of the POP3 server.</param>
        /// <param name="port">The port of the POP3 server.</param>
        public Pop3Client(string host, int port)
        {
            Imap4.Imap4Client.ValidateEndpoint(host, port);

            this.hostName = host.Trim();
            this.port = port;
            view = new Pop3Session2(this);
        }

        /// <summary>
        /// Initializes a new instance of the Pop3Client class, using the specified POP3 server, username and password.
        /// </summary>
        /// <param name="host">The host name of the POP3 server.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password of the user.</param>
        public Pop3Client(string host, string username, string password)
            : this(host, 995, username, password)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Pop3Client class, using the specified POP3 server, port, username and password.
        /// </summary>
        /// <param name="host">The host name of the POP3 server.</param>
        /// <param name="port">The port number of the POP3 server.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password of the user.</param>
        public Pop3Client(string host, int port, string username, string password)
            : this(host, port)
        {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// Initializes a new instance of the Pop3Client class, using the specified POP3 server, port, username, password and user-supplied certificate validation callback.
        /// </summary>
        /// <param name="host">The host name of the POP3 server.</param>
        /// <param name="port">The port number of the POP3 server.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password of the user.</param>
        /// <param name="userCertificateValidationCallback">Specifies a callback to check additional validation criteria for this connection.</param>
        public Pop3Client(string host, int port, string username, string password, RemoteCertificateValidationCallback userCertificateValidationCallback)
            : this(host, port, username, password)
        {
            view.CertificateValidator = userCertificateValidationCallback;
        }

        /// <summary>
        /// Connects and logs in when no session is open. Host, port and credentials are read only
        /// here, so changes apply from the next connect on.
        /// </summary>
        private void CheckNetwork()
        {
            if (view.IsConnected())
            {
                return;
            }

            if (view.Proxy() == null && this.username != null && this.password != null)
            {
                view.Proxy(new ProtocolChannel(this.username, this.password));
            }

            view.Connect(this.hostName, this.port);
        }

        private A SafeInvokeFunction<A>(Func<A> action)
        {
            this.CheckNetwork();

            return action();
        }

        /// <summary>
        /// Gets the number of messages and their total size.
        /// </summary>
        /// <returns>The mailbox state.</returns>
        public Pop3Mailbox GetMailbox()
        {
            return this.SafeInvokeFunction(view.GetMailbox);
        }

        /// <summary>
        /// Lists the messages of the mailbox.
        /// </summary>
        /// <param name="flags">UniqueId adds the unique ids, Header the headers of each message.</param>
        /// <returns>A list of messages.</returns>
        public Pop3MessageCollection ListMessages(Pop3ListFlags flags)
        {
            return this.SafeInvokeFunction(() => view.ListMessages(flags));
        }

        /// <summary>
        /// Gets one message of the mailbox.
        /// </summary>
        /// <param name="messageId">The message number.</param>
        /// <param name="flags">UniqueId adds the unique id, Header the headers of the message.</param>
        /// <returns>The message.</returns>
        public Pop3Message GetMessage(string messageId, Pop3ListFlags flags)
        {
            if (string.IsNullOrEmpty(messageId))
            {
                throw new ArgumentNullException("messageId");
            }

            return this.SafeInvokeFunction(() => view.GetMessage(messageId, flags));
        }

        /// <summary>
        /// Lists the numbers and sizes of the messages.
        /// </summary>
        /// <returns>A list of messages.</returns>
        public Pop3MessageCollection GetMessages()
        {
            return this.SafeInvokeFunction(view.GetMessages);
        }

        /// <summary>
        /// Lists the numbers and unique ids of the messages.
        /// </summary>
        /// <returns>A list of messages.</returns>
        public Pop3MessageCollection GetMessageList()
        {
            return this.SafeInvokeFunction(view.GetMessageList);
        }

        /// <summary>
        /// Gets the unique id of one message.
        /// </summary>
        /// <param name="sequenceNumber">The message number.</param>
        /// <returns>The message.</returns>
        public Pop3Message GetMessageByNumber(int sequenceNumber)
        {
            return this.SafeInvokeFunction(() => view.GetMessageByNumber(sequenceNumber));
        }

        /// <summary>
        /// Gets the size of one message.
        /// </summary>
        /// <param name="messageId">The message number.</param>
        /// <returns>The message.</returns>
        public Pop3Message GetMessageByUniqueId(string messageId)
        {
            if (string.IsNullOrEmpty(messageId))
            {
                throw new ArgumentNullException("messageId");
            }

            return this.SafeInvokeFunction(() => view.GetMessageByUniqueId(messageId));
        }

        /// <summary>
        /// Downloads a message.
        /// </summary>
        /// <param name="sequenceNumber">The message number.</param>
        /// <returns>The message.</returns>
        public MailMessage RetrieveMessage(int sequenceNumber)
        {
            return this.SafeInvokeFunction(() => view.RetrieveMessage(sequenceNumber));
        }

        /// <summary>
        /// Downloads the text of a message.
        /// </summary>
        /// <param name="sequenceNumber">The message number.</param>
        /// <returns>The RFC 822 text of the message.</returns>
        public StringBuilder RetrieveRawMessage(int sequenceNumber)
        {
            return this.SafeInvokeFunction(() => view.RetrieveRawMessage(sequenceNumber));
        }

        /// <summary>
        /// Downloads the headers and the first lines of a message.
        /// </summary>
        /// <param name="sequenceNumber">The message number.</param>
        /// <param name="lines">The number of body lines.</param>
        /// <returns>The headers and lines as a message.</returns>
        public MailMessage RetrieveTopLines(int sequenceNumber, int lines)
        {
            return this.SafeInvokeFunction(() => view.RetrieveTopLines(sequenceNumber, lines));
        }

        /// <summary>
        /// Gets or sets the host name of the POP3 server.
        /// </summary>
        public string Host
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                this.hostName = value.Trim();
            }
            get { return this.hostName; }
        }

        /// <summary>
        /// Gets or sets the port number of the POP3 server.
        /// </summary>
        public int Port
        {
            set
            {
                if (value < 0 || value > 65535)
                {
                    throw new ArgumentOutOfRangeException("port");
                }

                this.port = value;
            }
            get { return this.port; }
        }

        /// <summary>
        /// Gets or sets the password to login with.
        /// </summary>
        public string Password
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                this.password = value;
                view.Proxy(null);
            }
            get { return this.password; }
        }

        /// <summary>
        /// Gets or sets the username to login with.
        /// </summary>
        public string Username
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                this.username = value;
                view.Proxy(null);
            }
            get { return this.username; }
        }

        /// <summary>
        /// Specifies the number of milliseconds until a read or write operation times out.
        /// </summary>
        public int Timeout
        {
            set { view.Timeout(value); }
            get { return view.Timeout(); }
        }

        /// <summary>
        /// Specifies a value indicating whether to use secured communication based upon SSL protocol.
        /// </summary>
        public bool EnableSsl
        {
            set { view.KeepAlive(value); }
            get { return view.KeepAlive(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether TLS starts with the connection (Implicit) or after the STLS command (Explicit).
        /// </summary>
        public SslSecurityMode SecurityMode
        {
            get { return view.GetSecurityMode(); }
            set { view.SetSecurityMode(value); }
        }

        /// <summary>
        /// Ends the session with QUIT, which also removes messages marked as deleted, and closes
        /// the connection.
        /// </summary>
        public void Dispose()
        {
            if (view.IsConnected())
            {
                try
                {
                    view.GetServerGreeting();
                }
                finally
                {
                    view.Close();
                }
            }
        }
    }
}
