/*
 * Builds a barcode's vector geometry once and paints it, with its frame and labels, on a canvas.
 * Prepare has the subclass's DrawSymbol fill a cached geometry and the shared Layout metrics, and
 * that geometry lives until Dispose. Render saves canvas state, applies designer state or
 * rotation, runs DrawContent and restores state even on failure. DrawContent scales the geometry,
 * then moves it by the margin origin, the border and the top label in turn, so later steps are
 * placed from its final bounds.
 */
using BarcodeCanvas = ITransform;
using BarcodePainter = IPainter;
using System;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Barcodes;

internal abstract class BarcodeRenderer : IDisposable
{
    /// <summary>
    /// Subclasses add the symbol's shapes to the given geometry and fill the metrics; here it runs
    /// only from Prepare, on a fresh geometry.
    /// </summary>
    internal abstract BarcodeGeometry DrawSymbol(BarcodeGeometry graphics, BarcodeRenderer2 metrics);

    internal BarcodeObject Barcode;
    /// <summary>
    /// Created from the barcode here; a subclass constructor may replace it after adjusting the
    /// style. DrawSymbol fills this instance and every drawing step reads it.
    /// </summary>
    internal BarcodeRenderer2 Layout;

    #region Fields

    /// <summary>
    /// Null until Prepare builds it, then reused by each Render until Dispose releases it.
    /// </summary>
    private BarcodeGeometry geometry;

    #endregion

    internal BarcodeRenderer(BarcodeObject barcodeObject)
    {
        this.Barcode = barcodeObject;
        this.Layout = new BarcodeRenderer2(barcodeObject);
    }

    public void Dispose()
    {
        if (this.geometry != null)
        {
            this.geometry.Dispose();
            this.geometry = null;
        }
    }
    
    internal virtual Point Origin
    {
        get { return this.origin; }
        set { this.origin = value; }
    }

    internal virtual float Scale
    {
        get { return this.scale; }
        set { this.scale = value; }
    }

    /// <summary>
    /// Builds the geometry only on the first call after construction or Dispose. Later calls return
    /// the same Layout without redrawing, so changes to the code or style made after that are not
    /// picked up until Dispose.
    /// </summary>
    internal BarcodeRenderer2 Prepare(BarcodePainter designer, Point p)
    {
        if (this.geometry == null)
        {
            this.geometry = designer.Surface.CreateGeometry();
            this.DrawSymbol(this.geometry, this.Layout);
        }
        return this.Layout;
    }

    internal virtual void Render(BarcodePainter designer, Point p)
    {
        this.Prepare(designer, p);
        designer.OnEvent(new BarcodeRenderEventArgs(this.geometry, this.Layout));
        BarcodeCanvas oc = designer.Surface;
        DrawingEventArgs args = new DrawingEventArgs(this.geometry, this.Barcode, this.Layout, oc, p);
        // The saved state is restored in the finally block, so transforms set by ApplyState or
        // ApplyRotation do not leak into later drawing on this canvas.
        object container = oc.Save();
        designer.ApplyState(args);
        // When the designer state has already transformed the canvas, both the move to p and the
        // rotation are skipped.
        if (!args.IsTransformed())
        {
            this.ApplyRotation(oc, p);
        }
        try
        {
            this.DrawContent(oc, this.geometry, this.Layout);
        }
        catch (Exception ex) 
        {
            // A failure in DrawContent is not rethrown: it is logged when the diagnostic log is
            // enabled and otherwise dropped.
            if (DiagnosticLog<LibraryNameProvider>.IsEnabled())
            {
                DiagnosticLog<LibraryNameProvider>.Write("{119E6B6F-413C-41CC-A948-BBE9DC975215}", "131", ex);
            }
        }
        finally 
        {
            oc.Restore(container);
        }
    }

    /// <summary>
    /// Returns null here; subclasses override it to return the strings of 0 and 1 that
    /// BarPatternRenderer turns into bars.
    /// </summary>
    internal virtual IEnumerable<string> GetEncodedPatterns()
    {
        return null;
    }

