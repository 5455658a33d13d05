/// <summary>
/// A span given by start and length, with a colour value attached.
/// </summary>
internal struct BlockPosition
{
	public int Start;
	public int Length;
	public ColorValue Color;
}
