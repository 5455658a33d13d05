/*
 * Builds IMAP command lines for listing and managing mailboxes. Each ResolveKey takes the next tag
 * from the session's pending commands, writes tag, verb and arguments into the session buffer as
 * given, and returns the tag; nothing is sent at that point. ListFoldersCommand and StatusCommand
 * also send their line through AsyncCommandHelper.ExecuteCommand and parse the untagged replies
 * into Imap4Folder objects. They throw Imap4Exception on a Status reply whose Result is 0 or 2.
 * For the other commands, sending and reading the tagged reply is left to the caller, who matches
 * it by the returned tag.
 */
using System;
using Valrozo.Networks.Imap4;

// 列出文件夹
internal class ListFoldersCommand : ImapCommand
{
    /// <summary>
    /// Backing field of MailboxReference, which SendListCommand uses as the LIST pattern.
    /// </summary>
    private string mMailboxName;

    internal ListFoldersCommand( )
    {
    }

    /// <summary>
    /// Builds one folder per untagged LIST line. Any Status reply whose Result is 0 or 2 throws; other
    /// status results are ignored and the folders collected so far are returned.
    /// </summary>
    private Imap4FolderCollection ParseResponse(Job[ ] responses, string request)
    {
        Imap4FolderCollection infCollection = new Imap4FolderCollection();
        Imap4Folder inFolder;
        AuthStatus enuResult;
        string strFlag;

        for (int i = 0; i < responses.Length; i++)
        {
            enuResult = responses[i].GetState();

            if (enuResult == AuthStatus.Data)
            {
                TokenReader2 tokToken = new TokenReader2(responses[i].Data);
                // Skips the first token. The second must be LIST, ignoring case, or the whole line
                // is passed over.
                tokToken.MoveNext();

                if (tokToken.MoveNext() && string.Compare(tokToken.Current as String, "LIST", true) == 0)
                {
                    inFolder = new Imap4Folder("");
                    strFlag = "";

                    // Flags match ignoring case. The children and inferiors flags are skipped,
                    // \Marked and \Unmarked set Marked, \Noselect clears Selectable, and any other
                    // token passes through unchanged.
                    while (tokToken.MoveNext())
                    {
                        strFlag = tokToken.Current as String;

                        if (string.Compare(strFlag, "\\Noinferiors", true) == 0 ||
                            string.Compare(strFlag, "\\HasNoChildren", true) == 0 ||
                            string.Compare(strFlag, "\\HasChildren", true) == 0)
                        {
                            continue;
                        }

                        if (string.Compare(strFlag, "\\Marked", true) == 0)
                        {
                            inFolder.Marked = true;
                            continue;
                        }

                        if (string.Compare(strFlag, "\\Unmarked", true) == 0)
                        {
                            inFolder.Marked = false;
                            continue;
                        }

                        if (string.Compare(strFlag, "\\Noselect", true) == 0)
                        {
                            inFolder.Selectable = false;
                        }
                    }

                    // strFlag now holds the last token on the line, which is taken as the folder
                    // name. If the remaining tokens end with \Noselect then Archive, the folder is
                    // unselectable and named Archive. With no tokens after LIST the name stays
                    // empty, and a non-string last token gives null.
                    inFolder.Folder = strFlag;
                    infCollection.Add(inFolder);
                }
            }
            else if (enuResult == AuthStatus.Status && (responses[i].Result == 2 || responses[i].Result == 0))
            {
                throw new Imap4Exception((ImapErrorCode)responses[i].Result, responses[i].Data);
            }
        }

        return infCollection;
    }

    /// <summary>
    /// <para>发送列出目录请求</para>
    /// </summary>
    /// <param name="Stream">IMAP会话</param>
    /// <param name="strMailboxName">命令参数</param>
    /// <returns>标签</returns>
    public override string ResolveKey(ImapSession Stream, string strMailboxName)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii("LIST");
        Stream.Buffer().WriteChar((byte)0x20);
        // The argument goes out exactly as passed, so any quoting of names must already be in
        // strMailboxName.
        Stream.Buffer().WriteStringAsAscii(strMailboxName);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    public string MailboxReference
    {
        get { return mMailboxName; }
        set { mMailboxName = value; }
    }

