using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Valrozo.Barcodes.Writing.WindowsForms;

/// <summary>
/// Base for barcode renderers. It owns one drawing surface, created on first use and released in
/// Dispose; subclasses lay out the symbol in Arrange and may override the Paint steps.
/// </summary>
internal abstract class BarcodeRendererBase : IDisposable
{
    internal BarcodeObject Barcode;
    internal BarcodeLayout Metrics;
    private DrawingSurface currentSurface;
    internal abstract DrawingSurface Arrange(DrawingSurface surface, BarcodeLayout layout);
    private Point offset = default(Point);
    /// <summary>
    /// -1 is the starting value; nothing in this class reads it.
    /// </summary>
    private float scale = -1f;

    internal BarcodeRendererBase(BarcodeObject barcode)
    {
        Barcode = barcode;
        Metrics = new BarcodeLayout(barcode.BarcodeStyle);
    }

    public void Dispose()
    {
        // The field is cleared before disposing so a second Dispose call finds null and does
        // nothing.
        IDisposable previous = currentSurface;
        currentSurface = null;
        if (previous != null)
        {
            previous.Dispose();
        }
    }

    internal virtual Point Offset
    {
        get { return offset; }
        set { offset = value; }
    }

    internal virtual float Scale
    {
        get { return scale; }
        set { scale = value; }
    }

    internal BarcodeLayout Prepare(RenderContext context, Point origin)
    {
        // The surface is created and arranged only once; later calls reuse it and return the same
        // Metrics, so origin has no effect after the first call.
        if (currentSurface == null)
        {
            currentSurface = context.a().a();
            Arrange(currentSurface, Metrics);
        }
        return Metrics;
    }

    internal virtual void Draw(RenderContext context, Point origin)
    {
        // Prepare must run first, because everything below reads currentSurface and Metrics.
        Prepare(context, origin);
        context.a(new gy(currentSurface, Metrics));
        Painter painter = context.a();
        RenderPass pass = new RenderPass(currentSurface, Barcode, Metrics, painter, origin);
        // The painter state is saved before any rotation or translation, and the finally block
        // restores it even when Paint throws, so transforms never leak to the next draw.
        object state = painter.b();
        context.a(pass);
        // Rotation is skipped when the pass reports c(); otherwise the painter is moved to origin
        // and turned before painting.
        if (!pass.c())
        {
            ApplyRotation(painter, origin);
        }
        try
        {
            Paint(painter, currentSurface, Metrics);
        }
        finally
        {
            painter.a(state);
        }
    }

    /// <summary>
    /// Every case moves the painter to origin. Only 90, 180 and 270 degrees also rotate, so any
    /// other angle draws unrotated at origin.
    /// </summary>
    private void ApplyRotation(Painter painter, Point origin)
    {
        switch (Barcode.BarcodeStyle.RotationAngle)
        {
            case RotationAngle.Degree90:
                painter.a((float)origin.X, (float)origin.Y);
                painter.a(90f);
                return;
            case RotationAngle.Degree180:
                painter.a((float)origin.X, (float)origin.Y);
                painter.a(180f);
                return;
            case RotationAngle.Degree270:
                painter.a((float)origin.X, (float)origin.Y);
                painter.a(270f);
                return;
            default:
                painter.a((float)origin.X, (float)origin.Y);
                return;
        }
    }

    internal void DrawDebugGuides(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
        // When ap.g() is true the guides are not drawn.
        if (ap.g())
        {
            return;
        }
        RectangleF bounds = surface.a();
        // Two red lines are drawn at one third and two thirds of (Top + Bottom). For bounds Top 0
        // and Bottom 90 they fall at y 30 and y 60.
        painter.a(Color.Red, 1f, bounds.Left + 1f, (bounds.Bottom + bounds.Top) / 3f, bounds.Right + 1f, (bounds.Bottom + bounds.Top) / 3f);
        painter.a(Color.Red, 1f, bounds.Left + 1f, (bounds.Bottom + bounds.Top) * 2f / 3f, bounds.Right + 1f, (bounds.Bottom + bounds.Top) * 2f / 3f);
    }

    internal virtual void MeasureLayout(DrawingSurface surface, BarcodeLayout layout)
    {
        // ReferenceHeight takes the outer width and ReferenceDepth the outer height.
        // ReferenceWidth is what remains of the content height after the visible label and text
        // bands are taken off.
        layout.OuterBounds(BarcodeLayout.ToRoundedRectangle(surface.a()));
        layout.InnerBounds(layout.OuterBounds());
        layout.ReferenceHeight(layout.OuterBounds().Width);
        layout.ReferenceDepth(layout.OuterBounds().Height);
        // For example, a content height of 100 with a label of 12 plus 4 spacing and text of 10
        // plus 2 spacing leaves 72.
        float height = layout.ComputeContentHeight();
        if (Barcode.BarcodeStyle.TopLabel.Visible)
        {
            height -= layout.TopLabelHeight();
            height -= layout.TopLabelSpacing();
        }
        if (Barcode.BarcodeStyle.TextVisible)
        {
            height -= layout.TextHeight();
            height -= layout.TextSpacing();
        }
        layout.ReferenceWidth(height);
    }

