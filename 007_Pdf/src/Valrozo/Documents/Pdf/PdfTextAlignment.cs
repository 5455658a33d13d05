/*
 * Left 0, Center 1, Right 2, Justify 3, as in BorderSide.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfTextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Justify = 3
	}
}
