/*
 * Four formats: Html 0, Pdf 1, Fdf 2, Xfdf 3.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfSubmitDataFormat
	{
		Html = 0,
		Pdf = 1,
		Fdf = 2,
		Xfdf = 3
	}
}
