/*
 * Builds and runs the IMAP SELECT command and turns its untagged replies into an Imap4Folder with
 * message counts and UID values. SendSelectCommand writes the line through ResolveKey, flushes and
 * reads through AsyncCommandHelper.ExecuteCommand, then parses the responses. A failing status
 * reply becomes an Imap4Exception. ExamineCommand reuses all of this and changes only the verb,
 * because SendSelectCommand calls ResolveKey virtually.
 */
using System;
using System.IO;
using Valrozo.Networks.Imap4;

/// <summary>
/// <para>此方法选择指定名称的邮箱。请求成功之后，
/// 其中的信息会从服务器返回。</para>
/// </summary>
internal class SelectCommand
    : ImapCommand
{
    /// <summary>
    /// Backing field of MailboxReference, the folder name that SendSelectCommand sends and uses to
    /// label the result.
    /// </summary>
    private string mFolder;

    internal SelectCommand( )
    {
    }

    #region Private Method

    /// <summary>
    /// Scans the responses in order. Data lines fill the folder, and the first Status reply whose
    /// Result is not 1 throws and discards what was parsed. If there are no data lines, a folder
    /// carrying only Name is still returned.
    /// </summary>
    private Imap4Folder ParseResponse(Job[ ] responses, string request, string Name)
    {
        Imap4Folder infFolder = new Imap4Folder(Name);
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
                // Skips the first token of the line before reading keys.
                tokToken.MoveNext();

                // With Result 1, a second token is skipped and the rest is read as keyword/value
                // pairs. Keywords match case-sensitively here, and a value that fails to parse is
                // still consumed.
                if (responses[i].Result == 1)
                {
                    tokToken.MoveNext();

                    while (tokToken.MoveNext())
                    {
                        strKey = tokToken.Current as String;

                        if (strKey == null)
                        {
                            continue;
                        }

                        switch (strKey)
                        {
                            case "UNSEEN":
                                if (tokToken.MoveNext() && int.TryParse(tokToken.Current as string, out iValue))
                                {
                                    infFolder.Unseen = iValue;
                                }
                                break;

                            case "UIDNEXT":
                                if (tokToken.MoveNext() && uint.TryParse(tokToken.Current as string, out uiValue))
                                {
                                    infFolder.UIDNext = uiValue;
                                }
                                break;

                            case "UIDVALIDITY":
                                if (tokToken.MoveNext() && uint.TryParse(tokToken.Current as string, out uiValue))
                                {
                                    infFolder.UIDValidity = uiValue;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Here the number comes before its keyword. For tokens "*", "23", "EXISTS",
                    // the first is skipped, "23" is remembered, and then EXISTS parses it into
                    // Exists = 23. A non-string token makes the remembered value null, which never
                    // parses.
                    string strPrevious = "";

                    while (tokToken.MoveNext())
                    {
                        strKey = tokToken.Current as String;

                        switch (strKey)
                        {
                            case "RECENT":
                                if (int.TryParse(strPrevious, out iValue))
                                {
                                    infFolder.Recent = iValue;
                                }
                                break;

                            case "EXISTS":
                                if (int.TryParse(strPrevious, out iValue))
                                {
                                    infFolder.Exists = iValue;
                                }
                                break;
                        }

                        strPrevious = strKey;
                    }
                }
            }
            else if (enuResult == AuthStatus.Status && responses[i].Result != 1)
            {
                // Result is cast straight to ImapErrorCode, and the server text goes into the
                // exception.
                throw new Imap4Exception((ImapErrorCode)responses[i].Result, responses[i].Data);
            }
        }

        return infFolder;
    }

    #endregion

    #region Method

    public override string ResolveKey(ImapSession Stream, string Folder)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii("SELECT");
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii(Folder);
        Stream.Buffer().WriteLine();

        return strTag;
    }

    /// <summary>
    /// The line is built from MailboxReference, which must be set beforehand, and the same name
    /// labels the returned folder; the raw responses are returned as well.
    /// </summary>
    public Job[ ] SendSelectCommand(ImapSession Stream, string Folder, out  Imap4Folder folder)
    {
        string strRequest = ResolveKey(Stream, MailboxReference);
        Job[] infRequest = AsyncCommandHelper.ExecuteCommand(Stream, strRequest);

        folder = ParseResponse(infRequest, strRequest, MailboxReference);

        return infRequest;
    }

    #endregion

    #region Property Definition

    public string MailboxReference
    {
        get { return mFolder; }
        set { mFolder = value; }
    }

    #endregion
}

/// <summary>
/// <para>此方法要求选定一个对只读比较安全的邮箱。</para>
/// </summary>
internal class ExamineCommand
    : SelectCommand
{
    public ExamineCommand( )
    {
    }

    /// <summary>
    /// Only the verb differs from SelectCommand. Because SendSelectCommand calls ResolveKey
    /// virtually, it sends EXAMINE for this type and parses the reply the same way.
    /// </summary>
    public override string ResolveKey(ImapSession Stream, string Name)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii("EXAMINE");
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii(Name);
        Stream.Buffer().WriteLine();

        return strTag;
    }
}
