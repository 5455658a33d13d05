/*
 * Horizontal is 0, the default; Vertical is 1.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfTransitionDimension
	{
		Horizontal = 0,
		Vertical = 1
	}
}