    private Point origin = new Point();
    private float scale = -1;

    /// <summary>
    /// Each case first moves the origin to p, so the symbol rotates about p. An angle that is not
    /// listed gets the translation alone, like Degree0.
    /// </summary>
    private void ApplyRotation(BarcodeCanvas graphics, Point p)
    {
        switch (this.Barcode.BarcodeStyle.RotationAngle)
        {
            case RotationAngle.Degree0:
                graphics.TranslateTransform(p.X, p.Y);
                break;
            case RotationAngle.Degree90:
                graphics.TranslateTransform(p.X, p.Y);
                graphics.RotateTransform(90);
                break;
            case RotationAngle.Degree180:
                graphics.TranslateTransform(p.X, p.Y);
                graphics.RotateTransform(180);
                break;
            case RotationAngle.Degree270:
                graphics.TranslateTransform(p.X, p.Y);
                graphics.RotateTransform(270);
                break;
            default:
                graphics.TranslateTransform(p.X, p.Y);
                break;
        }
    }

    internal void DrawGuides(BarcodeCanvas graphics, BarcodeGeometry g,
        BarcodeRenderer2 metrics)
    {
        // The guides are drawn only when ConditionGate reports its condition as not met. Their y
        // uses Top plus Bottom, not the height: with Top 10 and Bottom 40, the red lines fall at
        // about 16.7 and 33.3.
        if (!ConditionGate.IsConditionMet())
        {
            RectangleF imageRect = g.GetBounds();

            graphics.DrawLine(Color.Red, 2, imageRect.Left + 1,
               (imageRect.Bottom + imageRect.Top) / 3, imageRect.Right + 1,
               (imageRect.Bottom + imageRect.Top) / 3);

            graphics.DrawLine(Color.Red, 2, imageRect.Left + 1,
                (imageRect.Bottom + imageRect.Top) * 2 / 3,
                imageRect.Right + 1,
                (imageRect.Bottom + imageRect.Top) * 2 / 3);
        }
    }

    /// <summary>
    /// BarPatternRenderer calls this after adding its bars. It stores the rounded bounds as the
    /// barcode bounds, label bounds and original size. pixelWidth starts from the total height and
    /// loses the vertical items; pixelHeight starts from the image width and loses the horizontal
    /// ones. Example: a total height of 100, a top label of 12 with spacing 3 and margins of 10
    /// leave 75.
    /// </summary>
    internal virtual void MeasureArea(BarcodeGeometry graphics, BarcodeRenderer2 metrics)
    {
        metrics.SetBarcodeBounds(BarcodeRenderer2.ToRoundedRectangle(graphics.GetBounds()));
        metrics.SetLabelBounds(metrics.GetBarcodeBounds());
        metrics.SetOriginalWidth(metrics.GetBarcodeBounds().Width);
        metrics.SetOriginalHeight(metrics.GetBarcodeBounds().Height);
        float pixelWidth = metrics.GetTotalHeight();
        float pixelHeight = metrics.GetImageWidthPixels();
        if (this.Barcode.BarcodeStyle.TopLabel.Visible)
        {
            pixelWidth -= metrics.GetTopLabelHeight();
            pixelWidth -= metrics.GetTopLabelSpacing();
        }
        if (this.Barcode.BarcodeStyle.BottomLabel.Visible)
        {
            pixelWidth -= metrics.GetBottomLabelHeight();
            pixelWidth -= metrics.GetBottomLabelSpacing();
        }
        if (this.Barcode.BarcodeStyle.TextVisible)
        {
            pixelWidth -= metrics.GetTextHeight();
            pixelWidth -= metrics.GetTextSpaceHeight();
        }
        pixelWidth -= metrics.VerticalPixels(Barcode.BarcodeStyle.Margins.Top +
            Barcode.BarcodeStyle.Margins.Bottom);
        pixelHeight -= metrics.HorizontalPixels(Barcode.BarcodeStyle.Margins.Left +
            Barcode.BarcodeStyle.Margins.Right);
        if (this.Barcode.BarcodeStyle.Border.Visible)
        {
            // The vertical deduction takes the top and bottom margins, the horizontal one the left
            // and right margins.
            pixelWidth -= metrics.GetBorderTopMargin() + metrics.GetBorderBottomMargin() +
                metrics.GetBorderTopThickness() + metrics.GetBorderBottomThickness();
            pixelHeight -= metrics.GetBorderLeftMargin() + metrics.GetBorderRightMargin()
                + metrics.GetBorderLeftThickness() + metrics.GetBorderRightThickness();
        }
        // The vertical remainder goes to SetWidthScale and the horizontal one to SetHeightScale.
        metrics.SetWidthScale(pixelWidth);
        metrics.SetHeightScale(pixelHeight);
    }

