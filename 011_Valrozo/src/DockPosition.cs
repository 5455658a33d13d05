/// <summary>
/// Three values by position, 0 to 2; Position0 is the default.
/// </summary>
internal enum DockPosition
{
	Position0,
	Position1,
	Position2
}
