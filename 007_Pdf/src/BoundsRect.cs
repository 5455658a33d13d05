/// <summary>
/// Eight unsigned 16-bit fields: four edges, width, height, flags and reserved.
/// </summary>
internal struct BoundsRect
{
	public ushort Left;
	public ushort Top;
	public ushort Right;
	public ushort Bottom;
	public ushort Width;
	public ushort Height;
	public ushort Flags;
	public ushort Reserved;
}