    internal virtual void DrawContent(BarcodeCanvas graphics, BarcodeGeometry g, BarcodeRenderer2 metrics)
    {
        // The background is filled on the canvas first, over the layout's image rectangle, so
        // everything else paints on top of it.
        if (!this.Barcode.BarcodeStyle.BackgroundColor.IsEmpty)
            graphics.FillRectangle(this.Barcode.BarcodeStyle.BackgroundColor, Layout.GetImageRectangle());

        // A ratio of zero or below falls back to 1 on that axis, so the geometry is never
        // collapsed or mirrored. BestFit uses the smaller ratio on both axes: with width 1.5 and
        // height 0.8, both axes scale by 0.8.
        float width = metrics.GetWidthRatio();
        float height = metrics.GetHeightRatio();
        ImageFitMode imageFitMode = this.Barcode.BarcodeStyle.ImageFitMode;
        switch (imageFitMode)
        {
            case ImageFitMode.None:
            case ImageFitMode.Flow:
                break;
            case ImageFitMode.FitWidth:
                ScaleTransform(metrics, g, width > 0 ? width : 1, 1);
                metrics.SetLabelBounds(BarcodeRenderer2.ToRoundedRectangle(g.GetBounds()));
                break;
            case ImageFitMode.FitHeight:
                ScaleTransform(metrics, g, 1, height > 0 ? height : 1);
                metrics.SetLabelBounds(BarcodeRenderer2.ToRoundedRectangle(g.GetBounds()));
                break;
            case ImageFitMode.FitWidthHeight:
                ScaleTransform(metrics, g,
                    width > 0 ? width : 1, height > 0 ? height : 1);
                metrics.SetLabelBounds(BarcodeRenderer2.ToRoundedRectangle(g.GetBounds()));
                break;
            case ImageFitMode.BestFit:
                float ratio = Math.Min(height, width);
                ScaleTransform(metrics, g, ratio > 0 ? ratio : 1,
                    ratio > 0 ? ratio : 1);
                metrics.SetLabelBounds(BarcodeRenderer2.ToRoundedRectangle(g.GetBounds()));
                break;
        }
        {
            // translate cordinates system origin so that the drawing
            // can be located proper place but we have to remember that
            // all margins should be applied when translating the
            // origin point
            Translate(g, metrics, metrics.GetMarginOrigin().X, metrics.GetMarginOrigin().Y);
        }

        // Order matters: DrawBorder moves the geometry inside the border and DrawTopLabel moves it
        // below the label. The bottom label and code text therefore read bounds that already
        // include both shifts.
        DrawBorder(graphics, g, metrics);
        DrawTopLabel(graphics, g, metrics);
        DrawBottomLabel(graphics, g, metrics);

        Color foreColor = this.Barcode.BarcodeStyle.ForeColor;

        // The fore color goes to the geometry only when it is set. The border and labels use their
        // own colors and are drawn before it.
        if (!foreColor.IsEmpty)
            g.SetColor(this.Barcode.BarcodeStyle.ForeColor);
    
        DrawText(graphics, g, metrics);
        DrawGuides(graphics, g, metrics);
    }

