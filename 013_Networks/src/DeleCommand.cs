/// <summary>
/// Writes DELE, plus a space and the argument when it is neither null nor empty, to the session
/// buffer and commits.
/// </summary>
internal class DeleCommand : Pop3SimpleCommand {
    public DeleCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("DELE");
        if (!string.IsNullOrEmpty(argument)) {
            session.Buffer().Append(' ').Append(argument);
        }
        session.Buffer().Commit();
        return "DELE";
    }
}
