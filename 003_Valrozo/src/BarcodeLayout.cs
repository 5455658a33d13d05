using System;
using System.Drawing;

using Valrozo.Barcodes;

internal class BarcodeLayout : IDisposable
{
    // クラスメンバ
    internal static int DefaultGap = 20;

    // フィールドメンバ
    private Graphics graphics;
    /// <summary>
    /// One-pixel bitmap whose resolution is set from the style so that the Graphics made from it
    /// works at the style's DPI; Dispose releases both.
    /// </summary>
    private Bitmap bitmap;
    /// <summary>
    /// Starts as the base origin moved down by the top label's font height and space when that
    /// label is visible, so bars begin below the label.
    /// </summary>
    private Point origin;
    private Point secondaryOrigin;
    private int symbolWidth;
    private int symbolHeight;
    private int barHeight;
    /// <summary>
    /// Copied from barHeight when the layout is built.
    /// </summary>
    private int defaultBarHeight;
    private float widthFactor;
    private float heightFactor;
    private float pixelWidth;
    private float pixelHeight;
    /// <summary>
    /// Both bounds start as zero rectangles and hold whatever a caller last set.
    /// </summary>
    private Rectangle contentBounds = new Rectangle(0, 0, 0, 0);
    private Rectangle symbolBounds = new Rectangle(0, 0, 0, 0);
    private Point innerOrigin;
    private Point marginOrigin;
    private Point baseOrigin;
    private BarcodeStyle style;
    private BarcodeObject barcode;
    private int textGap;
    /// <summary>
    /// A value of -1 means not yet computed; ComputeHeight fills it once, so later changes to pixel
    /// height, text gap or style are not reflected.
    /// </summary>
    private int cachedHeight = -1;
    /// <summary>
    /// Empty means not yet computed; ComputeImageBounds fills and reuses it, but a result whose
    /// fields are all zero still reads as empty and is recomputed on each call.
    /// </summary>
    private Rectangle imageBounds = Rectangle.Empty;

    // クラスメソッド
    internal static Rectangle ToRectangle(RectangleF rect)
    {
        // Each field is rounded half up by adding 0.5 and truncating, e.g. (1.4, 2.5, 10.6, 3.49)
        // becomes (1, 3, 11, 3); truncation goes toward zero, so -1.4 becomes 0.
        return ToRectangleRounded(rect, true);
    }
    public static Point ToPoint(PointF point)
    {
        return ToPointRounded(point, true);
    }
    private static Point ToPointRounded(PointF point, bool round)
    {
        // Without rounding, the cast simply truncates toward zero.
        if (round)
            return new Point((int)(point.X + 0.5), (int)(point.Y + 0.5));
        else
            return new Point((int)point.X, (int)point.Y);
    }
    internal static Rectangle ToRectangleRounded(RectangleF rect, bool round)
    {
        if (round)
            return new Rectangle((int)(rect.X + 0.5), (int)(rect.Y + 0.5), (int)(rect.Width + 0.5), (int)(rect.Height + 0.5));
        else
            return new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
    }

    // プロパティ
    public BarcodeStyle GetStyle()
    {
        return style;
    }
    private void SetStyle(BarcodeStyle value)
    {
        style = value;
    }
    public BarcodeObject GetBarcode()
    {
        return barcode;
    }
    private void SetBarcode(BarcodeObject value)
    {
        barcode = value;
    }

    // コンストラクタ
    public BarcodeLayout(BarcodeObject barcodeObject)
    {
        // 出力するバーコード
        this.SetBarcode(barcodeObject);

        // 出力するバーコードスタイル
        this.SetStyle(barcodeObject.BarcodeStyle);

        // オフセットを算出
        marginOrigin = new Point(this.ToWidthPixels(this.GetStyle().Margins.Left), this.ToHeightPixels(this.GetStyle().Margins.Top));

        // 出力開始位置を設定
        innerOrigin = marginOrigin;

        // 罫線が指定されていれば罫線分オフセットを加算
        if (this.GetStyle().Border.Visible)
        {
            // The offset is the border's outer margin plus its thickness on that side, converted
            // as one sum; with Pixel units, a margin of 2 and thickness 1 move the inner origin 3
            // pixels right.
            innerOrigin.X += this.ToWidthPixels(this.GetStyle().Border.Margins.Left + this.GetStyle().Border.Thickness.Left);
            innerOrigin.Y += this.ToHeightPixels(this.GetStyle().Border.Margins.Top + this.GetStyle().Border.Thickness.Top);
        }

        // バーの描画開始位置を設定
        baseOrigin = innerOrigin;

        // 上部ラベルを除いた開始位置を算出
        origin = this.ComputeOrigin();

        // バーコードの最大幅を取得
        symbolWidth = this.ToWidthPixels(this.GetStyle().Dimension.X);

        // バーコードの最大高さを取得
        symbolHeight = this.ToHeightPixels(this.GetStyle().Dimension.Y);

        // バーの高さを設定
        barHeight = this.ToHeightPixels(this.GetStyle().BarHeight);

        // 実バーの高さを設定
        defaultBarHeight = barHeight;

        // 計測用のBitmapを作成
        bitmap = new Bitmap(1, 1);

        // 表示画像解像度を設定
        bitmap.SetResolution(this.GetStyle().Resolution.DpiX, this.GetStyle().Resolution.DpiY);

        // Graphicsを作成
        graphics = Graphics.FromImage(bitmap);
    }

