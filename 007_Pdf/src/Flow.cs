/// <summary>
/// Two members, a and b, valued 0 and 1.
/// </summary>
internal enum Flow
{
	a,
	b
}
