/// <summary>
/// None is 0, then Fit, Stretch and Tile as 1 to 3.
/// </summary>
internal enum ScaleMode
{
	None,
	Fit,
	Stretch,
	Tile
}
