/*
 * Builds the tagged AUTHENTICATE line for an IMAP session from the mechanism name stored through
 * Load, and returns the new tag so its replies can be matched.
 */
using System;

internal class AuthenticateCommand : ImapCommand
{
    private string mechanismName;

    internal AuthenticateCommand()
    {
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');
        session.Buffer().a("AUTHENTICATE");
        session.Buffer().a((byte)' ');
        session.Buffer().a(this.MechanismName());

        // Arguments follow a separating space only when non-empty, so a null or empty value gives
        // just "tag AUTHENTICATE mechanism".
        if (!string.IsNullOrEmpty(arguments))
        {
            session.Buffer().a((byte)' ');
            session.Buffer().a(arguments);
        }

        session.Buffer().d();

        return tag;
    }

    public string MechanismName()
    {
        return this.mechanismName;
    }

    public void Load(string value)
    {
        this.mechanismName = value;
    }
}