    public Job[ ] SendListCommand(ImapSession Stream, string strMailboxName, out Imap4FolderCollection Folders)
    {
        // The reference argument is always the empty quoted string and MailboxReference is the
        // pattern. With MailboxReference "*", the line written is: tag LIST "" *.
        string strRequest = ResolveKey(Stream, string.Format("\"\" {0}", MailboxReference));
        Job[] infRequest = AsyncCommandHelper.ExecuteCommand(Stream, strRequest);

        Folders = ParseResponse(infRequest, strRequest);

        return infRequest;
    }

    /// <summary>
    /// Unlike SendListCommand, MailboxName is sent as the whole argument, so it must carry both the
    /// reference and the pattern. Only the parsed folders are returned.
    /// </summary>
    public Imap4FolderCollection LoadResolved(ImapSession Stream, string MailboxName)
    {
        string strRequest = ResolveKey(Stream, MailboxName);

        return ParseResponse(AsyncCommandHelper.ExecuteCommand(Stream, strRequest), strRequest);
    }
}

internal class StatusCommand : ImapCommand
{
    /// <summary>
    /// Backing field of MailboxReference, the mailbox that SendStatusCommand queries and uses to
    /// name the result.
    /// </summary>
    private string mMailboxName;

    internal StatusCommand( )
    {
    }

    #region Private Method

    /// <summary>
    /// Creates a new folder for each data line, so with several data lines the last one wins, and
    /// with none the result is null.
    /// </summary>
    private Imap4Folder ParseResponse(Job[ ] responses, string request, string Name)
    {
        Imap4Folder infFolder = null;
        AuthStatus enuResult;

        for (int i = 0; i < responses.Length; i++)
        {
            enuResult = responses[i].GetState();

            if (enuResult == AuthStatus.Data)
            {
                int iValue;
                uint uiValue;
                string strKey;

                TokenReader2 tokToken = new TokenReader2(responses[i].Data);
                // Skips three tokens, which in a STATUS reply are the untagged marker, the word
                // STATUS and the mailbox name. The item pairs follow.
                tokToken.MoveNext();
                tokToken.MoveNext();
                tokToken.MoveNext();

                infFolder = new Imap4Folder(Name);

                while (tokToken.MoveNext())
                {
                    strKey = tokToken.Current as String;

                    // Keywords match ignoring case, and MESSAGES fills Exists. A value that fails
                    // to parse is consumed and its property is left unset.
                    if (string.Compare(strKey, "MESSAGES", true) == 0)
                    {
                        if (tokToken.MoveNext() && int.TryParse(tokToken.Current as string, out iValue))
                        {
                            infFolder.Exists = iValue;
                        }
                    }
                    else if (string.Compare(strKey, "RECENT", true) == 0)
                    {
                        if (tokToken.MoveNext() && int.TryParse(tokToken.Current as string, out iValue))
                        {
                            infFolder.Recent = iValue;
                        }
                    }
                    else if (string.Compare(strKey, "UIDNEXT", true) == 0)
                    {
                        if (tokToken.MoveNext() && uint.TryParse(tokToken.Current as string, out uiValue))
                        {
                            infFolder.UIDNext = uiValue;
                        }
                    }
                    else if (string.Compare(strKey, "UIDVALIDITY", true) == 0)
                    {
                        if (tokToken.MoveNext() && uint.TryParse(tokToken.Current as string, out uiValue))
                        {
                            infFolder.UIDValidity = uiValue;
                        }
                    }
                    else if (string.Compare(strKey, "UNSEEN", true) == 0)
                    {
                        if (tokToken.MoveNext() && int.TryParse(tokToken.Current as string, out iValue))
                        {
                            infFolder.Unseen = iValue;
                        }
                    }
                }
            }
            else if (enuResult == AuthStatus.Status && (responses[i].Result == 2 || responses[i].Result == 0))
            {
                // Only Result 0 or 2 throws. Other Status results do not stop the loop.
                throw new Imap4Exception((ImapErrorCode)responses[i].Result, responses[i].Data);
            }
        }

        return infFolder;
    }