    /// <summary>
    /// Returns the code unchanged; subclasses override it to change the text drawn under the
    /// symbol.
    /// </summary>
    internal virtual string TransformText(string code)
    {
        return code;
    }

    internal virtual void DrawText(BarcodeCanvas graphics, BarcodeGeometry g, BarcodeRenderer2 metrics)
    {
        if (this.Barcode.BarcodeStyle.TextVisible)
            this.DrawCodeText(graphics, g, metrics);
    }

    /// <summary>
    /// The frame is the geometry bounds widened by both border margins and thicknesses, and made
    /// taller by each visible label, its spacing and the code text. Each side is drawn only when
    /// its Thickness entry is non-zero, and is offset by half its width: a left thickness of 4 at X
    /// 10 strokes at 12, covering 10 to 14.
    /// </summary>
    internal virtual void DrawBorder(BarcodeCanvas graphics, BarcodeGeometry g, BarcodeRenderer2 metrics)
    {
        if (!this.Barcode.BarcodeStyle.Border.Visible)
            return;
        RectangleF bounds = g.GetBounds();
        float leftThickness = metrics.GetBorderLeftThickness();
        float topThickness = this.Layout.GetBorderTopThickness();
        float rightThickness = this.Layout.GetBorderRightThickness();
        float bottomThickness = this.Layout.GetBorderBottomThickness();
        float vertical = metrics.GetBorderTopMargin() + metrics.GetBorderBottomMargin() +
            bottomThickness + topThickness;
        float horizontal = metrics.GetBorderLeftMargin() + metrics.GetBorderRightMargin() +
            leftThickness + rightThickness;
        float totalWidth = bounds.Width + horizontal;
        float totalHeight = bounds.Height + vertical;
        if (this.Barcode.BarcodeStyle.TopLabel.Visible)
            totalHeight += metrics.GetTopLabelHeight() + metrics.GetTopLabelSpacing();
        if (this.Barcode.BarcodeStyle.BottomLabel.Visible)
            totalHeight += metrics.GetBottomLabelHeight() + metrics.GetBottomLabelSpacing();
        if (this.Barcode.BarcodeStyle.TextVisible)
            totalHeight += metrics.GetTextSpaceHeight() + metrics.GetTextHeight();
        if (this.Barcode.BarcodeStyle.Border.Thickness.Left != 0)
            graphics.DrawLine(this.Barcode.BarcodeStyle.Border.Color, leftThickness,
                bounds.X + leftThickness / 2, bounds.Y,
                bounds.X + leftThickness / 2, bounds.Y + totalHeight);
        if (this.Barcode.BarcodeStyle.Border.Thickness.Top != 0)
            graphics.DrawLine(this.Barcode.BarcodeStyle.Border.Color, topThickness,
                bounds.X, bounds.Y + topThickness / 2,
                bounds.X + totalWidth, bounds.Y + topThickness / 2);
        if (this.Barcode.BarcodeStyle.Border.Thickness.Right != 0)
            graphics.DrawLine(this.Barcode.BarcodeStyle.Border.Color, rightThickness,
                bounds.X + totalWidth - rightThickness / 2, bounds.Y,
                bounds.X + totalWidth - rightThickness / 2, bounds.Y + totalHeight);
        if (this.Barcode.BarcodeStyle.Border.Thickness.Bottom != 0)
            graphics.DrawLine(this.Barcode.BarcodeStyle.Border.Color, bottomThickness,
                bounds.X, bounds.Y + totalHeight - bottomThickness / 2,
                bounds.X + totalWidth, bounds.Y + totalHeight - bottomThickness / 2);
        // The geometry then shifts right and down by the left and top margin plus thickness, so
        // the symbol sits inside the frame.
        Translate(g, metrics, metrics.GetBorderLeftMargin() + metrics.GetBorderLeftThickness(),
            metrics.GetBorderTopMargin() + metrics.GetBorderTopThickness());
    }

