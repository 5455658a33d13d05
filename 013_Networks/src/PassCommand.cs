/// <summary>
/// Writes PASS, a space and the argument to the session buffer, then commits.
/// </summary>
internal class PassCommand : Pop3SimpleCommand {
    internal PassCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("PASS").Append(' ').Append(argument).Commit();
        return "PASS";
    }
}
