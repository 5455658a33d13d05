using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Valrozo.Barcodes;

/// <summary>
/// Target that a renderer draws on: it hands out the drawing surface, learns the measured size
/// before drawing (OnEvent) and may transform the surface itself (ApplyState).
/// </summary>
internal interface IPainter : IDisposable
{
    ITransform Surface { get; }

    void OnEvent(EventArgs e);

    void ApplyState(DrawingEventArgs context);
}

/// <summary>
/// Drawing surface with the state and transform calls the renderers use.
/// </summary>
internal interface ITransform
{
    BarcodeGeometry CreateGeometry();

    object Save();

    void Restore(object state);

    void TranslateTransform(float dx, float dy);

    void RotateTransform(float angle);

    void DrawLine(Color color, float width, float x1, float y1, float x2, float y2);

    void FillRectangle(Color color, RectangleF rect);

    void DrawString(string text, Font font, Color color, RectangleF layout, StringFormat format);

    void DrawString(string text, Font font, Color color, float x, float y);

    SizeF MeasureString(string text, Font font);
}

/// <summary>
/// Surface over a System.Drawing Graphics; the Graphics may be set after creation (SetTarget).
/// </summary>
internal class GraphicsRenderer : ITransform
{
    private Graphics graphics;

    internal GraphicsRenderer(Graphics graphics)
    {
        this.graphics = graphics;
    }

    internal void SetTarget(Graphics graphics)
    {
        this.graphics = graphics;
    }

    public BarcodeGeometry CreateGeometry()
    {
        return new BarcodeGeometry(this);
    }

    public object Save()
    {
        return graphics.Save();
    }

    public void Restore(object state)
    {
        graphics.Restore((GraphicsState)state);
    }

    public void TranslateTransform(float dx, float dy)
    {
        graphics.TranslateTransform(dx, dy);
    }

    public void RotateTransform(float angle)
    {
        graphics.RotateTransform(angle);
    }

    public void DrawLine(Color color, float width, float x1, float y1, float x2, float y2)
    {
        using (Pen pen = new Pen(color, width))
            graphics.DrawLine(pen, x1, y1, x2, y2);
    }

    public void FillRectangle(Color color, RectangleF rect)
    {
        using (SolidBrush brush = new SolidBrush(color))
            graphics.FillRectangle(brush, rect);
    }

    public void DrawString(string text, Font font, Color color, RectangleF layout, StringFormat format)
    {
        using (SolidBrush brush = new SolidBrush(color))
            graphics.DrawString(text, font, brush, layout, format);
    }

    public void DrawString(string text, Font font, Color color, float x, float y)
    {
        using (SolidBrush brush = new SolidBrush(color))
            graphics.DrawString(text, font, brush, x, y);
    }

    public SizeF MeasureString(string text, Font font)
    {
        return graphics.MeasureString(text, font);
    }
}

/// <summary>
/// The bars of a symbol; the renderers only move and scale them, so each bar stays a rectangle.
/// SetColor fills them on the surface that created the geometry.
/// </summary>
internal class BarcodeGeometry : IDisposable
{
    private readonly ITransform surface;
    private List<RectangleF> bars = new List<RectangleF>();

    internal BarcodeGeometry(ITransform surface)
    {
        this.surface = surface;
    }

    internal void AddRectangle(RectangleF rect)
    {
        bars.Add(rect);
    }

    internal void AddBar(RectangleF rect)
    {
        AddRectangle(rect);
    }

    internal RectangleF GetBounds()
    {
        if (bars.Count == 0)
            return RectangleF.Empty;
        RectangleF bounds = bars[0];
        foreach (RectangleF bar in bars)
            bounds = RectangleF.Union(bounds, bar);
        return bounds;
    }

    internal void Transform(Matrix matrix)
    {
        for (int i = 0; i < bars.Count; i++)
        {
            PointF[] corners = { bars[i].Location, new PointF(bars[i].Right, bars[i].Bottom) };
            matrix.TransformPoints(corners);
            bars[i] = RectangleF.FromLTRB(Math.Min(corners[0].X, corners[1].X), Math.Min(corners[0].Y, corners[1].Y),
                Math.Max(corners[0].X, corners[1].X), Math.Max(corners[0].Y, corners[1].Y));
        }
    }

    internal void SetColor(Color color)
    {
        foreach (RectangleF bar in bars)
            surface.FillRectangle(color, bar);
    }

    public void Dispose()
    {
        bars = null;
    }
}

/// <summary>
/// Size and resolution of the image a renderer has measured.
/// </summary>
internal class MeasureInfo
{
    internal MeasureInfo(BarcodeRenderer2 layout)
        : this(layout.GetImageSize(), layout.GetDpiX(), layout.GetDpiY())
    {
    }

    internal MeasureInfo(SizeF measuredSize, float horizontalRes, float verticalRes)
    {
        MeasuredSize = measuredSize;
        HorizontalRes = horizontalRes;
        VerticalRes = verticalRes;
    }

    internal SizeF MeasuredSize { get; private set; }

    internal float HorizontalRes { get; private set; }

    internal float VerticalRes { get; private set; }
}

/// <summary>
/// Sent to the painter once the symbol is measured, before anything is drawn.
/// </summary>
internal class BarcodeRenderEventArgs : EventArgs
{
    internal BarcodeRenderEventArgs(BarcodeGeometry geometry, BarcodeRenderer2 layout)
        : this(geometry, new MeasureInfo(layout))
    {
    }

    internal BarcodeRenderEventArgs(BarcodeGeometry geometry, MeasureInfo info)
    {
        Geometry = geometry;
        Info = info;
    }

    internal BarcodeGeometry Geometry { get; private set; }

    internal MeasureInfo Info { get; private set; }
}

/// <summary>
/// Sent to the painter before drawing; a painter that places the symbol itself sets Paint.
/// </summary>
internal class DrawingEventArgs : EventArgs
{
    internal DrawingEventArgs(BarcodeGeometry geometry, BarcodeObject barcode, BarcodeRenderer2 layout, ITransform transform, Point coord)
    {
        Geometry = geometry;
        Barcode = barcode;
        ImageSize = layout.GetImageSize();
        Transform = transform;
        Coord = coord;
    }

    internal BarcodeGeometry Geometry { get; private set; }

    internal BarcodeObject Barcode { get; private set; }

    internal SizeF ImageSize { get; private set; }

    internal ITransform Transform { get; private set; }

    internal Point Coord { get; private set; }

    internal bool Paint { get; set; }

    internal bool IsTransformed()
    {
        return Paint;
    }
}
