/*
 * First, last, next and previous page, valued 0 to 3.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfNamedActionType
	{
		FirstPage = 0,
		LastPage = 1,
		NextPage = 2,
		PreviousPage = 3
	}
}
