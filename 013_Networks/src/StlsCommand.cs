/// <summary>
/// Writes STLS to the session buffer, commits it, and returns that keyword.
/// </summary>
internal class StlsCommand : Pop3SimpleCommand {
    public StlsCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("STLS").Commit();
        return "STLS";
    }
}
