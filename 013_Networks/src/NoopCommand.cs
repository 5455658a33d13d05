/*
 * Takes the session's next tag, passes it and a space to the session buffer, and returns the tag.
 */
using System;

internal class NoopCommand : ImapCommand
{
    public NoopCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a(' ');
        session.Buffer().a("");

        session.Buffer().d();

        return tag;
    }
}
