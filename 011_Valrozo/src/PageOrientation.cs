/// <summary>
/// Three values 0 to 2 by position; Orientation0 is the default.
/// </summary>
internal enum PageOrientation
{
	Orientation0,
	Orientation1,
	Orientation2
}
