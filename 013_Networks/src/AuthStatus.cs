/// <summary>
/// Kind of an IMAP reply line: Data for untagged "*" lines, Status for the tagged completion line,
/// d for a "+" continuation request. Implicit values 0 to 2; Data is the default.
/// </summary>
internal enum AuthStatus
{
	Data,
	Status,
	d
}
