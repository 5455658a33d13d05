/*
 * Public border styles, Solid 0 to Underline 4, as in ButtonKind.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfBorderStyle
	{
		Solid = 0,
		Dashed = 1,
		Beveled = 2,
		Inset = 3,
		Underline = 4
	}
}
