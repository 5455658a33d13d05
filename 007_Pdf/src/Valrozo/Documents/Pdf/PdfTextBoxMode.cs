/*
 * SingleLine 0, the default, MultiLine 1, Password 2.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfTextBoxMode
	{
		SingleLine = 0,
		MultiLine = 1,
		Password = 2
	}
}
