/*
 * Flat 0, Round 1, Square 2; Theme uses the same values.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfLineCap
	{
		Flat = 0,
		Round = 1,
		Square = 2
	}
}
