/*
 * Abstract base for list markers that requires brush, font and pen properties. PdfBulletHeading
 * and PdfNumberedHeading implement them by caching the wrapper and forwarding its impl.
 */
namespace Valrozo.Documents.Pdf
{
  #region MemberDoc

#endregion
  public abstract class PdfHeading
  {
    #region MemberDoc

    #endregion
    public abstract Valrozo.Documents.Pdf.PdfBrush Brush
    {
      get;
      set;
    }

    #region MemberDoc

    #endregion
    public abstract Valrozo.Documents.Pdf.PdfFont Font
    {
      get;
      set;
    }

    #region MemberDoc

    #endregion
    public abstract Valrozo.Documents.Pdf.PdfPen Pen
    {
      get;
      set;
    }
  }
}
