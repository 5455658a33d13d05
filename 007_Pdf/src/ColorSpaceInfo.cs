/// <summary>
/// Five unsigned 16-bit fields: type, components, bits, range and reserved.
/// </summary>
internal struct ColorSpaceInfo
{
	public ushort Type;
	public ushort Components;
	public ushort BitsPerComponent;
	public ushort Range;
	public ushort Reserved;
}
