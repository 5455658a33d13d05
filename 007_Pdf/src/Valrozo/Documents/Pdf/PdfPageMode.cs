/*
 * Six page modes, UseNone 0 through UseAttachments 5.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfPageMode
	{
		UseNone = 0,
		UseOutlines = 1,
		UseThumbs = 2,
		FullScreen = 3,
		UseOC = 4,
		UseAttachments = 5
	}
}
