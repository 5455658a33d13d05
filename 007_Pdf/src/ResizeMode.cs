/// <summary>
/// Two members, a and b, valued 0 and 1.
/// </summary>
internal enum ResizeMode
{
	a,
	b
}
