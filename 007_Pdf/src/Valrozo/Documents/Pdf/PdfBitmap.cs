/*
 * Builds a PdfImage from a bitmap wrapped in a BitmapLayout. The stream constructor copies the
 * stream to memory before loading it, and the path constructor first resolves the path to an
 * existing file.
 */
namespace Valrozo.Documents.Pdf
{
  using System.Drawing;
  using System.IO;

  #region MemberDoc

  #endregion
  public sealed class PdfBitmap : PdfImage
  {
    #region MemberDoc

    #endregion
    public PdfBitmap(Image image)
      : base(new BitmapLayout(image))
    {
    }

    #region MemberDoc

    #endregion
    public PdfBitmap(Stream stream)
      : this(Image.FromStream(PdfImageObject.CopyToMemory(stream)))
    {
    }

    #region MemberDoc

    #endregion
    public PdfBitmap(string path)
      : this((Image)(new Bitmap(PdfHelpers.ResolveExistingFile(path))))
    {
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Runs only if Dispose was not called, since Dispose suppresses finalization.
    /// </summary>
    ~PdfBitmap()
    {
      this.ReleaseImpl(false);
    }
  }
}
