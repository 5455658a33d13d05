/// <summary>
/// Font-wide measures: italic angle as a float, ascent, descent, widths, line gap, heights and
/// bounding box.
/// </summary>
internal struct GlyphMetrics
{
	public float ItalicAngle;
	public short Ascent;
	public ushort AverageWidth;
	public short Descent;
	public ushort MaxWidth;
	public short LineGap;
	public short XHeight;
	public short CapHeight;
	public short MinX;
	public short MinY;
	public short MaxX;
	public short MaxY;
}
