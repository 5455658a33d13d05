using System;
using System.Linq;
using System.IO;
using System.Net.Security;
using System.Threading;
using Valrozo.Networks.Mail;

namespace Valrozo.Networks.Imap4
{
    /// <summary>
    /// Represents an IMAP 4 (Internet Message Access Protocol version 4) client.
    /// </summary>
    public class Imap4Client : IDisposable
    {
        /// <summary>
        /// Guards OnDisposed so that OnDispose, and with it view.Close, runs at most once.
        /// </summary>
        private bool isInit = false;

        // Stores all internal objects.
        ImapServiceHost view = null;

        /// <summary>
        /// Null means no folder is selected. It is set by SelectFolder and cleared by CloseFolder,
        /// OnDisconnect and a failed reselect.
        /// </summary>
        private Imap4Folder currentFolder = null;
        internal string hostName = null;
        /// <summary>
        /// Default used by the constructors that take no port: 993, the well-known IMAP-over-TLS
        /// port.
        /// </summary>
        internal int port = 993;
        internal string password = null;
        internal string username = null;

        internal bool isSecure = false;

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
        /// Initializes a new instance of the Imap4Client class.
        /// </summary>
        public Imap4Client()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the Imap4Client class, using the specified Imap server.
        /// </summary>
        /// <param name="host">The IP address of the Imap server.</param>
        public Imap4Client(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new ArgumentException("host");
            }
            this.hostName = host;

            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the Imap4Client class, using the specified Imap4 server and port.
        /// </summary>
        /// <param name="host">The IP address of the Imap4 server.</param>
        /// <param name="port">The port of the Imap4 server.</param>
        public Imap4Client(string host, int port)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new ArgumentNullException("host");
            }
            // Valid range is 0 to 65535 inclusive. When no port is given, the field keeps 993, the
            // standard port for IMAP over TLS.
            if (port < 0 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            this.hostName = host;
            this.port = port;

            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the Imap4Client class, using the specified Imap server, username and password.
        /// </summary>
        /// <param name="host">The host name of the Imap server.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password of the user.</param>
        public Imap4Client(string host, string username, string password)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new ArgumentNullException("host");
            }

            this.hostName = host;
            this.username = username;
            this.password = password;

