/*
 * Builds a tagged IMAP copy request in one of two forms, "UID COPY set destination" or "COPY
 * sequenceNumber destination". Which form is used depends on whether a source set has been stored.
 * The Load overloads and SetDestination fill the fields before ResolveKey runs, and ResolveKey
 * then picks the matching builder.
 */
using System;

internal class CopyCommand : ImapCommand
{
    private int sequenceNumber;
    private string destination;
    private string sourceSet;

    public CopyCommand()
    {
    }

    internal string BuildUidCopy(ImapSession session)
    {
        string arguments = string.Format("{0} {1}", this.SourceSet(), this.Destination());

        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');
        session.Buffer().a("UID");
        session.Buffer().a((byte)' ');
        session.Buffer().a("COPY");
        session.Buffer().a((byte)' ');
        session.Buffer().a(arguments);

        session.Buffer().d();

        return tag;
    }

    internal string Load(ImapSession session)
    {
        string arguments = string.Format("{0} {1}", this.SequenceNumber(), this.Destination());

        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');
        session.Buffer().a("COPY");
        session.Buffer().a((byte)' ');
        session.Buffer().a(arguments);

        session.Buffer().d();

        return tag;
    }

    /// <summary>
    /// Any non-null SourceSet, even an empty one, selects the UID form. For example, SourceSet
    /// "1:3" with Destination "Archive" gives "tag UID COPY 1:3 Archive", while a null SourceSet
    /// with SequenceNumber 4 gives "tag COPY 4 Archive".
    /// </summary>
    public override string ResolveKey(ImapSession session, string arguments)
    {
        if (this.SourceSet() != null)
        {
            return this.BuildUidCopy(session);
        }

        return this.Load(session);
    }

    public int SequenceNumber()
    {
        return this.sequenceNumber;
    }

    public void Load(int value)
    {
        this.sequenceNumber = value;
    }

    public string Destination()
    {
        return this.destination;
    }

    public void SetDestination(string value)
    {
        this.destination = value;
    }

    public string SourceSet()
    {
        return this.sourceSet;
    }

    public void Load(string value)
    {
        this.sourceSet = value;
    }
}
