/// <summary>
/// Red, green and blue as unsigned 16-bit values, 0 to 65535.
/// </summary>
internal struct RgbTriple
{
	public ushort Red;
	public ushort Green;
	public ushort Blue;
}
