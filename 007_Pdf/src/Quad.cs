/// <summary>
/// A rectangle given by its four edges as signed 32-bit integers.
/// </summary>
internal struct Quad
{
	public int Left;
	public int Top;
	public int Right;
	public int Bottom;
}
