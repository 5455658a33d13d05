/// <summary>
/// Draws the barcode as vertical bars. Each character of each line from BarcodeLines moves x right
/// by one module width, and any character other than '0' adds a full-height rectangle through
/// surface.a. The base class then measures the layout.
/// </summary>
internal class BarcodeBarRenderer : BarcodeRendererBase
{
    internal BarcodeBarRenderer(Valrozo.Barcodes.Writing.WindowsForms.BarcodeObject barcode) : base(barcode)
    {
    }

    internal override DrawingSurface Arrange(DrawingSurface surface, BarcodeLayout layout)
    {
        System.Drawing.PointF origin = default(System.Drawing.PointF);
        float moduleWidth = layout.DimensionXPixels();
        // x is never reset between lines, so the lines are laid end to end.
        float x = origin.X;
        float bottom = origin.Y + layout.BarHeightPixels();
        BarcodeLines lines = new BarcodeLines(Barcode.Code);

        foreach (string line in lines)
        {
            for (int index = 0; index < line.Length; index++)
            {
                if (line[index] != '0')
                {
                    float left = x;
                    float top = origin.Y;
                    x += moduleWidth;
                    // With moduleWidth 2 and x at 4, this gives left 4 and width 2.
                    float width = x - left;
                    float height = bottom - top;
                    surface.a(new System.Drawing.RectangleF(left, top, width, height));
                }
                else
                {
                    x += moduleWidth;
                }
            }
        }

        base.MeasureLayout(surface, layout);
        return surface;
    }
}
