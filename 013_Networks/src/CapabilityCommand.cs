/*
 * Takes the session's next tag, passes "tag CAPABILITY" to the session buffer piece by piece, and
 * returns the tag for matching replies.
 */
using System;

internal class CapabilityCommand : ImapCommand
{
    internal CapabilityCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');
        session.Buffer().a("CAPABILITY");

        session.Buffer().d();

        return tag;
    }
}
