/*
 * Writes an IMAP LOGIN line into the session buffer, tag then LOGIN then the caller's argument
 * text verbatim, and returns the tag; nothing is sent here.
 */
using System;

internal class LoginCommand : ImapCommand
{
    internal LoginCommand()
    {

    }

    public override string ResolveKey(ImapSession Stream, string Name)
    {
        string strTag = Stream.PendingCommands().NextTag();

        Stream.Buffer().WriteStringAsAscii(strTag);
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii("LOGIN");
        Stream.Buffer().WriteChar((byte)0x20);
        Stream.Buffer().WriteStringAsAscii(Name);
        Stream.Buffer().WriteLine();

        return strTag;
    }
}
