/*
 * Takes the session's next tag, passes it, a space and CLOSE to the session buffer, then returns
 * the tag.
 */
using System;

internal class CloseCommand : ImapCommand
{
    public CloseCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a(' ');
        session.Buffer().a("CLOSE");

        session.Buffer().d();

        return tag;
    }
}
