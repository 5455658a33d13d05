/*
 * Portrait is 0, the default; Landscape is 1.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfPageOrientation
	{
		Portrait = 0,
		Landscape = 1
	}
}
