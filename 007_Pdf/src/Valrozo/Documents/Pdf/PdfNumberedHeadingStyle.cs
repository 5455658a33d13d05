/*
 * Default is 0, then Arab, Latin and Roman numbering styles 1 to 5.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfNumberedHeadingStyle
	{
		Default = 0,
		Arab = 1,
		LatinLower = 2,
		RomanLower = 3,
		LatinUpper = 4,
		RomanUpper = 5
	}
}