    // プライベートメソッド
    private float GetHorizontalDpi()
    {
        // At 90 or 270 degrees the layout's horizontal axis lies along the output's vertical axis,
        // so DpiY is used; every ToWidthPixels call follows this choice.
        switch (this.GetStyle().RotationAngle)
        {
            case RotationAngle.Degree90:
            case RotationAngle.Degree270:
                // 回転時は垂直方向の解像度を使用
                return this.GetStyle().Resolution.DpiY;

            default:
                return this.GetStyle().Resolution.DpiX;
        }
    }
    private float GetVerticalDpi()
    {
        switch (this.GetStyle().RotationAngle)
        {
            case RotationAngle.Degree90:
            case RotationAngle.Degree270:
                // 回転時は水平方向の解像度を使用
                return this.GetStyle().Resolution.DpiX;

            default:
                return this.GetStyle().Resolution.DpiY;
        }
    }

    private Point ComputeOrigin()
    {
        // Reads baseOrigin, so the constructor must set baseOrigin before calling this.
        Point rp = this.GetBaseOrigin();

        // 上部ラベルが表示される時はその分を加算
        if (GetStyle().TopLabel != null)
        {
            // A visible top label with no font still adds its space, just not any text height.
            if (this.GetStyle().TopLabel.Visible)
            {
                if (this.GetStyle().TopLabel.Font != null)
                    rp.Y += (int)(this.GetStyle().TopLabel.Font.GetHeight(this.GetVerticalDpi()) + 0.5);

                rp.Y += this.ToHeightPixels(this.GetStyle().TopLabel.Space);
            }
        }

        return rp;
    }

    internal Point GetOrigin()
    {
        return origin;
    }
    internal void SetOrigin(Point value)
    {
        origin = value;
    }
    internal Point GetSecondaryOrigin()
    {
        return secondaryOrigin;
    }
    internal void SetSecondaryOrigin(Point value)
    {
        secondaryOrigin = value;
    }
    internal Point GetBarOrigin()
    {
        // Returns the point directly below the bars, e.g. origin (10, 40) with bar height 60 gives
        // (10, 100).
        return new Point(origin.X, origin.Y + this.GetBarHeight());
    }
    internal int GetSymbolWidth()
    {
        return symbolWidth;
    }
    internal int GetSymbolHeight()
    {
        return symbolHeight;
    }
    internal int GetBarHeight()
    {
        return barHeight;
    }
    internal int GetDefaultBarHeight()
    {
        return defaultBarHeight;
    }
    internal float GetWidthFactor()
    {
        return widthFactor;
    }
    internal void SetWidthFactor(float value)
    {
        widthFactor = value;
    }
    internal float GetHeightFactor()
    {
        return heightFactor;
    }
    internal void SetHeightFactor(float value)
    {
        heightFactor = value;
    }
    internal float GetPixelWidth()
    {
        return pixelWidth;
    }
    internal void SetPixelWidth(float value)
    {
        pixelWidth = value;
    }
    internal float GetPixelHeight()
    {
        return pixelHeight;
    }
    internal void SetPixelHeight(float value)
    {
        pixelHeight = value;
    }
    internal int GetTextSpace()
    {
        // Text space counts only when text is visible, while GetTextHeight checks only whether a
        // font is set.
        if (this.GetStyle().TextVisible)
            return this.ToHeightPixels(this.GetStyle().TextSpace);

        return 0;
    }
    internal int GetTextHeight()
    {
        if (this.GetStyle().TextFont != null)
            return (int)(this.GetStyle().TextFont.GetHeight(this.GetVerticalDpi()) + 0.5);

        return 0;
    }
    internal int GetTextGap()
    {
        return textGap;
    }
    internal void SetTextGap(int value)
    {
        textGap = value;
    }