    #endregion

    #region Method

    public override string ResolveKey(ImapSession Stream, string Mailbox)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii("STATUS");
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii(Mailbox);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    public Job[ ] SendStatusCommand(ImapSession Stream, string Mailbox, out Imap4Folder Folders)
    {
        // Requests four items after MailboxReference. With INBOX, the line is: tag STATUS INBOX
        // (UIDNEXT MESSAGES RECENT UNSEEN). UIDVALIDITY is not requested, so it is filled only if
        // the reply carries it anyway.
        string strRequest = ResolveKey(Stream, string.Format("{0} {1}", MailboxReference, "(UIDNEXT MESSAGES RECENT UNSEEN)"));
        Job[] infRequest = AsyncCommandHelper.ExecuteCommand(Stream, strRequest);

        Folders = ParseResponse(infRequest, strRequest, MailboxReference);

        return infRequest;
    }

    #endregion

    #region Property

    public string MailboxReference
    {
        get { return mMailboxName; }
        set { mMailboxName = value; }
    }

    #endregion
}

internal class ExpungeCommand : ImapCommand
{
    public ExpungeCommand( )
    {
    }

    #region Method

    /// <summary>
    /// EXPUNGE acts on the currently selected mailbox, so the line carries only the tag and the
    /// verb.
    /// </summary>
    public override string ResolveKey(ImapSession Stream, string strMailboxName)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii("EXPUNGE");
        Stream.Buffer().WriteLine();

        return strTag;
    }

    #endregion
}

internal class RenameCommand : ImapCommand
{
    /// <summary>
    /// Old and new names for RENAME, written verbatim. Both must be set before ResolveKey.
    /// </summary>
    private string mOldMailbox;
    private string mNewMailbox;

    internal RenameCommand( )
    {
    }

    #region Property

    public string SourceName
    {
        get { return mOldMailbox; }
        set { mOldMailbox = value; }
    }

    public string TargetName
    {
        get { return mNewMailbox; }
        set { mNewMailbox = value; }
    }

    #endregion

    #region Method

    public override string ResolveKey(ImapSession Stream, string Name)
    {
        // The argument is SourceName and TargetName joined by one space: Old and New give "tag
        // RENAME Old New". Names containing spaces must already be quoted.
        string strRequest = string.Format("{0} {1}", SourceName, TargetName);
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii("RENAME");
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii(strRequest);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    #endregion
}

internal class UnsubscribeCommand : ImapCommand
{
    internal UnsubscribeCommand( )
    {
    }

    #region Method

    public override string ResolveKey(ImapSession Stream, string Mailbox)
    {
        // Mailbox is written verbatim after UNSUBSCRIBE, and the caller reads the tagged reply
        // using the returned tag.
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii("UNSUBSCRIBE");
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii(Mailbox);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    #endregion
}

internal class SubscribeCommand : ImapCommand
{
    public SubscribeCommand( )
    {
    }

    #region Method

    public override string ResolveKey(ImapSession Stream, string Mailbox)
    {
        // Each call consumes a fresh tag, so the returned value is the only way to match the
        // server's tagged reply to this line.
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii("SUBSCRIBE");
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii(Mailbox);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    #endregion
}

internal class DeleteCommand : ImapCommand
{
    public DeleteCommand( )
    {
    }

    /// <summary>
    /// Writes tag, DELETE and the mailbox name exactly as given; the name is not checked here.
    /// </summary>
    public override string ResolveKey(ImapSession Stream, string Mailbox)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii("DELETE");
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii(Mailbox);
        Stream.Buffer().WriteLine();

        return strTag;
    }
}

internal class CreateCommand : ImapCommand
{
    internal CreateCommand( )
    {
    }

    #region Method

    /// <summary>
    /// Same form as DELETE, with CREATE as the verb and the name sent exactly as passed.
    /// </summary>
    public override string ResolveKey(ImapSession Stream, string Mailbox)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii("CREATE");
        Stream.Buffer().WriteChar(' ');
        Stream.Buffer().WriteStringAsAscii(Mailbox);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    #endregion
}
