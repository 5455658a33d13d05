/// <summary>
/// Writes AUTH, followed by a space and the argument when one is given, to the session buffer and
/// commits it.
/// </summary>
internal class AuthCommand : Pop3SimpleCommand {
    public AuthCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("AUTH");
        if (!string.IsNullOrEmpty(argument)) {
            session.Buffer().Append(' ').Append(argument);
        }
        session.Buffer().Commit();
        return "AUTH";
    }
}
