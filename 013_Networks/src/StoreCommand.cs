/*
 * Builds a tagged STORE line from the caller's arguments, adding the UID prefix whenever a flags
 * string has been stored through Load(string).
 */
using System;

internal class StoreCommand : ImapCommand
{
    private string flags;
    private int flagMode;

    public StoreCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');

        // Any non-null Flags value, even an empty string, gives "tag UID STORE arguments"; with
        // null the line is "tag STORE arguments".
        if (this.Flags() != null)
        {
            session.Buffer().a("UID");
            session.Buffer().a((byte)' ');
        }

        session.Buffer().a("STORE");
        session.Buffer().a((byte)' ');
        session.Buffer().a(arguments);

        session.Buffer().d();

        return tag;
    }

    public string Flags()
    {
        return this.flags;
    }

    public void Load(string value)
    {
        this.flags = value;
    }

    public int FlagMode()
    {
        return this.flagMode;
    }

    public void Load(int value)
    {
        this.flagMode = value;
    }
}
