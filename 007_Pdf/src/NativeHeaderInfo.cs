/// <summary>
/// Bundles a size, version and flags, image width, height, depth and offsets, a page and position,
/// colour counts, four uz values, stride, planes, bit count and four native-sized integer fields.
/// </summary>
internal struct NativeHeaderInfo
{
	public uint Size;
	public p6 Header;
	public byte Version;
	public wm Name;
	public uint Flags;
	public uint Options;
	public int Width;
	public int Height;
	public int Depth;
	public uint Format;
	public int OffsetX;
	public int OffsetY;
	public uint Reserved1;
	public uint Reserved2;
	public uint Reserved3;
	public pv Page;
	public int Left;
	public int Top;
	public uint ColorCount;
	public uint ImportantColors;
	public uz Source;
	public uz Target;
	public uz Mask;
	public uz Palette;
	public uint Checksum;
	public int Stride;
	public int Planes;
	public int BitCount;
	public nint Data;
	public nint Bits;
	public nint Context;
	public nint Handle;
}