    /// <summary>
    /// The text box sits below the geometry bounds, separated by the text space height. It is as
    /// wide as the geometry and GetTextHeight tall, and holds TransformText of the code, aligned by
    /// the style.
    /// </summary>
    internal virtual void DrawCodeText(BarcodeCanvas go, BarcodeGeometry gk, BarcodeRenderer2 gm)
    {
        if (!this.Barcode.BarcodeStyle.TextVisible) return;
        RectangleF bounds = gk.GetBounds();
        RectangleF rect = new RectangleF(bounds.X,
            bounds.Y + bounds.Height + gm.GetTextSpaceHeight(),
            bounds.Width, gm.GetTextHeight());
        using (StringFormat g = new StringFormat())
        {
            g.Alignment = Barcode.BarcodeStyle.TextAlignment;
            go.DrawString(this.TransformText(Barcode.Code), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, rect, g);
        }
    }

    internal virtual void DrawBottomLabel(BarcodeCanvas graphics, BarcodeGeometry gk, BarcodeRenderer2 metrics)
    {
        // A label built without a font takes no room and draws nothing.
        if (!this.Barcode.BarcodeStyle.BottomLabel.Visible || this.Barcode.BarcodeStyle.BottomLabel.Font == null)
            return;
        RectangleF bounds = gk.GetBounds();
        // The label box starts at the point GetTextPoint gives for the current bounds. It is as
        // wide as the geometry and as tall as the bottom label.
        PointF y = metrics.GetTextPoint(bounds);
        RectangleF a = new RectangleF(y.X, y.Y, bounds.Width,
            metrics.GetBottomLabelHeight());
        using (StringFormat g = new StringFormat())
        {
            g.Alignment = Barcode.BarcodeStyle.BottomLabel.TextAlignment;
            graphics.DrawString(Barcode.BarcodeStyle.BottomLabel.Text,
                        Barcode.BarcodeStyle.BottomLabel.Font,
                        Barcode.BarcodeStyle.BottomLabel.ForeColor, a, g);
        }
    }

    internal virtual void DrawTopLabel(BarcodeCanvas graphics, BarcodeGeometry gk, BarcodeRenderer2 metrics)
    {
        if (!this.Barcode.BarcodeStyle.TopLabel.Visible) 
            return;
        RectangleF imageRect = gk.GetBounds();
        // The label is placed at the layout's content start, not at the geometry bounds. A null
        // font skips only the drawing; the translation below still runs and keeps the label's
        // room.
        PointF location = (PointF)metrics.GetContentStart();
        RectangleF a = new RectangleF(location.X, location.Y,
            imageRect.Width, metrics.GetTopLabelHeight());
        using (StringFormat g = new StringFormat())
        {
            g.Alignment = Barcode.BarcodeStyle.TopLabel.TextAlignment;
            if (Barcode.BarcodeStyle.TopLabel.Font != null)
                graphics.DrawString(Barcode.BarcodeStyle.TopLabel.Text,
                    Barcode.BarcodeStyle.TopLabel.Font,
                    Barcode.BarcodeStyle.TopLabel.ForeColor, a, g);
        }
        // The geometry moves down by the top label height and its spacing, to make room below the
        // top label.
        Translate(gk, metrics, 0d, metrics.GetTopLabelHeight() + metrics.GetTopLabelSpacing());
    }

    private static void Translate(BarcodeGeometry g, BarcodeRenderer2 metrics,
        double xs, double ys)
    {
        // Builds a pure translation matrix and applies it to the geometry in place; the matrix is
        // disposed once applied.
        using (System.Drawing.Drawing2D.Matrix m =
        new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, (float)xs,
        (float)ys))
        {
            g.Transform(m);
        }
    }

    private static void ScaleTransform(BarcodeRenderer2 metrics, BarcodeGeometry gk, float x, float y)
    {
        // The scale is about the coordinate origin, so geometry away from it moves as well as
        // resizes: a point at x 20 scaled by 0.5 lands at 10.
        using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix())
        {
            m.Scale(x, y);
            gk.Transform(m);
        }
    }
}