    internal int ComputeHeight()
    {
        if (cachedHeight < 0)
        {
            // Height is pixel height truncated, plus each visible section's size and space, and
            // the result is raised to ImageHeight if that is larger; e.g. 80.7 plus top label 12+4
            // plus text 10+2+3 gives 111, beating an ImageHeight of 100 pixels.
            int ry = (int)this.GetPixelHeight();

            if (this.GetStyle().TopLabel.Visible)
            {
                ry += this.GetTopLabelHeight();
                ry += this.GetTopLabelSpace();
            }
            if (this.GetStyle().TextVisible)
            {
                ry += this.GetTextHeight() + this.GetTextGap();
                ry += this.GetTextSpace();
            }
            if (this.GetStyle().BottomLabel.Visible)
            {
                ry += this.GetBottomLabelHeight();
                ry += this.GetBottomLabelSpace();
            }

            int rx = this.ToHeightPixels(this.GetStyle().ImageHeight);
            // Computed once and kept for the life of the layout.
            cachedHeight = (ry > rx) ? (ry) : (rx);
        }

        return cachedHeight;
    }
    internal int GetImageWidth()
    {
        return this.ToWidthPixels(this.GetStyle().ImageWidth);
    }

    internal int GetTopLabelHeight()
    {
        // スペース部分を除いたテキスト領域を返す
        if (this.GetStyle().TopLabel.Font != null)
            return (int)(this.GetStyle().TopLabel.Font.GetHeight(this.GetVerticalDpi()) + 0.5);

        return 0;
    }
    internal int GetTopLabelSpace()
    {
        return this.ToHeightPixels(this.GetStyle().TopLabel.Space);
    }
    internal int GetBottomLabelHeight()
    {
        return (int)(this.GetStyle().BottomLabel.Font.GetHeight(this.GetVerticalDpi()) + 0.5);
    }
    internal int GetBottomLabelSpace()
    {
        return this.ToHeightPixels(this.GetStyle().BottomLabel.Space);
    }
    internal Rectangle GetContentBounds()
    {
        return contentBounds;
    }
    internal void SetContentBounds(Rectangle value)
    {
        contentBounds = value;
    }
    internal Rectangle GetSymbolBounds()
    {
        return symbolBounds;
    }
    internal void SetSymbolBounds(Rectangle value)
    {
        symbolBounds = value;
    }

    internal int ToWidthPixels(float value)
    {
        return this.ToPixels(this.GetHorizontalDpi(), value);
    }
    internal int ToHeightPixels(float value)
    {
        return this.ToPixels(this.GetVerticalDpi(), value);
    }

