/*
 * Tiling brush over a TilingBrushImpl sized by either a rectangle or a size. Graphics wraps the
 * impl's graphics object once and returns that same wrapper afterward, so drawing through it
 * targets this brush's impl.
 */
namespace Valrozo.Documents.Pdf
{
  using System.Drawing;
  #region MemberDoc

  #endregion
  public sealed class PdfTilingBrush : PdfBrush
  {
    private TilingBrushImpl impl;
    private PdfGraphics graphics;
    internal PdfTilingBrush(TilingBrushImpl impl)
    {
      this.impl=impl;
    }

    public PdfTilingBrush(System.Drawing.RectangleF rectangle)
    {
      this.impl=new TilingBrushImpl(rectangle);
    }

    public PdfTilingBrush(System.Drawing.SizeF size)
    {
      this.impl=new TilingBrushImpl(size);
    }

    #region MemberDoc

    #endregion
    public Valrozo.Documents.Pdf.PdfGraphics Graphics
    {
      get
      {
        if(this.graphics == null)
        {
          this.graphics=new PdfGraphics(this.impl.GetGraphics());
        }
        return this.graphics;
      }
    }

    #region MemberDoc

    #endregion
    public System.Drawing.RectangleF Rectangle
    {
      get
      {
        return this.impl.GetRectangle();
      }
    }

    #region MemberDoc

    #endregion
    public System.Drawing.SizeF Size
    {
      get
      {
        return this.impl.GetSize();
      }
    }

    #region MemberDoc

    #endregion
    public override PdfBrush Clone()
    {
      // The clone wraps a cloned impl and creates its own Graphics wrapper on first access.
      return new global::Valrozo.Documents.Pdf.PdfTilingBrush((TilingBrushImpl)this.impl.Clone());
    }
    internal override Brush2 GetImpl()
    {
      return this.impl;
    }
  }
}
