/*
 * Computes the pixel layout for drawing a barcode from its style. Margins, border, labels, text
 * and bar measurements are given in the style's graphics unit and converted to pixels at the
 * style's DPI, with the X and Y resolutions swapped when the barcode is rotated 90 or 270 degrees.
 * The constructor fixes the nested origins in order: outer margin, then border offset, then
 * content start, then the content origin below the top label, and after that the bar height.
 * Callers store scales, original size, text leading and bounds through setters, and the
 * total-height and image-rectangle calculations read them back and cache their first result. A 1×1
 * bitmap and its Graphics are created at construction and released by Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace Valrozo.Barcodes
{
  internal class BarcodeRenderer2 : IDisposable
  {
    /// <summary>
    /// Graphics over a 1×1 bitmap set to the style's resolution; both are created in the
    /// constructor and owned by this instance until Dispose.
    /// </summary>
    private Graphics gr;
    private Bitmap bm;
    /// <summary>
    /// Content origin: the content start moved down past the visible top label's font height and
    /// spacing; GetBarStartPoint is derived from it.
    /// </summary>
    private Point pt1;
    private Point pt2;

    private int dimW;
    private int dimH;
    /// <summary>
    /// barH1 is the bar height in use; barH2 keeps the value computed at construction, and both
    /// start equal.
    /// </summary>
    private int barH1;
    private int barH2;
    /// <summary>
    /// cf_w and cf_h are scales and cf_ww and cf_wh an unscaled pixel size, all set by callers; the
    /// ratio methods and the Flow image size read them.
    /// </summary>
    private float cf_w;
    private float cf_h;
    private float cf_ww;
    private float cf_wh;

    private Rectangle rc;
    private Rectangle rc2;
    /// <summary>
    /// Margin origin, the left and top margins in pixels; pts adds border margin and thickness when
    /// the border is visible, and ptb starts as a copy of pts.
    /// </summary>
    private Point pt = new Point(0, 0);
    private Point pts;
    private Point ptb;
    private BarcodeStyle sty;
    private BarcodeObject bc;
    private int textLeading;
    /// <summary>
    /// -1 marks GetTotalHeight's cache as not yet computed.
    /// </summary>
    private int fullHeight = -1;
    /// <summary>
    /// Stays empty until GetImageRectangle caches a result with a non-zero size.
    /// </summary>
    private Rectangle rcImage = default(Rectangle);

    internal static Rectangle ToRoundedRectangle(RectangleF rcf)
    {
      return ToRectangle(rcf, true);
    }

    public static Point ToRoundedPoint(PointF ptf)
    {
      return ToPoint(ptf, true);
    }

    private static Point ToPoint(PointF ptf, bool round)
    {
      if (round)
      {
        // Adds 0.5 then truncates, so 2.5 becomes 3; truncation goes toward zero, so -0.7 becomes
        // 0 rather than -1.
        return new Point((int)(ptf.X + .5), (int)(ptf.Y + .5));
      }
      return new Point((int)ptf.X, (int)ptf.Y);
    }

    internal static Rectangle ToRectangle(RectangleF rcf, bool round)
    {
      if (round)
      {
        return new Rectangle((int)(rcf.X + .5), (int)(rcf.Y + .5), (int)(rcf.Width + .5), (int)(rcf.Height + .5));
      }
      return new Rectangle((int)rcf.X, (int)rcf.Y, (int)rcf.Width, (int)rcf.Height);
    }

    /// <summary>
    /// The style must be stored first because every pixel conversion reads its unit and resolution,
    /// and ptb must be set before ComputeContentOrigin, which starts from it.
    /// </summary>
    public BarcodeRenderer2(BarcodeObject _bc)
    {
      this.SetBarcode(_bc);
      this.SetStyle(_bc.BarcodeStyle);

      this.pt.X = this.HorizontalPixels(GetStyle().Margins.Left);
      this.pt.Y = this.VerticalPixels(GetStyle().Margins.Top);

      this.pts = this.pt;
      if (GetStyle().Border.Visible)
      {
        this.pts.X += this.HorizontalPixels(GetStyle().Border.Margins.Left + GetStyle().Border.Thickness.Left);
        this.pts.Y += this.VerticalPixels(GetStyle().Border.Margins.Top + GetStyle().Border.Thickness.Top);
      }

      this.ptb = this.pts;

      this.pt1 = this.ComputeContentOrigin();

      this.dimW = this.HorizontalPixels(GetStyle().Dimension.X);
      this.dimH = this.VerticalPixels(GetStyle().Dimension.Y);
      this.barH1 = this.VerticalPixels(GetStyle().BarHeight);
      this.barH2 = barH1;

      bm = new Bitmap(1, 1);
      bm.SetResolution(GetStyle().Resolution.DpiX, GetStyle().Resolution.DpiY);
      gr = Graphics.FromImage(bm);
    }

    /// <summary>
    /// Under a 90 or 270 degree rotation the output's horizontal axis runs along the barcode's
    /// vertical one, so DpiY is used; for example, DpiX 300 and DpiY 600 at 90 degrees gives 600.
    /// Any other angle falls back to DpiX.
    /// </summary>
    private float GetHorizontalDpi()
    {
      RotationAngle ra = this.GetStyle().RotationAngle;
      switch (ra)
      {
        case RotationAngle.Degree0:
        case RotationAngle.Degree180:
          return this.GetStyle().Resolution.DpiX;
        case RotationAngle.Degree90:
        case RotationAngle.Degree270:
          return this.GetStyle().Resolution.DpiY;
      }

      return this.GetStyle().Resolution.DpiX;
    }

    private float GetVerticalDpi()
    {
      // Returns whichever resolution the horizontal one did not use; when DpiX equals DpiY both
      // branches give the same value.
      return GetHorizontalDpi() == GetStyle().Resolution.DpiX ? GetStyle().Resolution.DpiY : GetStyle().Resolution.DpiX;
    }

    private Point ComputeContentOrigin()
    {
      Point pt = this.GetContentStart();
      if (this.GetStyle().TopLabel != null)
      {
        if (this.GetStyle().TopLabel.Visible)
        {
          if (this.GetStyle().TopLabel.Font != null)
          {
            // The font's line spacing at the vertical DPI, rounded to whole pixels.
            pt.Y += (int)(this.GetStyle().TopLabel.Font.GetHeight(this.GetVerticalDpi()) + .5);
          }

          // The label spacing is added even when the label has no font.
          pt.Y += this.VerticalPixels(this.GetStyle().TopLabel.Space);
        }
      }

      return pt;
    }

    #region 拡張変数および算出される内部変数

    public BarcodeStyle GetStyle()
    {
      return sty;
    }

    private void SetStyle(BarcodeStyle value)
    {
      sty = value;
    }

    public BarcodeObject GetBarcode()
    {
      return bc;
    }

    private void SetBarcode(BarcodeObject value)
    {
      bc = value;
    }

    internal Point GetContentOrigin()
    {
      return pt1;
    }

    internal void SetContentOrigin(Point value)
    {
      pt1 = value;
    }

    internal Point GetAlternateOrigin()
    {
      return pt2;
    }

    internal void SetAlternateOrigin(Point value)
    {
      pt2 = value;
    }

    internal Point GetBarStartPoint()
    {
      return new Point(this.pt1.X, this.pt1.Y + this.GetBarHeight());
    }

    internal int GetDimensionWidth()
    {
      return dimW;
    }

    internal int GetDimensionHeight()
    {
      return dimH;
    }

    internal int GetBarHeight()
    {
      return barH1;
    }

    internal int GetInitialBarHeight()
    {
      return barH2;
    }

    internal float GetWidthScale()
    {
      return cf_w;
    }

    internal void SetWidthScale(float value)
    {
      this.cf_w = value;
    }

    internal float GetHeightScale()
    {
      return cf_h;
    }

    internal void SetHeightScale(float value)
    {
      this.cf_h = value;
    }

    internal float GetOriginalWidth()
    {
      return cf_ww;
    }

    internal void SetOriginalWidth(float value)
    {
      this.cf_ww = value;
    }

    internal float GetOriginalHeight()
    {
      return cf_wh;
    }

    internal void SetOriginalHeight(float value)
    {
      this.cf_wh = value;
    }

    internal int GetTextSpaceHeight()
    {
      // Textのy位置を求める
      int y_adj = 0;
      // Hidden text contributes no spacing, so this returns 0.
      if (this.GetStyle().TextVisible)
      {
        y_adj = this.VerticalPixels(this.GetStyle().TextSpace);
      }

      return y_adj;
    }

    internal int GetTextHeight()
    {
      int y_adj2 = 0;
      // Does not check TextVisible; callers add this only when text is visible.
      if (this.GetStyle().TextFont != null)
      {
        y_adj2 = (int)(this.GetStyle().TextFont.GetHeight(this.GetVerticalDpi()) + .5);
      }

      return y_adj2;
    }

    internal int GetTextLeading()
    {
      return textLeading;
    }

    internal void SetTextLeading(int _value)
    {
      textLeading = _value;
    }

    /// <summary>
    /// Computed only on the first call, so later changes to the original height or text leading are
    /// not reflected; SetOriginalHeight and SetTextLeading must come first. The result is never
    /// below ImageHeight in pixels: content of 120 px with an ImageHeight of 150 px yields 150.
    /// </summary>
    internal int GetTotalHeight()
    {
      if (fullHeight < 0)
      {
        int fullH = (int)this.GetOriginalHeight();

        if (this.GetStyle().TopLabel.Visible)
        {
          fullH += this.GetTopLabelHeight() + this.GetTopLabelSpacing();
        }

        if (this.GetStyle().TextVisible)
        {
          fullH += (this.GetTextHeight() + this.GetTextLeading() + this.GetTextSpaceHeight());
        }

        if (this.GetStyle().BottomLabel.Visible)
        {
          fullH += this.GetBottomLabelHeight() + this.GetBottomLabelSpacing();
        }

        int imageH = this.VerticalPixels(this.GetStyle().ImageHeight);
        fullHeight = fullH > imageH ? fullH : imageH;
      }

      return fullHeight;
    }

    internal int GetImageWidthPixels()
    {
      return this.HorizontalPixels(GetStyle().ImageWidth);
    }

    internal int GetTopLabelHeight()
    {
      if (this.GetStyle().TopLabel.Font == null)
      {
        return 0;
      }
      return (int)(this.GetStyle().TopLabel.Font.GetHeight(this.GetVerticalDpi()) + .5);
    }

    internal int GetTopLabelSpacing()
    {
      return this.VerticalPixels(this.GetStyle().TopLabel.Space);
    }

    internal int GetBottomLabelHeight()
    {
      if (this.GetStyle().BottomLabel.Font == null)
      {
        return 0;
      }
      return (int)(this.GetStyle().BottomLabel.Font.GetHeight(this.GetVerticalDpi()) + .5);
    }

    internal int GetBottomLabelSpacing()
    {
      return this.VerticalPixels(this.GetStyle().BottomLabel.Space);
    }

    internal Rectangle GetBarcodeBounds()
    {
      return rc;
    }

    internal void SetBarcodeBounds(Rectangle _cl)
    {
      rc = _cl;
    }

    internal Rectangle GetLabelBounds()
    {
      return rc2;
    }

    internal void SetLabelBounds(Rectangle _cl)
    {
      rc2 = _cl;
    }

    #endregion 拡張変数および算出される内部変数

    #region 共通関数

    internal int HorizontalPixels(float _value)
    {
      return ToPixels(GetHorizontalDpi(), _value);
    }

    internal int VerticalPixels(float _value)
    {
      return ToPixels(GetVerticalDpi(), _value);
    }

    private int ToPixels(float _res, float _graph)
    {
      float value = ConvertUnit(_res, _graph);
      return (int)(value + .5);
    }

    /// <summary>
    /// Converts a style length to pixels at resolution _res. For example, 36 points at 300 dpi
    /// gives 150, and 25.4 mm at 300 dpi gives 300. Document units are 1/300 inch, so they equal
    /// pixels at 300 dpi. Pixel and any unit not listed pass through unchanged.
    /// </summary>
    private float ConvertUnit(float _res, float _graph)
    {
      GraphicsUnit gu = this.GetStyle().GraphicsUnit;
      switch (gu)
      {
        case GraphicsUnit.Pixel: return _graph;
        case GraphicsUnit.Point: return _graph * (_res / 72f);
        case GraphicsUnit.Inch: return _graph * _res;
        case GraphicsUnit.Document: return _graph * (_res / 300f);
        case GraphicsUnit.Millimeter: return _graph * (_res / 25.4f);
      }

      return _graph;
    }

    internal Point GetBorderOrigin()
    {
      return pts;
    }

    internal Point GetMarginOrigin()
    {
      return pt;
    }

    internal Point GetContentStart()
    {
      return ptb;
    }

    /// <summary>
    /// Starts at the rectangle's bottom-left and, when text is visible, moves down by the text
    /// height, leading and text spacing.
    /// </summary>
    internal PointF GetTextPoint(RectangleF rcf)
    {
      PointF lt = new PointF(rcf.Left, rcf.Bottom);

      if (this.GetStyle().TextVisible)
      {
        return new PointF(lt.X, lt.Y + this.GetTextHeight() + this.GetTextLeading() + this.GetTextSpaceHeight());
      }
      return lt;
    }

    /// <summary>
    /// x is _w shifted right by the shared LabelIndent; y is the text height plus leading.
    /// </summary>
    internal Point GetTextPosition(int _w)
    {
      int s = LabelIndent;
      return new Point(_w + s, this.GetTextHeight() + this.GetTextLeading());
    }

    internal float GetDpiX()
    {
      return this.GetStyle().Resolution.DpiX;
    }

    internal float GetDpiY()
    {
      return this.GetStyle().Resolution.DpiY;
    }

    internal float GetBorderLeftMargin()
    {
      // Each border getter returns 0 when the border is hidden, converting the whole-pixel result
      // to float.
      return this.GetStyle().Border.Visible ? this.HorizontalPixels(this.GetStyle().Border.Margins.Left) : 0;
    }

    internal float GetBorderTopMargin()
    {
      return this.GetStyle().Border.Visible ? this.VerticalPixels(this.GetStyle().Border.Margins.Top) : 0;
    }

    internal float GetBorderRightMargin()
    {
      return this.GetStyle().Border.Visible ? this.HorizontalPixels(this.GetStyle().Border.Margins.Right) : 0;
    }

    internal float GetBorderBottomMargin()
    {
      return this.GetStyle().Border.Visible ? this.VerticalPixels(this.GetStyle().Border.Margins.Bottom) : 0;
    }

    internal float GetBorderTopThickness()
    {
      return this.GetStyle().Border.Visible ? this.HorizontalPixels(this.GetStyle().Border.Thickness.Top) : 0;
    }

    internal float GetBorderLeftThickness()
    {
      return this.GetStyle().Border.Visible ? this.VerticalPixels(this.GetStyle().Border.Thickness.Left) : 0;
    }

    internal float GetBorderBottomThickness()
    {
      return this.GetStyle().Border.Visible ? this.HorizontalPixels(this.GetStyle().Border.Thickness.Bottom) : 0;
    }

    internal float GetBorderRightThickness()
    {
      return this.GetStyle().Border.Visible ? this.VerticalPixels(this.GetStyle().Border.Thickness.Right) : 0;
    }

    /// <summary>
    /// Width and height of the image rectangle are swapped for 90 and 270 degree rotations.
    /// </summary>
    internal SizeF GetImageSize()
    {
      RotationAngle ra = this.GetStyle().RotationAngle;
      switch (ra)
      {
        case RotationAngle.Degree90:
        case RotationAngle.Degree270:
          {
            Rectangle bitmap2 = this.GetImageRectangle();
            return new SizeF(bitmap2.Height, bitmap2.Width);
          }
      }

      Rectangle bitmap = this.GetImageRectangle();
      return new SizeF(bitmap.Width, bitmap.Height);
    }

    internal Rectangle GetImageRectangle()
    {
      // A rectangle at 0,0 whose size rounds to 0 by 0 counts as empty, so that case is recomputed
      // on every call.
      if (!rcImage.IsEmpty)
      {
        return rcImage;
      }

      float w, h;

      // The fixed fit modes take width from ImageWidth and height from GetTotalHeight; Flow and
      // unknown modes build the size outward from the content's original size.
      switch (this.GetStyle().ImageFitMode)
      {
        case ImageFitMode.None:
        case ImageFitMode.FitWidth:
        case ImageFitMode.FitHeight:
        case ImageFitMode.FitWidthHeight:
        case ImageFitMode.BestFit:
          {
            w = this.GetImageWidthPixels();
            h = this.GetTotalHeight();
            break;
          }

        case ImageFitMode.Flow:
        default:
          {
            w = this.GetOriginalWidth();
            h = this.GetOriginalHeight();

            // 全体サイズ
            if (this.GetStyle().TopLabel.Visible)
            {
              h += (this.GetTopLabelHeight() + this.GetTopLabelSpacing());
            }

            if (this.GetStyle().TextVisible)
            {
              h += (this.GetTextHeight() + this.GetTextLeading() + this.GetTextSpaceHeight());
            }

            if (this.GetStyle().BottomLabel.Visible)
            {
              h += (this.GetBottomLabelHeight() + this.GetBottomLabelSpacing());
            }

            // Top and bottom margins are summed before conversion, so they are rounded once; with
            // Pixel units, 0.4 each gives 1 px rather than 0.
            h += (this.VerticalPixels(this.GetStyle().Margins.Top + this.GetStyle().Margins.Bottom));
            w += (this.HorizontalPixels(this.GetStyle().Margins.Left + this.GetStyle().Margins.Right));

            if (this.GetStyle().Border.Visible)
            {
              h += (GetBorderTopMargin() + GetBorderBottomMargin() + GetBorderTopThickness() + GetBorderBottomThickness());
              w += (GetBorderLeftMargin() + GetBorderRightMargin() + GetBorderLeftThickness() + GetBorderRightThickness());
            }
            break;
          }
      }

      // Rounded half up, with the origin fixed at 0,0.
      rcImage = new Rectangle(0, 0, (int)(w + .5), (int)(h + .5));
      return rcImage;
    }

    #endregion 共通関数

    internal float GetWidthRatio()
    {
      // MeasureArea stores the width room as the height scale and the height room as the width
      // scale, so each ratio reads the other scale.
      return GetHeightScale() / GetOriginalWidth();
    }

    internal float GetHeightRatio()
    {
      return GetWidthScale() / GetOriginalHeight();
    }

    #region IDisposable メンバ

    /// <summary>
    /// Releases the Graphics before the bitmap it was created from.
    /// </summary>
    public void Dispose()
    {
      gr.Dispose();
      bm.Dispose();
    }

    #endregion

    /// <summary>
    /// Static and writable, so a change affects the text position of every instance.
    /// </summary>
    internal static int LabelIndent = 20;
  }
}
