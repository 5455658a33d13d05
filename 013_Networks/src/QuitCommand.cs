/// <summary>
/// Writes QUIT to the session buffer, commits it, and returns that keyword.
/// </summary>
internal class QuitCommand : Pop3SimpleCommand {
    public QuitCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("QUIT").Commit();
        return "QUIT";
    }
}
