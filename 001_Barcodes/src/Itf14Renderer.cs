/*
 * Draws a symbol from the start pattern, paired data patterns and stop pattern of
 * DeliveryPointBarcode, each a string of binary digits, with all bars at full height. Each start
 * and stop bit takes one barWidth, and a set bit draws a bar there.
 */
using Valrozo.Barcodes;
internal class Itf14Renderer : BarcodeRenderer
{
    internal Itf14Renderer(Valrozo.Barcodes.BarcodeObject barcodeObject) : base(barcodeObject)
    {
    }

    internal override BarcodeGeometry DrawSymbol(BarcodeGeometry geometry, BarcodeRenderer2 renderer)
    {
        // Single-bit masks for positions 0 to 14, so patterns of up to fifteen characters can be
        // tested.
        int[] bitMasks = new int[] {1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384};

        System.Drawing.PointF origin = default(System.Drawing.PointF);
        float barWidth = renderer.GetDimensionWidth();
        float x = origin.X;
        float bottom = origin.Y + renderer.GetBarHeight();

        DeliveryPointBarcode source = new DeliveryPointBarcode(Barcode.Code);
        string pattern = source.GetStartPattern();
        int value = System.Convert.ToInt32(pattern, 2);

        // Walking from the highest bit down reads the binary string from its first character, and
        // (mask & value) >> bit yields 0 or 1.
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

        System.Collections.Generic.IEnumerator<string> pairs = source.GetEnumerator();
        while (pairs.MoveNext())
        {
            string barPattern = pairs.Current;
            int barValue = System.Convert.ToInt32(barPattern, 2);
            pairs.MoveNext();
            string spacePattern = pairs.Current;
            int spaceValue = System.Convert.ToInt32(spacePattern, 2);

            for (int bit = barPattern.Length - 1; bit >= 0; bit--)
            {
                float left = x;
                float top = origin.Y;
                // A set bit widens the bar to barWidth * WideNarrowRatio, and a clear bit leaves
                // it at barWidth; with a ratio of 3 and a barWidth of 2, widths are 6 and 2.
                x += barWidth + barWidth * ((bitMasks[bit] & barValue) >> bit) * (Barcode.BarcodeStyle.WideNarrowRatio - 1f);
                geometry.AddRectangle(new System.Drawing.RectangleF(left, top, x - left, bottom - top));

                // The space after each bar takes its width from the same bit position of the
                // second pattern in the pair, so the two patterns interleave as bar, space, bar.
                x += barWidth + barWidth * ((bitMasks[bit] & spaceValue) >> bit) * (Barcode.BarcodeStyle.WideNarrowRatio - 1f);
            }
        }

        pattern = source.GetStopPattern();
        value = System.Convert.ToInt32(pattern, 2);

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

        base.MeasureArea(geometry, renderer);

        return geometry;
    }
}
