/// <summary>
/// Size and flags, an owner, primary and fallback font references, a context, and five native
/// pointer fields each followed by an unsigned count or size.
/// </summary>
internal struct SystemPrivateData
{
	public uint Size;
	public uint Flags;
	public nint Owner;
	public FontReference Font;
	public nint Buffer;
	public uint BufferSize;
	public nint Names;
	public uint NameCount;
	public nint Widths;
	public uint WidthCount;
	public nint Kerning;
	public uint KerningCount;
	public nint Glyphs;
	public uint GlyphCount;
	public uint Reserved;
	public FontReference FallbackFont;
	public nint Context;
}
