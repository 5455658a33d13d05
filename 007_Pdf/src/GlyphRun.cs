/// <summary>
/// A page, an unsigned count and an array of uz values called Glyphs.
/// </summary>
internal struct GlyphRun
{
	public pv Page;
	public uint Count;
	public uz[] Glyphs;
}
