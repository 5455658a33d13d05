/*
 * Draws a bar symbol whose bars take one of four vertical shapes, chosen by the letters of each
 * pattern from BarPatternSequence. After drawing, it keeps that sequence's formatted code as the
 * caption text.
 */
using Valrozo.Barcodes;
internal class CaptionedBarRenderer : BarcodeRenderer
{
    /// <summary>
    /// Empty until DrawSymbol stores the formatted code; TransformText treats empty as no caption
    /// yet and defers to the base.
    /// </summary>
    private string caption = "";

    internal CaptionedBarRenderer(Valrozo.Barcodes.BarcodeObject barcodeObject) : base(barcodeObject)
    {
    }

    internal override string TransformText(string text)
    {
        if (this.caption == string.Empty)
        {
            return base.TransformText(text);
        }
        return this.caption;
    }

    internal override BarcodeGeometry DrawSymbol(BarcodeGeometry geometry, BarcodeRenderer2 renderer)
    {
        System.Drawing.PointF origin = default(System.Drawing.PointF);

        float barWidth = renderer.GetDimensionWidth();

        float x = origin.X;
        float top = origin.Y;
        // Splits the bar height at 43/125: with a height of 125, the short part is 43, lowerTop is
        // 43 and the long part is 82.
        float shortHeight = renderer.GetBarHeight() * 43f / 125f;
        float lowerTop = top + shortHeight;
        float longHeight = renderer.GetBarHeight() - shortHeight;

        BarPatternSequence sequence = new BarPatternSequence(Barcode.Code);

        foreach (string pattern in sequence)
        {
            for (int index = 0; index < pattern.Length; index++)
            {
                // With height 125, 'A' covers 0 to 82, 'D' covers 43 to 125, 'F' covers 0 to 125
                // and 'T' covers 43 to 86; any other letter draws nothing.
                switch (pattern[index])
                {
                    case 'A':
                        geometry.AddRectangle(new System.Drawing.RectangleF(x, origin.Y, barWidth, longHeight));
                        break;

                    case 'D':
                        geometry.AddRectangle(new System.Drawing.RectangleF(x, lowerTop, barWidth, longHeight));
                        break;

                    case 'F':
                        geometry.AddRectangle(new System.Drawing.RectangleF(x, origin.Y, barWidth, renderer.GetBarHeight()));
                        break;

                    case 'T':
                        geometry.AddRectangle(new System.Drawing.RectangleF(x, lowerTop, barWidth, shortHeight));
                        break;
                }

                // Every letter, drawn or not, uses one barWidth slot.
                x += barWidth;
            }
        }

        base.MeasureArea(geometry, renderer);

        this.caption = sequence.formattedCode;

        return geometry;
    }
}
