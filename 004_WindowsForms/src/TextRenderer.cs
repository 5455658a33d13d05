/*
 * Draws the barcode as a grid of square modules by walking its character sequence from the
 * renderer's offset, then has the base class measure the layout.
 */
using Valrozo.Barcodes.Writing.WindowsForms;
using System.Drawing;

/// <summary>
/// This class represents the rendering of the one-dimensional barcode content.
/// </summary>
internal class TextRenderer : BarcodeRendererBase {

    public TextRenderer(BarcodeObject barcode) : base(barcode) { }

    internal override DrawingSurface Arrange(DrawingSurface surface, BarcodeLayout layout) {

        PointF p = (PointF)this.Offset;
        // Width and height both come from DimensionXPixels, so every module is a square of that
        // size.
        float w = layout.DimensionXPixels(), h = layout.DimensionXPixels(), x = p.X, y = p.Y;

        foreach (char c in new CharSequence(this.Barcode))
        {
            // Characters other than '0', '1' and newline are skipped without moving the cursor.
            switch (c)
            {
                case '0': { x += w; break; }
                case '1': { surface.FillRectangle(new RectangleF(x, y, w, h)); x += w; break; }
                // A newline starts the next row one module lower, back at the offset's x.
                case '\n': { y += h; x = p.X; break; }
            }
        }

        base.MeasureLayout(surface, layout);
        return surface;
    }
}
