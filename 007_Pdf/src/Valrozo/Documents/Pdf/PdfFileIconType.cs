/*
 * Four icons: PushPin 0, Tag 1, Graph 2, Paperclip 3.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfFileIconType
	{
		PushPin = 0,
		Tag = 1,
		Graph = 2,
		Paperclip = 3
	}
}
