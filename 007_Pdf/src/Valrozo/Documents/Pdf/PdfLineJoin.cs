/*
 * Miter 0, Round 1, Bevel 2; ReadMode uses the same values.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfLineJoin
	{
		Miter = 0,
		Round = 1,
		Bevel = 2
	}
}
