/// <summary>
/// Writes NOOP to the session buffer, commits it, and returns that keyword.
/// </summary>
internal class NoopCommand2 : Pop3SimpleCommand {
    internal NoopCommand2() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("NOOP").Commit();
        return "NOOP";
    }
}
