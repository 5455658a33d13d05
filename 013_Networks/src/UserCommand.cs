/// <summary>
/// Writes USER, a space and the argument to the session buffer, then commits.
/// </summary>
internal class UserCommand : Pop3SimpleCommand {
    public UserCommand() {
    }
    public override string ResolveKey(Pop3Session session, string argument) {
        session.Buffer().Append("USER").Append(' ').Append(argument).Commit();
        return "USER";
    }
}
