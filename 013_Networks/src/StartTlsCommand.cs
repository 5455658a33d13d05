/*
 * ResolveKey hands the next pending-command tag, a space and STARTTLS to the session buffer's a,
 * calls d, then returns that tag.
 */
using System;

internal class StartTlsCommand : ImapCommand
{
    internal StartTlsCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a(' ');
        session.Buffer().a("STARTTLS");

        session.Buffer().d();

        return tag;
    }
}
