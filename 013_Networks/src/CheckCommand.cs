/*
 * Takes the session's next tag, passes it, a space and CHECK to the session buffer, then returns
 * the tag.
 */
using System;

internal class CheckCommand : ImapCommand
{
    internal CheckCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a(' ');
        session.Buffer().a("CHECK");

        session.Buffer().d();

        return tag;
    }
}
