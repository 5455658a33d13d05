/// <summary>
/// Miter 0, Round 1, Bevel 2, the same values as PdfLineJoin.
/// </summary>
internal enum ReadMode
{
	Miter,
	Round,
	Bevel
}
