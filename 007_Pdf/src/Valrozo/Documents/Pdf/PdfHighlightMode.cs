/*
 * Highlight modes 0 to 3, matching Priority member for member.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfHighlightMode
	{
		None = 0,
		Invert = 1,
		Outline = 2,
		Push = 3
	}
}
