/// <summary>
/// Writes REST to the session buffer, commits it, and returns that keyword.
/// </summary>
internal class RestCommand : Pop3SimpleCommand {
    internal RestCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("REST").Commit();
        return "REST";
    }
}
