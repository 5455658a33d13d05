/// <summary>
/// Width and height as signed 32-bit integers.
/// </summary>
internal struct Extent
{
	public int Width;
	public int Height;
}
