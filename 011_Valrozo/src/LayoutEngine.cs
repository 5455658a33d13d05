/// <summary>
/// Stand-in for the range renderer's conditional-format layout (a part of the renderer, which is not rebuilt): it
/// gives a cell's own format, so a range renders with its formats and without the conditional formats applied.
/// </summary>
internal class LayoutEngine
{
	/// <summary>The format a cell of <paramref name="range"/> renders with.</summary>
	internal CellFormat5 a(CellRange range, CellFormat5 format)
	{
		return format;
	}
}
