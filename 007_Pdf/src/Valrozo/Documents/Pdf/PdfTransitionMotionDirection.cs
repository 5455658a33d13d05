/*
 * Inward is 0, the default; Outward is 1.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfTransitionMotionDirection
	{
		Inward = 0,
		Outward = 1
	}
}