    private int ToPixels(float dpi, float value)
    {
        float rx = this.ConvertUnit(dpi, value);

        // Rounds half up after unit conversion, e.g. 10 millimetres at 300 dpi is 118.11, giving
        // 118 pixels.
        return (int)(rx + 0.5);
    }
    private float ConvertUnit(float dpi, float value)
    {
        switch (this.GetStyle().GraphicsUnit)
        {
            case GraphicsUnit.Pixel:
                return value;

            // A point is 1/72 inch, so 12 points at 96 dpi is 16 pixels; Document units are 1/300
            // inch, and any unit not listed passes through unchanged as pixels.
            case GraphicsUnit.Point:
                return value * (dpi / 72f);

            case GraphicsUnit.Millimeter:
                return value * (dpi / 25.4f);

            case GraphicsUnit.Inch:
                // An inch is exactly dpi pixels, e.g. 0.5 inch at 300 dpi gives 150.
                return dpi * value;

            case GraphicsUnit.Document:
                return value * (dpi / 300f);

            default:
                return value;
        }
    }
    internal Point GetInnerOrigin()
    {
        return innerOrigin;
    }
    internal Point GetMarginOrigin()
    {
        return marginOrigin;
    }
    internal Point GetBaseOrigin()
    {
        return baseOrigin;
    }
    internal PointF GetTextAnchor(RectangleF rect)
    {
        // Starts at the rectangle's bottom-left corner and, when text is visible, moves down by
        // text height, gap and space.
        PointF rp = new PointF(rect.Left, rect.Bottom);

        if (this.GetStyle().TextVisible)
            return new PointF(rp.X, rp.Y + this.GetTextHeight() + this.GetTextGap() + this.GetTextSpace());
        else
            return rp;
    }
    internal Point GetTextPoint(int x)
    {
        // The y value is the text height plus gap alone and does not depend on any origin.
        return new Point(x + DefaultGap, this.GetTextHeight() + this.GetTextGap());
    }
    internal float GetDpiX()
    {
        return this.GetStyle().Resolution.DpiX;
    }
    internal float GetDpiY()
    {
        return this.GetStyle().Resolution.DpiY;
    }
    internal float GetBorderLeft()
    {
        // Border margins count only when the border is visible; thickness is read separately by
        // the thickness getters.
        if (this.GetStyle().Border.Visible)
            return this.ToWidthPixels(this.GetStyle().Border.Margins.Left);
        else
            return 0.0f;
    }
    internal float GetBorderTop()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToHeightPixels(this.GetStyle().Border.Margins.Top);
        else
            return 0.0f;
    }
    internal float GetBorderRight()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToWidthPixels(this.GetStyle().Border.Margins.Right);
        else
            return 0.0f;
    }
    internal float GetBorderBottom()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToHeightPixels(this.GetStyle().Border.Margins.Bottom);
        else
            return 0.0f;
    }
    internal float GetBorderThicknessTop()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToWidthPixels(this.GetStyle().Border.Thickness.Top);
        else
            return 0.0f;
    }
    internal float GetBorderThicknessLeft()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToHeightPixels(this.GetStyle().Border.Thickness.Left);
        else
            return 0.0f;
    }
    internal float GetBorderThicknessBottom()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToWidthPixels(this.GetStyle().Border.Thickness.Bottom);
        else
            return 0.0f;
    }
    internal float GetBorderThicknessRight()
    {
        if (this.GetStyle().Border.Visible)
            return this.ToHeightPixels(this.GetStyle().Border.Thickness.Right);
        else
            return 0.0f;
    }
    internal SizeF GetRotatedSize()
    {
        switch (this.GetStyle().RotationAngle)
        {
            case RotationAngle.Degree90:
            case RotationAngle.Degree270:
                // 回転時は幅と高さを入れ替える
                return new SizeF(this.ComputeImageBounds().Height, this.ComputeImageBounds().Width);

            default:
                return new SizeF(this.ComputeImageBounds().Width, this.ComputeImageBounds().Height);
        }
    }
    internal Rectangle ComputeImageBounds()
    {
        float rx, ra;

        // 算出済みであればそのまま返す
        if (!this.imageBounds.IsEmpty)
            return this.imageBounds;

        // Every named fit mode takes its size from the style's image size; any other value builds
        // the size from the content.
        switch (this.GetStyle().ImageFitMode)
        {
            case ImageFitMode.None:
            case ImageFitMode.FitWidth:
            case ImageFitMode.FitHeight:
            case ImageFitMode.FitWidthHeight:
            case ImageFitMode.BestFit:
                // イメージのサイズを取得
                rx = this.ComputeHeight();
                // Width comes only from ImageWidth, while the height from ComputeHeight is already
                // raised to at least the content height.
                ra = this.GetImageWidth();
                break;

            default:
                // バーコード本体のサイズを取得
                ra = this.GetPixelWidth();
                rx = this.GetPixelHeight();

                // ラベル及びテキストの高さを加算
                if (this.GetStyle().TopLabel.Visible)
                {
                    rx += this.GetTopLabelHeight();
                    rx += this.GetTopLabelSpace();
                }
                if (this.GetStyle().TextVisible)
                {
                    rx += this.GetTextHeight() + this.GetTextGap();
                    rx += this.GetTextSpace();
                }
                if (this.GetStyle().BottomLabel.Visible)
                {
                    rx += this.GetBottomLabelHeight();
                    rx += this.GetBottomLabelSpace();
                }

                // 余白を加算
                rx += this.ToHeightPixels(this.GetStyle().Margins.Top + this.GetStyle().Margins.Bottom);
                ra += this.ToWidthPixels(this.GetStyle().Margins.Left + this.GetStyle().Margins.Right);

                // 罫線がある場合罫線分を加算
                if (this.GetStyle().Border.Visible)
                {
                    // Border margin and thickness are added on both sides; the getters return 0
                    // when the border is hidden.
                    rx += this.GetBorderTop() + this.GetBorderBottom() + this.GetBorderThicknessTop() + this.GetBorderThicknessBottom();
                    ra += this.GetBorderLeft() + this.GetBorderRight() + this.GetBorderThicknessLeft() + this.GetBorderThicknessRight();
                }
                break;
        }

        // Sizes are rounded half up, and the rectangle is always placed at (0, 0).
        this.imageBounds = new Rectangle(0, 0, (int)(ra + 0.5), (int)(rx + 0.5));
        return this.imageBounds;
    }

    internal float GetScaleRatioWidth()
    {
        // This is float division, so a zero pixel width gives infinity or NaN rather than
        // throwing.
        return this.GetHeightFactor() / this.GetPixelWidth();
    }
    internal float GetScaleRatioHeight()
    {
        return this.GetWidthFactor() / this.GetPixelHeight();
    }

    public void Dispose()
    {
        // The Graphics is released before the bitmap it was created from.
        graphics.Dispose();
        bitmap.Dispose();
    }
}
