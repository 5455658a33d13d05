/// <summary>
/// Width and height as unsigned 16-bit values, 0 to 65535.
/// </summary>
internal struct Dimensions
{
	public ushort Width;
	public ushort Height;
}