    /// <summary>
    /// The order matters. Each step may translate the surface for the next one: margin first, then
    /// border, then label, so the text and overlay land inside them.
    /// </summary>
    internal virtual void Paint(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
        // An empty BackgroundColor means no fill, leaving the background transparent.
        if (!Barcode.BarcodeStyle.BackgroundColor.IsEmpty)
        {
            painter.a(Barcode.BarcodeStyle.BackgroundColor, (RectangleF)Metrics.GetContentBounds());
        }
        Point marginOrigin = layout.MarginOrigin();
        ApplyTranslation(surface, layout, marginOrigin.X, marginOrigin.Y);
        PaintBorders(painter, surface, layout);
        PaintTopLabel(painter, surface, layout);
        PaintOverlay(painter, surface, layout);
        if (!Barcode.BarcodeStyle.ForeColor.IsEmpty)
        {
            surface.a(Barcode.BarcodeStyle.ForeColor);
        }
        PaintText(painter, surface, layout);
        DrawDebugGuides(painter, surface, layout);
    }

    internal virtual string FormatText(string text)
    {
        return text;
    }

    internal virtual void PaintText(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
        if (Barcode.BarcodeStyle.TextVisible)
        {
            PaintMainText(painter, surface, layout);
        }
    }

    internal virtual void PaintBorders(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
        if (!Barcode.BarcodeStyle.Border.Visible)
        {
            return;
        }

        RectangleF bounds = surface.a();
        float left = layout.BorderThicknessLeft();
        float top = Metrics.BorderThicknessTop();
        float right = Metrics.BorderThicknessRight();
        float bottom = Metrics.BorderThicknessBottom();
        // The border frame spans the surface plus the margins and thicknesses on both sides. It
        // also grows taller for the visible label and text bands, so it encloses them.
        float vertical = layout.BorderMarginTop() + layout.BorderMarginBottom() + bottom + top;
        float horizontal = layout.BorderMarginLeft() + layout.BorderMarginRight() + left + right;
        float width = bounds.Width + horizontal;
        float height = bounds.Height + vertical;

        if (Barcode.BarcodeStyle.TopLabel.Visible)
        {
            height += layout.TopLabelHeight() + layout.TopLabelSpacing();
        }
        if (Barcode.BarcodeStyle.TextVisible)
        {
            height += layout.TextSpacing() + layout.TextHeight();
        }

        // Each side is drawn only when its thickness is non-zero. Lines are centred half a
        // thickness inward, so a 4 px left border covers X to X + 4.
        if (Barcode.BarcodeStyle.Border.Thickness.Left != 0f)
        {
            painter.a(Barcode.BarcodeStyle.Border.Color, left, bounds.X + left / 2f, bounds.Y, bounds.X + left / 2f, bounds.Y + height);
        }
        if (Barcode.BarcodeStyle.Border.Thickness.Top != 0f)
        {
            painter.a(Barcode.BarcodeStyle.Border.Color, top, bounds.X, bounds.Y + top / 2f, bounds.X + width, bounds.Y + top / 2f);
        }
        if (Barcode.BarcodeStyle.Border.Thickness.Right != 0f)
        {
            painter.a(Barcode.BarcodeStyle.Border.Color, right, bounds.X + width - right / 2f, bounds.Y, bounds.X + width - right / 2f, bounds.Y + height);
        }
        if (Barcode.BarcodeStyle.Border.Thickness.Bottom != 0f)
        {
            painter.a(Barcode.BarcodeStyle.Border.Color, bottom, bounds.X, bounds.Y + height - bottom / 2f, bounds.X + width, bounds.Y + height - bottom / 2f);
        }

        // The surface is shifted past the left and top margin and border so that later content
        // starts inside the frame.
        ApplyTranslation(surface, layout, layout.BorderMarginLeft() + layout.BorderThicknessLeft(), layout.BorderMarginTop() + layout.BorderThicknessTop());
    }

    internal virtual void PaintMainText(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
        if (!Barcode.BarcodeStyle.TextVisible)
        {
            return;
        }
        RectangleF bounds = surface.a();
        // The text band sits below the surface bounds, separated from them by TextSpacing.
        RectangleF textBounds = new RectangleF(bounds.X, bounds.Y + bounds.Height + layout.TextSpacing(), bounds.Width, layout.TextHeight());
        using (StringFormat format = new StringFormat())
        {
            format.Alignment = Barcode.BarcodeStyle.TextAlignment;
            painter.a(FormatText(Barcode.Code), Barcode.BarcodeStyle.TextFont, Barcode.BarcodeStyle.TextColor, textBounds, format);
        }
    }

    internal virtual void PaintOverlay(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
    }

    internal virtual void PaintTopLabel(Painter painter, DrawingSurface surface, BarcodeLayout layout)
    {
        if (!Barcode.BarcodeStyle.TopLabel.Visible)
        {
            return;
        }
        RectangleF bounds = surface.a();
        PointF labelOrigin = layout.LabelOrigin();
        RectangleF labelBounds = new RectangleF(labelOrigin.X, labelOrigin.Y, bounds.Width, layout.TopLabelHeight());
        using (StringFormat format = new StringFormat())
        {
            format.Alignment = Barcode.BarcodeStyle.TopLabel.TextAlignment;
            painter.a(Barcode.BarcodeStyle.TopLabel.Text, Barcode.BarcodeStyle.TopLabel.Font, Barcode.BarcodeStyle.TopLabel.ForeColor, labelBounds, format);
        }
        // The surface is shifted down by TopLabelHeight plus TopLabelSpacing. Content after the
        // label is offset by the label band height.
        ApplyTranslation(surface, layout, 0f, layout.TopLabelHeight() + layout.TopLabelSpacing());
    }

    /// <summary>
    /// Applies a pure translation matrix; the Matrix is disposed once the surface has been given
    /// it.
    /// </summary>
    private static void ApplyTranslation(DrawingSurface surface, BarcodeLayout layout, float x, float y)
    {
        using (Matrix matrix = new Matrix(1f, 0f, 0f, 1f, x, y))
        {
            surface.a(matrix);
        }
    }
}
