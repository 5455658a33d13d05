/*
 * Check 0 to Star 5, the same names and values as ValueKind.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfCheckBoxStyle
	{
		Check = 0,
		Circle = 1,
		Cross = 2,
		Diamond = 3,
		Square = 4,
		Star = 5
	}
}
