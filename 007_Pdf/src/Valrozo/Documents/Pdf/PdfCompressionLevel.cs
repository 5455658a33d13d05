/*
 * Named levels are 0, 1, 3, 5, 7 and 9; values between are unnamed.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfCompressionLevel
	{
		AboveNormal = 7,
		BelowNormal = 3,
		Best = 9,
		BestSpeed = 1,
		None = 0,
		Normal = 5
	}
}
