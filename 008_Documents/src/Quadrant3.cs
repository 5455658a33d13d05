/// <summary>
/// Four quadrants numbered 0 to 3, with First as the default.
/// </summary>
internal enum Quadrant3
{
	First,
	Second,
	Third,
	Fourth
}
