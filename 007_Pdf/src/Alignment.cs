/// <summary>
/// Two alignments: Near is 0, the default, and Far 1.
/// </summary>
internal enum Alignment
{
	Near,
	Far
}
