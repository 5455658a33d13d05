/*
 * Draws the patterns of Matrix2Of5PatternEncoder as full-height bars, one barWidth per pattern
 * character, with '1' drawing a bar and '0' leaving a gap.
 */
using Valrozo.Barcodes;
internal class Matrix2Of5Renderer : BarcodeRenderer
{
    internal Matrix2Of5Renderer(Valrozo.Barcodes.BarcodeObject barcodeObject) : base(barcodeObject)
    {
    }

    internal override BarcodeGeometry DrawSymbol(BarcodeGeometry geometry, BarcodeRenderer2 renderer)
    {
        // The masks cover bit positions 0 to 14, enough for patterns of up to fifteen characters.
        int[] bitMasks = new int[] {1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384};

        System.Drawing.PointF origin = default(System.Drawing.PointF);

        float barWidth = renderer.GetDimensionWidth();
        float x = origin.X;
        float bottom = origin.Y + renderer.GetBarHeight();

        Matrix2Of5PatternEncoder encoder = new Matrix2Of5PatternEncoder(Barcode.Code);

        foreach (string pattern in encoder)
        {
            int value = System.Convert.ToInt32(pattern, 2);

            // Reading from the highest bit walks the string from its first character, and a wide
            // bar such as "11" becomes two adjacent rectangles: "110" draws at x = 0 and x =
            // barWidth and leaves the third slot empty.
            for (int bit = pattern.Length - 1; bit >= 0; bit--)
            {
                if ((bitMasks[bit] & value) >> bit != 0)
                {
                    float left = x;
                    float top = origin.Y;
                    x += barWidth;
                    geometry.AddRectangle(new System.Drawing.RectangleF(left, top, x - left, bottom - top));
                }
                else
                {
                    x += barWidth;
                }
            }
        }

        base.MeasureArea(geometry, renderer);

        return geometry;
    }
}
