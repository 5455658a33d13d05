/*
 * Seven icons, Note 0 through Paragraph 6.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfPopupIconType
	{
		Note = 0,
		Comment = 1,
		Help = 2,
		Insert = 3,
		Key = 4,
		NewParagraph = 5,
		Paragraph = 6
	}
}
