using System.Collections.Generic;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// Represents collection of PDF paragraphs (usually attached to some PDF element).
	/// </summary>
	public class PdfParagraphCollection : System.Collections.Generic.List<PdfParagraph> { }
}
