/// <summary>
/// Three modes: Normal 0, the default, Zoom 1, Stretch 2.
/// </summary>
internal enum SizeMode
{
	Normal,
	Zoom,
	Stretch
}
