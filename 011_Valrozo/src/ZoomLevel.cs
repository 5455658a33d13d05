/// <summary>
/// Levels 1 to 3; the default zero names no level.
/// </summary>
internal enum ZoomLevel
{
	Level1 = 1,
	Level2,
	Level3
}
