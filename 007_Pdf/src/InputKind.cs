/// <summary>
/// Six members, a to f, valued 0 to 5.
/// </summary>
internal enum InputKind
{
	a,
	b,
	c,
	d,
	e,
	f
}
