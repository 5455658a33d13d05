using System.Drawing.Imaging;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// A metafile image.
	/// </summary>
	public sealed class PdfMetafile : PdfImage
	{
		public PdfMetafile(Metafile metafile)
			: base(new MetafileLayout(metafile))
		{
		}
	}
}
