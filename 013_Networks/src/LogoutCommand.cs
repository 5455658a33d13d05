/*
 * Takes the session's next tag, passes it, a space and LOGOUT to the session buffer, and returns
 * the tag for matching replies.
 */
using System;

internal class LogoutCommand : ImapCommand
{
    internal LogoutCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');
        session.Buffer().a("LOGOUT");

        session.Buffer().d();

        return tag;
    }
}
