/*
 * Draws the symbol as filled rectangles, one module of GetDimensionWidth for each pattern
 * character. Each string from GetEncodedPatterns is parsed as binary: set bits add a bar of full
 * bar height, and clear bits only advance x. MeasureArea then records the drawn bounds and the
 * space left over.
 */
using System;
using System.Drawing;
using Valrozo.Barcodes;

internal abstract class BarPatternRenderer : BarcodeRenderer
{
    internal BarPatternRenderer(BarcodeObject barcodeObject)
        : base(barcodeObject)
    { }

    internal override BarcodeGeometry DrawSymbol(BarcodeGeometry graphics, BarcodeRenderer2 metrics)
    {
        int bits = 0;
        int j = 0;
        PointF p = new PointF(0, 0);
        float x = metrics.GetDimensionWidth();
        float left = p.X;
        float y = p.Y + metrics.GetBarHeight();
        foreach (string s in this.GetEncodedPatterns()) 
        {
            bits = Convert.ToInt32(s, 2);
            j = s.Length - 1;
            // Bits are read from the highest down, so characters go left to right: "101" gives
            // bits 5, which draws bar, gap, bar.
            for (; j >= 0; j--)
                if (((1 << j) & bits) != 0) 
                {
                    float barLeft = left;
                    float top = p.Y;
                    left = left + x;
                    float w = left - barLeft;
                    float h = y - top;
                    RectangleF rect = new RectangleF(barLeft, top, w, h);
                    graphics.AddRectangle(rect);
                }
                else
                {
                    left = left + x;
                }
        }
        base.MeasureArea(graphics, metrics);
        return graphics;
    }
}
