/// <summary>
/// The row fitting that the PDF417 decoder runs before start and stop patterns are paired.
/// </summary>
internal partial class Pdf417Decoder
{
    /// <summary>
    /// Fills the codeword table: for each PDF417 symbol (17 modules, 8 elements) its element widths
    /// written as decimal digits map to cluster / 3 * 929 + codeword. The symbol patterns and their
    /// codewords come from ZXing.Net's PDF417 tables.
    /// </summary>
    static Pdf417Decoder()
    {
        System.Type common = typeof(ZXing.PDF417.PDF417Reader).Assembly.GetType("ZXing.PDF417.PDF417Common");
        System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
        int[] symbols = (int[])common.GetField("SYMBOL_TABLE", flags).GetValue(null);
        System.Reflection.MethodInfo codeword = common.GetMethod("getCodeword", flags);
        foreach (int symbol in symbols)
        {
            int[] widths = new int[8];
            int element = 0;
            bool last = true;
            for (int bit = 16; bit >= 0; bit--)
            {
                bool set = ((symbol >> bit) & 1) != 0;
                if (bit != 16 && set != last)
                    element++;
                widths[element]++;
                last = set;
            }
            int key = 0;
            foreach (int width in widths)
                key = key * 10 + width;
            int cluster = (widths[0] - widths[2] + widths[4] - widths[6] + 9) % 9;
            int value = (int)codeword.Invoke(null, new object[] { (long)symbol });
            if (value >= 0)
                CodeTable[key] = cluster / 3 * 929 + value;
        }
    }

    /// <summary>
    /// Fits the row-indicator line (TryFitSegment) of every start and stop pattern: the indicator
    /// codeword follows the start pattern (17 modules) and precedes the stop pattern (18 modules)
    /// along the scan direction. Patterns whose indicators do not agree are ignored when pairing.
    /// </summary>
    private void DrawCells(ScanSource context, int[] cells)
    {
        foreach (Segment segment in PrimaryCells())
            FitIndicator(context, cells, segment, false);
        foreach (Segment segment in SecondaryCells())
            FitIndicator(context, cells, segment, true);
    }

    private void FitIndicator(ScanSource context, int[] cells, Segment segment, bool stop)
    {
        segment.Complete();
        int angle = segment.Angle();
        bool vertical = angle == 90 || angle == 270;
        int direction = angle == 90 || angle == 180 ? 1 : -1;
        int codeword = stop ? segment.Length() * 17 / 18 : segment.Length();
        int offsetX = vertical ? direction * codeword : 0;
        int offsetY = vertical ? 0 : direction * codeword;
        int shift = stop ? -direction * segment.Length() : direction * segment.Length();
        int start = (int)(vertical ? segment.GetStart().Y() : segment.GetStart().X());
        int end = (int)(vertical ? segment.GetEnd().Y() : segment.GetEnd().X());
        if (!TryFitSegment(segment, stop, context, cells, vertical, true, segment.Slope(), segment.Intercept(), offsetX, offsetY, start, end, shift))
            segment.Ignored = true;
    }

    /// <summary>
    /// Column corrections of the refined row pass: none are measured, so the refined pass
    /// samples the same column boundaries.
    /// </summary>
    private int[] GetColumnCorrections(Segment first, Segment second)
    {
        RasterLine line = first.GetLine();
        return new int[(line != null ? line.GetIndex() : 0) + 2];
    }
}
