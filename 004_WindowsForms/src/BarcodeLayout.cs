/*
 * Computes the pixel geometry of a barcode image from a BarcodeStyle. Lengths in the style's
 * GraphicsUnit are converted to pixels with a DPI that is swapped for 90 and 270 degree rotations.
 * The constructor fixes the origins for margin, border, label and content, plus the bar metrics.
 * The reference sizes, content end and bounds are set later through paired getter and setter
 * overloads. Content height and content bounds are computed once and cached, so the reference
 * values must be set before they are first read.
 */
using System.Drawing;
using Valrozo.Barcodes.Writing.WindowsForms;

/// <summary>
/// Holds one layout per style. Overloads with no argument read a value, and overloads with one
/// argument replace it.
/// </summary>
internal class BarcodeLayout
{

/// <summary>
/// Rounds each of X, Y, Width and Height on its own, so the result's right edge can differ by one
/// pixel from the rounded float right edge.
/// </summary>
internal static Rectangle ToRoundedRectangle(RectangleF A_0)
{
    return RoundRectangle(A_0, true);
}

internal static Rectangle RoundRectangle(RectangleF A_0, bool A_1)
{
    if (A_1) {
        // Adding 0.5 before the int cast rounds halves up for positive values, so 2.5 becomes 3
        // and 2.4 becomes 2. For negatives the cast truncates toward zero, so -1.7 becomes -1.
        return new Rectangle((int)(A_0.X + 0.5), (int)(A_0.Y + 0.5), (int)(A_0.Width + 0.5), (int)(A_0.Height + 0.5));
    }

    // Without rounding, the cast truncates toward zero, so 2.9 becomes 2.
    return new Rectangle((int)A_0.X, (int)A_0.Y, (int)A_0.Width, (int)A_0.Height);
}

internal static Point ToRoundedPoint(PointF A_0)
{
    return RoundPoint(A_0, true);
}

private static Point RoundPoint(PointF A_0, bool A_1)
{
    if (A_1) {
        return new Point((int)(A_0.X + 0.5), (int)(A_0.Y + 0.5));
    }

    return new Point((int)A_0.X, (int)A_0.Y);
}

/// <summary>
/// This is a static, mutable field shared by all instances; CreateOffsetPoint adds it to the
/// caller's X.
/// </summary>
internal static int DefaultOffset = 20;

private BarcodeStyle style;

private Point contentStart;

private Point contentEnd;

private int dimensionXPixels;

private int dimensionYPixels;

private int barHeightPixels;

private int barTop;

private float referenceWidth;

private float referenceHeight;

private float referenceDepth;

/// <summary>
/// The order matters: ComputeContentStart reads LabelOrigin(), so the margin, content and label
/// origins must be assigned first.
/// </summary>
internal BarcodeLayout(BarcodeStyle A_0)
{
    this.style = A_0;
    this.marginOrigin = new Point(this.ToPixelsX(A_0.Margins.Left), this.ToPixelsY(A_0.Margins.Top));
    this.contentOrigin = this.marginOrigin;
    if (A_0.Border.Visible) {
        // With a visible border, the content origin moves right and down by the border's left and
        // top margin plus its thickness.
        this.contentOrigin += new Size(this.ToPixelsX(A_0.Border.Margins.Left + A_0.Border.Thickness.Left), this.ToPixelsY(A_0.Border.Margins.Top + A_0.Border.Thickness.Top));
    }
    this.labelOrigin = this.contentOrigin;
    this.contentStart = this.ComputeContentStart();
    this.dimensionXPixels = this.ToPixelsX(this.style.Dimension.X);
    this.dimensionYPixels = this.ToPixelsY(this.style.Dimension.Y);
    this.barHeightPixels = this.ToPixelsY(this.style.BarHeight);
    // barTop is the bar height minus half the text height in pixels, using integer division, so a
    // text height of 15 subtracts 7.
    this.barTop = this.barHeightPixels - this.TextHeight() / 2;
}

/// <summary>
/// At 90 or 270 degrees the image's horizontal axis maps onto the device's vertical one, so X
/// lengths use DpiY. EffectiveDpiY mirrors this.
/// </summary>
private float EffectiveDpiX()
{
    switch (this.style.RotationAngle) {
        case RotationAngle.Degree90:
        case RotationAngle.Degree270:
            return style.Resolution.DpiY;
        case RotationAngle.Degree0:
        case RotationAngle.Degree180:
            return style.Resolution.DpiX;
        default:
            return style.Resolution.DpiX;
    }
}

private float EffectiveDpiY()
{
    switch (this.style.RotationAngle) {
        case RotationAngle.Degree0:
        case RotationAngle.Degree180:
            return style.Resolution.DpiY;
        case RotationAngle.Degree90:
        case RotationAngle.Degree270:
            return style.Resolution.DpiX;
        default:
            return style.Resolution.DpiY;
    }
}

/// <summary>
/// A value of -1 means not yet computed; ComputeContentHeight fills it on first use.
/// </summary>
private int contentHeight = -1;

/// <summary>
/// Starts at the label origin and, when a top label is shown, moves down by its rounded font height
/// (if it has a font) plus its spacing.
/// </summary>
private Point ComputeContentStart()
{
    Point point = this.LabelOrigin();
    if (this.style.TopLabel != null && this.style.TopLabel.Visible) {
        if (this.style.TopLabel.Font != null) {
            point.Y += (int)(this.style.TopLabel.Font.GetHeight(EffectiveDpiY()) + 0.5);
        }
        point.Y += ToPixelsY(style.TopLabel.Space);
    }
    return point;
}

internal Point ContentStart()
{
    return contentStart;
}

internal void ContentStart(Point A_0)
{
    contentStart = A_0;
}

internal Point ContentEnd()
{
    return contentEnd;
}

internal void ContentEnd(Point A_0)
{
    contentEnd = A_0;
}

/// <summary>
/// This is only meaningful after ContentEnd has been set; until then contentEnd is (0,0) and the
/// width is negative or zero.
/// </summary>
internal float ContentWidth()
{
    return contentEnd.X - ContentStart().X;
}

/// <summary>
/// Gives the point one bar height below the content start, at the same X.
/// </summary>
internal Point ContentBottomLeft()
{
    return new Point(this.contentStart.X, this.contentStart.Y + this.BarHeightPixels());
}

internal int DimensionXPixels()
{
    return dimensionXPixels;
}

internal int DimensionYPixels()
{
    return dimensionYPixels;
}

internal int BarHeightPixels()
{
    return this.barHeightPixels;
}

internal int BarTop()
{
    return barTop;
}

internal float ReferenceWidth()
{
    return referenceWidth;
}

internal void ReferenceWidth(float A_0)
{
    referenceWidth = A_0;
}

internal float ReferenceHeight()
{
    return referenceHeight;
}

internal void ReferenceHeight(float A_0)
{
    referenceHeight = A_0;
}

internal float ReferenceDepth()
{
    return referenceDepth;
}

internal void ReferenceDepth(float A_0)
{
    referenceDepth = A_0;
}

internal int TextSpacing()
{
    if (style.TextVisible) {
        return ToPixelsY(style.TextSpace);
    }

    return 0;
}

/// <summary>
/// Font.GetHeight takes the rotation-adjusted vertical DPI, so the line height is in output pixels.
/// </summary>
internal int TextHeight()
{
    if (style.TextFont != null) {
        return (int)(style.TextFont.GetHeight(EffectiveDpiY()) + 0.5);
    }
    return 0;
}

/// <summary>
/// The result is cached after the first call, so later changes to ReferenceDepth or the style are
/// ignored.
/// </summary>
internal int ComputeContentHeight()
{
    if (contentHeight < 0) {
        int height = (int)ReferenceDepth();
        // Unlike ComputeContentStart, this does not null-check TopLabel.
        if (style.TopLabel.Visible) {
            height += this.TopLabelHeight();
            height += this.TopLabelSpacing();
        }
        if (style.TextVisible) {
            height += TextHeight();
            height += this.TextSpacing();
        }
        int j = ToPixelsY(style.ImageHeight);
        // Takes the larger of the stacked content height and the style's image height. For
        // example, 80 px of content against ImageHeight 100 px gives 100.
        this.contentHeight = (((height > j) ? (height) : (j)));
    }
    return contentHeight;
}

internal int ImageWidthPixels()
{
    return ToPixelsX(style.ImageWidth);
}

internal int TopLabelHeight()
{
    if (style.TopLabel.Font == null) {
        return 0;
    }
    return (int)(style.TopLabel.Font.GetHeight(EffectiveDpiY()) + 0.5);
}

internal int TopLabelSpacing()
{
    return ToPixelsY(style.TopLabel.Space);
}

private Rectangle outerBounds;

internal Rectangle OuterBounds()
{
    return outerBounds;
}

internal void OuterBounds(Rectangle A_0)
{
    outerBounds = A_0;
}

private Rectangle innerBounds;

internal Rectangle InnerBounds()
{
    return innerBounds;
}

internal void InnerBounds(Rectangle A_0)
{
    innerBounds = A_0;
}

internal int ToPixelsX(float A_0)
{
    return this.ToPixels(this.EffectiveDpiX(), A_0);
}

internal int ToPixelsY(float A_0)
{
    return this.ToPixels(this.EffectiveDpiY(), A_0);
}

private int ToPixels(float A_0, float A_1)
{
    float a = this.ConvertUnits(A_0, A_1);
    return (int)(a + 0.5);
}

/// <summary>
/// A_0 is the DPI and A_1 the length. For example, 10 millimetres at 300 DPI gives 10 * 300 / 25.4
/// = 118.11, which ToPixels rounds to 118. Units not listed, such as Display or World, pass through
/// unchanged, like Pixel.
/// </summary>
private float ConvertUnits(float A_0, float A_1)
{
    switch (style.GraphicsUnit) {
        case GraphicsUnit.Pixel:
            return A_1;
        case GraphicsUnit.Point:
            // A point is 1/72 inch, so 36 pt at 96 DPI gives 48 px.
            return A_1 * (A_0 / 72.0F);
        case GraphicsUnit.Inch:
            return A_0 * A_1;
        case GraphicsUnit.Document:
            // A Document unit is 1/300 inch.
            return A_1 * (A_0 / 300.0F);
        case GraphicsUnit.Millimeter:
            return A_1 * (A_0 / 25.4F);
        default:
            return A_1;
    }
}

private Point contentOrigin;

internal Point ContentOrigin()
{
    return this.contentOrigin;
}

private Point marginOrigin;

internal Point MarginOrigin()
{
    return this.marginOrigin;
}

private Point labelOrigin;

internal Point LabelOrigin()
{
    return this.labelOrigin;
}

internal Point CreateOffsetPoint(int A_0)
{
    return new Point(A_0 + DefaultOffset, this.TextHeight());
}

/// <summary>
/// Returns the raw style resolution without the rotation swap applied in EffectiveDpiX.
/// </summary>
internal float HorizontalDpi()
{
    return style.Resolution.DpiX;
}

internal float VerticalDpi()
{
    return style.Resolution.DpiY;
}

/// <summary>
/// The border accessors return 0 when the border is hidden, so callers can add them
/// unconditionally.
/// </summary>
internal float BorderMarginLeft()
{
    if (style.Border.Visible) {
        return ToPixelsX(style.Border.Margins.Left);
    }
    return 0.0F;
}

internal float BorderMarginTop()
{
    if (style.Border.Visible) {
        return ToPixelsY(style.Border.Margins.Top);
    }
    return 0.0F;
}

internal float BorderMarginRight()
{
    if (style.Border.Visible) {
        return ToPixelsX(style.Border.Margins.Right);
    }
    return 0.0F;
}

internal float BorderMarginBottom()
{
    if (style.Border.Visible) {
        return ToPixelsY(style.Border.Margins.Bottom);
    }
    return 0.0F;
}

internal float BorderThicknessTop()
{
    if (style.Border.Visible) {
        return ToPixelsY(style.Border.Thickness.Top);
    }
    return 0.0F;
}

internal float BorderThicknessLeft()
{
    if (style.Border.Visible) {
        return ToPixelsX(style.Border.Thickness.Left);
    }
    return 0.0F;
}

internal float BorderThicknessBottom()
{
    if (style.Border.Visible) {
        return ToPixelsY(style.Border.Thickness.Bottom);
    }
    return 0.0F;
}

internal float BorderThicknessRight()
{
    if (style.Border.Visible) {
        return ToPixelsX(style.Border.Thickness.Right);
    }
    return 0.0F;
}

/// <summary>
/// At 90 or 270 degrees, width and height of the unrotated content bounds are swapped.
/// </summary>
internal SizeF GetRotatedSize()
{
    switch (style.RotationAngle) {
        case RotationAngle.Degree90:
        case RotationAngle.Degree270: {
            Rectangle rectangle = this.GetContentBounds();
            return new SizeF(rectangle.Height, rectangle.Width);
        }
        case RotationAngle.Degree0:
        case RotationAngle.Degree180: {
            Rectangle rectangle = this.GetContentBounds();
            return new SizeF(rectangle.Width, rectangle.Height);
        }
        default: {
            Rectangle rectangle = this.GetContentBounds();
            return new SizeF(rectangle.Width, rectangle.Height);
        }
    }
}

/// <summary>
/// Cached; an empty Rectangle marks it as not yet computed.
/// </summary>
private Rectangle contentBounds = new Rectangle();

internal Rectangle GetContentBounds()
{
    // If the computed bounds are themselves 0 by 0 at the origin, IsEmpty stays true and they are
    // recomputed on every call.
    if (this.contentBounds.IsEmpty) {
        float num;
        float num2;
        // In FitWidthHeight mode the size comes from the style's image size, with the height at
        // least the stacked content height. Otherwise it is built from ReferenceHeight as the
        // width and ReferenceDepth plus label and text rows as the height.
        if (this.style.ImageFitMode == ImageFitMode.FitWidthHeight) {
            num = (float)(this.ComputeContentHeight());
            num2 = (float)(this.ImageWidthPixels());
        } else {
            num2 = this.ReferenceHeight();
            num = this.ReferenceDepth();
            if (this.style.TopLabel.Visible) {
                num += this.TopLabelHeight();
                num += (float)(this.TopLabelSpacing());
            }
            if (this.style.TextVisible) {
                num += (float)(this.TextHeight());
                num += (float)(this.TextSpacing());
            }
        }
        // Outer margins are added in both modes; border margins and thickness are added only when
        // the border is visible.
        num += this.ToPixelsY(style.Margins.Top + style.Margins.Bottom);
        num2 += this.ToPixelsX(style.Margins.Left + style.Margins.Right);
        if (this.style.Border.Visible) {
            num += this.BorderMarginTop() + this.BorderMarginBottom() + this.BorderThicknessTop() + this.BorderThicknessBottom();
            num2 += this.BorderMarginLeft() + this.BorderMarginRight() + this.BorderThicknessLeft() + this.BorderThicknessRight();
        }
        // The accumulated floats are rounded once here, so fractional parts added above can carry
        // into the result.
        this.contentBounds = new Rectangle(0, 0, (int)(num2 + 0.5), (int)(num + 0.5));
    }
    return this.contentBounds;
}

/// <summary>
/// This is float division, so a ReferenceHeight of 0 yields infinity or NaN rather than an
/// exception.
/// </summary>
internal float ComputeWidthScale()
{
    return ((float)(this.ImageWidthPixels())) / ((float)(this.ReferenceHeight()));
}

/// <summary>
/// It likewise returns infinity or NaN when ReferenceDepth is 0.
/// </summary>
internal float ComputeHeightScale()
{
    return ((float)(this.ReferenceWidth())) / ((float)(this.ReferenceDepth()));
}
}
