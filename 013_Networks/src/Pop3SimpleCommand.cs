/// <summary>
/// Base for commands whose reply is returned unparsed as an EntryList; Execute writes any raw
/// command line, commits it, then reads the reply.
/// </summary>
internal abstract class Pop3SimpleCommand : ProviderLoader {
    public Pop3SimpleCommand() {
    }
    public override EntryList Fetch(Pop3Session session, string argument) {
        return CommandResponseFactory.Create(session, argument);
    }
    public EntryList Execute(Pop3Session session, string command) {
        session.Buffer().Append(command).Commit();
        return CommandResponseFactory.Create(session, command);
    }
}
