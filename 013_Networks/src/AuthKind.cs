/// <summary>
/// Sign-in choice of a POP3 session: Auto tries the supported mechanisms, UserPass sends USER and
/// PASS. Implicit values 0 and 1; Auto is default.
/// </summary>
internal enum AuthKind
{
	Auto,
	UserPass
}
