/// <summary>
/// Flat 0, Round 1, Square 2, the same values as PdfLineCap.
/// </summary>
internal enum Theme
{
	Flat,
	Round,
	Square
}