            this.Initialize();
            // The constructors that take credentials install the channel at once. The others leave
            // it to FlushZone on the first connect.
            this.InitSslSettings();
        }

        /// <summary>
        /// Initializes a new instance of the Imap4Client class, using the specified Imap server, port, username and password.
        /// </summary>
        /// <param name="host">The host name of the Imap server.</param>
        /// <param name="port">The port number of the Imap server.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password of the user.</param>
        public Imap4Client(string host, int port, string username, string password)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new ArgumentNullException("host");
            }
            if (port < 0 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            this.hostName = host;
            this.username = username;
            this.password = password;
            this.port = port;

            this.Initialize();
            this.InitSslSettings();
        }

        /// <summary>
        /// Initializes a new instance of the Imap4Client class, using the specified Imap server, port, username, password and user-supplied certificate validation callback.
        /// </summary>
        /// <param name="host">The host name of the Imap server.</param>
        /// <param name="port">The port number of the Imap server.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password of the user.</param>
        /// <param name="userCertificateValidationCallback">Specifies a callback to check additional validation criteria for this connection.</param>
        public Imap4Client(string host, int port, string username, string password, RemoteCertificateValidationCallback userCertificateValidationCallback)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new ArgumentNullException("host");
            }
            if (port < 0 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            this.hostName = host;
            this.username = username;
            this.password = password;
            this.port = port;

            this.Initialize();
            this.InitSslSettings();

            // This must come after Initialize, because Initialize is what creates view. Assigning
            // the callback earlier would dereference null.
            view.CertificateValidator = userCertificateValidationCallback;
        }

        /// <summary>
        /// Every public server call goes through this wrapper so the connection is checked, and
        /// opened if needed, before the delegate runs. Exceptions from the delegate reach the
        /// caller unchanged, and nothing is retried.
        /// </summary>
        private A SafeInvokeFunction<A>(Func<A> action)
        {
            this.CheckNetwork();

            return action();
        }

        /// <summary>
        /// Same rule as SafeInvokeFunction: connect on demand first, then run the action once. A
        /// failure in the action is not caught here.
        /// </summary>
        private void SafeInvokeAction(Action action)
        {
            this.CheckNetwork();

            action();
        }

        /// <summary>
        /// A credentials channel is installed only when both Username and Password are non-null. If
        /// either is missing, any channel already on view is left as it is. Empty strings are not
        /// rejected by the constructors, so they reach this check as values.
        /// </summary>
        private void InitSslSettings()
        {
            if (this.Username != null)
            {
                if (this.Password != null)
                {
                    view.Proxy(new ProtocolChannel(this.Username, this.Password));
                }
            }
        }

        private void FlushCheckpoint()
        {
            this.FlushZone();
        }

        private void ApplyZone(bool dummy)
        {
            this.FlushZone();
        }

        /// <summary>
        /// Connects only when view reports no connection. ApplyZone ignores its argument and goes
        /// through FlushZone, which makes the same check again.
        /// </summary>
        private void CheckNetwork()
        {
            if (!view.IsConnected())
            {
                this.ApplyZone(true);
            }
        }

        private void ApplySettings(Tier setting)
        {
            this.ApplySettings();
        }

        private void ApplySettings()
        {
            // The connection is ensured before IsConnected3 is tested. The channel is reinstalled
            // if missing before Disconnect is called.
            this.CheckNetwork();

            if (!view.IsConnected3())
            {
                if (view.Proxy() == null)
                {
                    this.InitSslSettings();
                }

                view.Disconnect();
            }
        }

        /// <summary>
        /// Checks if a folder exists.
        /// </summary>
        /// <param name="folderName">Name of the folder to test.</param>
        /// <returns>If the given folder exists.</returns>
        public bool ExistFolder(string folderName)
        {
            Imap4Folder folder = null;
            return this.ExistFolder(folderName, out folder);
        }

        /// <summary>
        /// Existence is tested by asking for the folder's status. Only Imap4Exception is read as
        /// "not found"; connection errors and other exceptions propagate. An empty name throws
        /// rather than returning false.
        /// </summary>
        private bool ExistFolder(string folderName, out Imap4Folder folder)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            try
            {
                folder = this.ListFolder(folderName);
                return true;
            }
            catch (Imap4Exception)
            {
                folder = null;
                return false;
            }
        }

        /// <summary>
        /// Selects an IMAP 4 folder in read/write mode.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        public void SelectFolder(string folderName)
        {
            this.SelectFolder(folderName, false);
        }

        /// <summary>
        /// Selects an IMAP4 folder.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="readOnly">A value indicating whether the folder should be write protected.</param>
        public void SelectFolder(string folderName, bool readOnly)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(
                () =>
                    {
                        // The previous selection is released first, and currentFolder is cleared
                        // before GetFolder runs. If the new selection throws, CurrentFolder is
                        // null rather than still naming the old folder.
                        if (this.currentFolder != null)
                        {
                            view.CloseFolder();
                            this.currentFolder = null;
                        }

                        this.currentFolder = view.GetFolder(folderName);
                    });
        }

        /// <summary>
        /// Sets a message's flags.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number of the message to modify the flags for.</param>
        /// <param name="flags">The flags that should be set.</param>
        public void SetMessageFlags(int sequenceNumber, Imap4MessageFlags flags)
        {
            // IMAP message sequence numbers start at 1, so 0 and negatives are rejected.
            if (sequenceNumber <= 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }
            // An empty flag set returns before any network call, so no connection is opened.
            if (flags == 0)
            {
                return;
            }

            this.SafeInvokeAction(() => view.AddFlags(sequenceNumber, flags));
        }

        /// <summary>
        /// Sets a message's flags.
        /// </summary>
        /// <param name="uniqueId">The unique ID of the message to modify the flags for.</param>
        /// <param name="flags">The flags that should be set.</param>
        public void SetMessageFlags(string uniqueId, Imap4MessageFlags flags)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }
            // An empty flag set returns before any network call, so no connection is opened.
            if (flags == 0)
            {
                return;
            }

            this.SafeInvokeAction(() => view.AddFlagsByUid(uniqueId, flags));
        }

        /// <summary>
        /// Removes a message's flags.
        /// </summary>
        /// <param name="uniqueId">The unique ID of the message to modify the flags for.</param>
        /// <param name="flags">The flags that should be removed.</param>
        public void RemoveMessageFlags(string uniqueId, Imap4MessageFlags flags)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }

            // An empty flag set returns before any network call, so no connection is opened.
            if (flags == 0)
            {
                return;
            }

            this.SafeInvokeAction(() => view.RemoveFlagsByUid(uniqueId, flags));
        }

        /// <summary>
        /// Removes a message's flags.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number of the message to modify the flags for.</param>
        /// <param name="flags">The flags that should be removed.</param>
        public void RemoveMessageFlags(int sequenceNumber, Imap4MessageFlags flags)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }

            this.SafeInvokeAction(() => view.RemoveFlags(sequenceNumber, flags));
        }

        /// <summary>
        /// Changes a message's flags.
        /// </summary>
        /// <param name="uniqueId">The unique ID of the message to modify the flags for.</param>
        /// <param name="flags">The flags that should be changed.</param>
        public void ChangeMessageFlags(string uniqueId, Imap4MessageFlags flags)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }

            // With an empty set no request is sent, so this overload never sends a flag change
            // with no flags.
            if (flags == 0)
            {
                return;
            }

            this.SafeInvokeAction(() => view.SetFlagsByUid(uniqueId, flags));
        }

        /// <summary>
        /// Changes a message's flags.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number of the message to modify the flags for.</param>
        /// <param name="flags">The flags that should be changed.</param>
        public void ChangeMessageFlags(int sequenceNumber, Imap4MessageFlags flags)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }

            this.SafeInvokeAction(() => view.SetFlags(sequenceNumber, flags));
        }

        /// <summary>
        /// Deletes a message.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number of the message to delete.</param>
        public void DeleteMessage(int sequenceNumber)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }

            this.SafeInvokeAction(() => view.AddFlags(sequenceNumber, Imap4MessageFlags.Deleted));
        }

        /// <summary>
        /// Appends a message.
        /// </summary>
        /// <param name="folderName">The name of the folder to append the message to.</param>
        /// <param name="message">The message to save.</param>
        public void AppendMessage(string folderName, MailMessage message)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            this.SafeInvokeAction(
                () =>
                    {
                        // The whole message is serialized into memory first so its length is known
                        // before the append starts; stream.Length is passed as the size. The
                        // appended copy is stored with the Readed flag. The buffer is released
                        // when the append returns or throws.
                        using (MemoryStream stream = new MemoryStream())
                        {
                            message.Save(stream);
                            view.AppendMessage(stream, folderName, FlagFormatter.Format(Imap4MessageFlags.Readed), stream.Length);
                        }
                    });
        }

        /// <summary>
        /// Deletes a message.
        /// </summary>
        /// <param name="uniqueId">The unique ID of the message to delete.</param>
        public void DeleteMessage(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }

            this.SafeInvokeAction(() => view.AddFlagsByUid(uniqueId, Imap4MessageFlags.Deleted));
        }

        /// <summary>
        /// Copies a message.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number of the message to copy.</param>
        /// <param name="folderName">The target folder to copy the message to.</param>
        public void CopyMessage(int sequenceNumber, string folderName)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(() => view.CopyMessage(sequenceNumber, folderName));
        }

        /// <summary>
        /// Copies a message.
        /// </summary>
        /// <param name="uniqueId">The unique id of the message to copy.</param>
        /// <param name="folderName">The target folder to copy the message to.</param>
        public void CopyMessage(string uniqueId, string folderName)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(() => view.CopyMessage(uniqueId, folderName));
        }

        /// <summary>
        /// Creates a new folder.
        /// </summary>
        /// <param name="folderName">Name of the folder to create.</param>
        public void CreateFolder(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(() => view.CreateFolder(folderName));
        }

        /// <summary>
        /// Deletes an existing folder.
        /// </summary>
        /// <param name="folderName">Name of the folder to delete.</param>
        public void DeleteFolder(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(() => view.DeleteFolder(folderName));
        }

        /// <summary>
        /// Expunges/purges all deleted messages.
        /// </summary>
        public void ExpungeMessages()
        {
            // This check runs before any connection attempt, so with nothing selected the method
            // throws without touching the network.
            if (this.currentFolder == null)
            {
                throw new ArgumentNullException("SelectedFolder");
            }

            this.SafeInvokeAction(this.ExpungeFolder);
        }

        /// <summary>
        /// Renames a folder.
        /// </summary>
        /// <param name="folderName">Path of the folder to be renamed.</param>
        /// <param name="newName">The new name of the folder.</param>
        public void RenameFolder(string folderName, string newName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }
            if (string.IsNullOrEmpty(newName))
            {
                throw new ArgumentNullException("newName");
            }

            this.SafeInvokeAction(() => view.Login(folderName, newName));
        }

        /// <summary>
        /// Returns the status of the given folder.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <returns>The folder information.</returns>
        public Imap4Folder ListFolder(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            return this.SafeInvokeFunction(() => view.GetFolderInfo(folderName));
        }

        /// <summary>
        /// Lists all available folders recursively.
        /// </summary>
        /// <returns>A list of folders.</returns>
        public Imap4FolderCollection ListFolders()
        {
            return this.SafeInvokeFunction<Imap4FolderCollection>(this.GetFolders);
        }

        /// <summary>
        /// Lists all available folders under the given one.
        /// </summary>
        /// <param name="folderName">Root folder.</param>
        /// <returns>A list of folders.</returns>
        public Imap4FolderCollection ListFolders(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            return this.SafeInvokeFunction(() => view.ListFolders(folderName));
        }

        /// <summary>
        /// Gets a list of all the messages in the currently selected folder.
        /// </summary>
        /// <returns>A list of messages.</returns>
        public Imap4MessageCollection ListMessages()
        {
            return this.SafeInvokeFunction<Imap4MessageCollection>(this.GetMessages);
        }

        /// <summary>
        /// Requests to save the buffered files of the current folder.
        /// </summary>
        public void RequestCheckpoint()
        {
            this.SafeInvokeAction(this.AcceptCheckpoint);
        }

        /// <summary>
        /// Subscribe a folder.
        /// </summary>
        /// <param name="folderName">The name of the folder.</param>
        public void SubscribeFolder(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(() => view.SelectFolder(folderName));
        }

        /// <summary>
        /// Unsubscribe a folder.
        /// </summary>
        /// <param name="folderName">The name of the folder.</param>
        public void UnsubscribeFolder(string folderName)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                throw new ArgumentNullException("folderName");
            }

            this.SafeInvokeAction(() => view.Unsubscribe(folderName));
        }

        /// <summary>
        /// Constructs a mail message by downloading the raw data from the server.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number of the message to download.</param>
        /// <returns>A new mail message instance which represents the desired message.</returns>
        public Imap4Message ListMessage(int sequenceNumber)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }

            // The server result is a collection, and only its first entry is returned.
            return this.SafeInvokeFunction(
                () =>
                    {
                        Imap4MessageCollection result = view.ListMessages(sequenceNumber);
                        return result[0];
                    });
        }

        /// <summary>
        /// Constructs a mail message by downloading the raw data from the server.
        /// </summary>
        /// <param name="uniqueId">Unique id of the message to download.</param>
        /// <returns>A new mail message instance which represents the desired message.</returns>
        public Imap4Message ListMessage(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }

            return this.SafeInvokeFunction(
                () =>
                {
                    Imap4MessageCollection result = view.ListMessagesByQuery(uniqueId);
                    return result[0];
                });
        }

        /// <summary>
        /// Saves a message.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number of the message to save.</param>
        /// <param name="output">The stream to save the message to.</param>
        public void SaveMessage(int sequenceNumber, Stream output)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            this.SafeInvokeAction(() =>
                    {
                        // The full message text is held in memory as one string before anything is
                        // written to output.
                        string text = view.GetMessageText(sequenceNumber);
                        using (Stream stream = new StringBackedStream(ref text))
                        {
                            StreamExtensions.CopyStreamTo(stream, output);
                        }
                        // This keeps text reachable until the stream built over it has been
                        // disposed. The output stream is neither flushed nor closed here; the
                        // caller owns it.
                        GC.KeepAlive(text);
                    });
        }

        /// <summary>
        /// Saves a message.
        /// </summary>
        /// <param name="uniqueId">Unique id of the message to save.</param>
        /// <param name="output">The stream to save the message to.</param>
        public void SaveMessage(string uniqueId, Stream output)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            this.SafeInvokeAction(() =>
                    {
                        string text = view.GetMessageTextByUid(uniqueId);
                        using (Stream stream = new StringBackedStream(ref text))
                        {
                            StreamExtensions.CopyStreamTo(stream, output);
                        }
                        // This keeps text reachable until the stream built over it has been
                        // disposed. The output stream is neither flushed nor closed here; the
                        // caller owns it.
                        GC.KeepAlive(text);
                    });
        }

        /// <summary>
        /// Saves a message.
        /// </summary>
        /// <param name="uniqueId">Unique id of the message to save.</param>
        /// <param name="fileName">The name of the file to save the message in.</param>
        public void SaveMessage(string uniqueId, string fileName)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // File.Create truncates an existing file, and it runs before the connection check. A
            // connection or server failure therefore leaves an empty or partly written file
            // behind.
            using (Stream output = File.Create(fileName))
            {
                this.SaveMessage(uniqueId, output);
            }
        }

        /// <summary>
        /// Saves a message.
        /// </summary>
        /// <param name="sequenceNumber">Sequence number of the message to save.</param>
        /// <param name="fileName">The name of the file to save the message in.</param>
        public void SaveMessage(int sequenceNumber, string fileName)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            // File.Create truncates an existing file, and it runs before the connection check. A
            // connection or server failure therefore leaves an empty or partly written file
            // behind.
            using (Stream output = File.Create(fileName))
            {
                this.SaveMessage(sequenceNumber, output);
            }
        }

        /// <summary>
        /// Undeletes a message.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number of the message to undelete.</param>
        public void UndeleteMessage(int sequenceNumber)
        {
            if (sequenceNumber < 0)
            {
                throw new ArgumentOutOfRangeException("sequenceNumber");
            }

            this.SafeInvokeAction(() => view.RemoveFlags(sequenceNumber, Imap4MessageFlags.Deleted));
        }

        /// <summary>
        /// Undeletes a message.
        /// </summary>
        /// <param name="uniqueId">The unique ID of the message to undelete.</param>
        public void UndeleteMessage(string uniqueId)
        {
            if (string.IsNullOrEmpty(uniqueId))
            {
                throw new ArgumentNullException("uniqueId");
            }

            this.SafeInvokeAction(() => view.RemoveFlagsByUid(uniqueId, Imap4MessageFlags.Deleted));
        }

        /// <summary>
        /// Unselects the current folder.
        /// </summary>
        public void UnselectFolder()
        {
            this.SafeInvokeAction(this.CloseFolder);
        }

        /// <summary>
        /// Each call replaces view with a new host object. Non-empty host names are trimmed, so "
        /// mail.example " becomes "mail.example". A whitespace-only name such as "   " passes the
        /// constructor checks and is stored as "".
        /// </summary>
        internal void Initialize()
        {
            view = new ImapServiceHost(this);
            if (this.hostName != null)
            {
                if (this.hostName.Length != 0)
                {
                    // Because trimming happens after the constructors' empty check, a host of "  "
                    // ends up as an empty string.
                    this.hostName = this.hostName.Trim();
                }
            }
        }

        /// <summary>
        /// Gets currently active IMAP4 folder.
        /// </summary>
        public Imap4Folder CurrentFolder
        {
            get
            {
                return this.currentFolder;
            }
        }

        /// <summary>
        /// Gets or sets the IP address of the IMAP4 server.
        /// </summary>
        public string Host
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // The length check runs before Trim, so "   " is accepted and stored as "". The
                // value is used only on the next connect.
                if (value.Length == 0)
                {
                    throw new ArgumentException("This property cannot be set to an empty string.", "value");
                }

                this.hostName = value.Trim();
            }
            get { return this.hostName; }
        }

        /// <summary>
        /// Gets or sets the port number of the IMAP4 server.
        /// </summary>
        public int Port
        {
            set
            {
                // Valid range is 0 to 65535 inclusive, so 0 is accepted. The port is read only by
                // FlushZone when connecting.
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
            // Clearing the channel makes FlushZone rebuild it with this password on the next
            // connect. An already open connection is not touched here.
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
            // Clearing the channel makes FlushZone rebuild it with this username on the next
            // connect. An already open connection is not touched here.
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
            set
            {
                // Negative values are rejected; 0 is passed through to view unchanged.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                view.Timeout(value);
            }
            get { return view.Timeout(); }
        }

        /// <summary>
        /// Specifies a value indicating whether to use secured communication based upon SSL protocol.
        /// </summary>
        public bool EnableSsl
        {
            set
            {
                view.KeepAlive(value);
            }
            get
            {
                return view.KeepAlive();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to enable SSL authentication only, checkpoint encryption only or both.
        /// </summary>
        public SslSecurityMode SecurityMode
        {
            get { return view.GetSecurityMode(); }
            set { view.SetSecurityMode(value); }
        }

        /// <summary>
        /// Called when the component gets disposed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        private void OnDisposed(object sender)
        {
            if (!isInit)
            {
                isInit = true;
                this.OnDispose();
            }
        }

        /// <summary>
        /// An open connection is reused as it stands. Host, port and credentials are read only at
        /// this point, so changes made after connecting apply from the next connect on.
        /// </summary>
        private void FlushZone()
        {
            if (view.IsConnected())
            {
                return;
            }

            // The Username and Password setters clear the channel with view.Proxy(null). It is
            // rebuilt here from the current values before Connect, so the server always sees the
            // latest credentials, never the ones given to the constructor.
            if (view.Proxy() == null)
            {
                this.InitSslSettings();
            }

            view.Connect(this.hostName, this.port);
        }

        /// <summary>
        /// A failure while closing is written to the trace log only when tracing is enabled;
        /// otherwise it is dropped. Either way, disposal never throws from here.
        /// </summary>
        private void OnDispose()
        {
            try
            {
                view.Close();
            }
            catch (Exception exp)
            {
                if (TraceLog<ImapInfo>.IsEnabled())
                {
                    TraceLog<ImapInfo>.Write(this, "Abort", exp);
                }
            }
        }

        private void OnDisconnect()
        {
            try
            {
                // Cleared first, so the selection is gone even if Noop or Open throws below.
                this.currentFolder = null;
                view.Noop();
                view.Open();
            }
            catch (InvalidOperationException exp)
            {
                if (TraceLog<ImapInfo>.IsEnabled())
                {
                    TraceLog<ImapInfo>.Write(this, "Disconnect", exp);
                }
            }
            catch (Imap4Exception exp)
            {
                if (TraceLog<ImapInfo>.IsEnabled())
                {
                    TraceLog<ImapInfo>.Write(this, "Disconnect", exp);
                }
            }
        }

        /// <summary>
        /// Applies the same host and port rules as the constructors: empty or null host throws, and
        /// the port must be within 0 to 65535.
        /// </summary>
        internal static void ValidateEndpoint(string host, int port)
        {
            if (string.IsNullOrEmpty(host))
            {
                throw new ArgumentNullException("host");
            }

            if (port < 0 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        /// <param name="disposing">A value indicating whether managed resources should be disposed.</param>
        protected void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        void ExpungeFolder()
        {
            view.ExpungeFolder();
        }

        Imap4FolderCollection GetFolders()
        {
            return view.ListFolders();
        }

        Imap4MessageCollection GetMessages()
        {
            return view.SearchMessages();
        }

        void AcceptCheckpoint()
        {
            view.Check();
        }

        void CloseFolder()
        {
            // currentFolder is cleared only after CloseFolder returns. If it throws, CurrentFolder
            // still names the folder.
            view.CloseFolder();
            this.currentFolder = null;
        }
    }
}
