/// <summary>
/// Five members: a is 0, then North, South, West, East as 1 to 4.
/// </summary>
internal enum ImageFormat
{
	a,
	North,
	South,
	West,
	East
}
