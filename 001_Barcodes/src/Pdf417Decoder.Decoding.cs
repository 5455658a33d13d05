using System;
using System.Text;

internal partial class Pdf417Decoder : SymbolDecoder
{
#if VALROZO_DUPLICATE
    private int[] ModeSlots;
    private int Revision;
    private int[] CodeCounts;
    private static int[] sharedOffsets;
    private int[] SegmentIndex;
    private int[] ModeFlags;
#endif

    /// <summary>
    /// Decodes a codeword stream that uses text, byte and numeric compaction.
    /// Text codewords hold two symbols each (high = value / 30, low = value % 30),
    /// looked up in the alpha, lower, mixed and punctuation sub-mode tables.
    /// </summary>
    protected internal virtual string DecodeText(DigitList codewords)
    {
        StringBuilder result = new StringBuilder();

        int textLatch = 900;
        int byteLatch = 901;
        int numericLatch = 902;
        int byteShift = 913;
        int byteLatch6 = 924;

        int alpha = 0;
        int lower = 1;
        int mixed = 2;
        int punct = 3;

        int lowerLatch = 128;
        int punctShift = 129;
        int mixedLatch = 130;
        int alphaShift = 131;
        int alphaLatch = 132;
        int punctLatch = 133;

        int[,] table = new int[,]
        {
            { 65, 66, 67, 68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86, 87, 88, 89, 90, 32, 0, 0, 0 },
            { 97, 98, 99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 32, 0, 0, 0 },
            { 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 38, 13, 9, 44, 58, 35, 45, 46, 36, 47, 43, 37, 42, 61, 94, 0, 32, 0, 0, 0 },
            { 59, 60, 62, 64, 91, 92, 93, 95, 96, 126, 33, 13, 9, 44, 58, 10, 45, 46, 36, 47, 34, 124, 42, 40, 41, 63, 123, 125, 39, 0 }
        };
        // Columns 25 to 29 of each row hold the sub-mode control values (128 to 133) rather than
        // characters. They sit above every printable code the table holds, so they cannot clash
        // with a symbol.
        table[0, 27] = lowerLatch;
        table[0, 28] = mixedLatch;
        table[0, 29] = punctShift;
        table[1, 27] = alphaShift;
        table[1, 28] = mixedLatch;
        table[1, 29] = punctShift;
        table[2, 25] = punctLatch;
        table[2, 27] = lowerLatch;
        table[2, 28] = alphaLatch;
        table[2, 29] = punctShift;
        table[3, 29] = alphaLatch;

        int mode = textLatch;
        int subMode = alpha;
        int shift = -1;
        int start = 0;

        for (int index = 0; index < codewords.Count; index++)
        {
            int code = codewords.DigitAt(index);
            if (code < 900)
            {
                if (mode == textLatch)
                {
                    for (int half = 0; half < 2; half++)
                    {
                        int value = half == 0 ? code / 30 : code % 30;
                        // A pending shift applies to exactly one symbol and is then cleared, so
                        // the latched sub-mode comes back for the next symbol.
                        int set = shift != -1 ? shift : subMode;
                        shift = -1;
                        // The codeword is split into two base-30 digits. For example, 421 gives 14
                        // then 1, and in the alpha table that reads 'O' then 'B'.
                        int symbol = table[set, value];
                        if (symbol == lowerLatch)
                        {
                            subMode = lower;
                        }
                        else if (symbol == punctShift)
                        {
                            shift = punct;
                        }
                        else if (symbol == mixedLatch)
                        {
                            subMode = mixed;
                        }
                        else if (symbol == alphaShift)
                        {
                            shift = alpha;
                        }
                        else if (symbol == alphaLatch)
                        {
                            subMode = alpha;
                        }
                        else if (symbol == punctLatch)
                        {
                            subMode = punct;
                        }
                        else
                        {
                            result.Append((char)symbol);
                        }
                    }
                }
                else if (mode == byteLatch || mode == byteLatch6)
                {
                    // Byte and numeric runs are buffered from start and only decoded when a latch
                    // ends them. The last codeword also flushes them here, or a trailing run would
                    // be lost.
                    if (index == codewords.Count - 1)
                    {
                        result.Append(this.DecodeString(mode == byteLatch6, codewords, start, index));
                    }
                }
                else if (mode == byteShift)
                {
                    // A byte shift takes exactly one codeword as a raw character and then returns
                    // to text mode.
                    result.Append((char)code);
                    mode = textLatch;
                }
                else if (mode == numericLatch)
                {
                    if (index == codewords.Count - 1)
                    {
                        result.Append(this.ReadPacked(codewords, start, index));
                    }
                }
            }
            else
            {
                if (code == textLatch || code == byteLatch || code == byteLatch6 || code == numericLatch)
                {
                    if (mode == numericLatch)
                    {
                        // This flushes the run that the current latch is closing. The run spans
                        // start up to the codeword just before it.
                        result.Append(this.ReadPacked(codewords, start, index - 1));
                    }
                    else if (mode == byteLatch || mode == byteLatch6)
                    {
                        result.Append(this.DecodeString(mode == byteLatch6, codewords, start, index - 1));
                    }

                    // A text latch always resets to alpha, so a latched sub-mode never carries
                    // over from an earlier text run.
                    if (code == textLatch)
                    {
                        subMode = alpha;
                    }
                    else
                    {
                        // For byte and numeric runs, start is set to the latch codeword's own
                        // index, so DecodeString and ReadPacked receive the latch as their first
                        // position.
                        start = index;
                    }
                    mode = code;
                }
                else if (code == byteShift)
                {
                    mode = byteShift;
                }
                // Any codeword of 900 or above cancels a pending sub-mode shift, including
                // unrecognised ones.
                shift = -1;
            }
        }
        return result.ToString();
    }

    internal override string TranslateName(string text)
    {
        DigitList codewords = new DigitList(text.Length);
        for (int j = 0; j < text.Length; j++)
        {
            codewords.Add((int)text[j]);
        }
        return this.DecodeText(codewords);
    }

    internal override int Transform(int value)
    {
        // Only values above 24 of the form 6k+1 map to a result. For example, 31 gives 5, while 30
        // and 24 give -1.
        if (value <= 24)
        {
            return -1;
        }
        if (value % 6 != 1)
        {
            return -1;
        }
        return value / 6;
    }

    private DigitList BuildCodewordList(int[] codewords, int level, int erasures)
    {
        // The count of error-correction codewords is 2^(level+1). For example, level 3 gives 16.
        int eccCount = 2;
        for (int i = 0; i < level; i++)
        {
            eccCount *= 2;
        }
        if (eccCount >= codewords.Length)
        {
            return null;
        }
        // Above level 0, at most (eccCount-2)/2 erasures are accepted. For level 3 that is 7.
        if (level > 0 && erasures > (eccCount - 2) / 2)
        {
            return null;
        }

        int corrected = 0;
        if (!ErrorCorrector.IsErrorFree(codewords, level))
        {
            ErrorCorrector corrector = new ErrorCorrector(eccCount);
            eccCount -= 2;
            corrected = corrector.Correct(codewords, codewords.Length, eccCount);
        }
        if (corrected < 0)
        {
            return null;
        }
        // Codeword 0 is the length descriptor and counts itself. Zero, or a value above the array
        // length, means the block cannot be trusted.
        if (codewords[0] == 0 || codewords[0] > codewords.Length)
        {
            return null;
        }

        DigitList result = new DigitList(codewords[0]);
        // Copying starts at 1, so the descriptor is dropped and codewords[0]-1 data codewords are
        // returned.
        for (int i = 1; i < codewords[0]; i++)
        {
            result.Add(codewords[i]);
        }
        return result;
    }

    internal override bool TryFit(int level, int[] codewords, Segment first, Segment second)
    {
        if (!ReferenceEquals(first, second))
        {
            int average = (first.Length() + second.Length()) / 2;
            int tolerance = 0;
            if (average > 0)
            {
                // For two distinct segments, tolerances are tried from average/4+1 down to 0.
                // Looser matches are therefore tried before exact ones.
                tolerance = average / 4 + 1;
            }
            for (int attempt = tolerance; attempt >= 0; attempt--)
            {
                if (this.FitRows(codewords, first, second, attempt, false))
                {
                    return true;
                }
            }
            return false;
        }

        int size = first.Length();
        RasterLine line = first.GetLine();
        int index = line.GetIndex();
        int length = line.GetSize();
        double slope = line.GetSlope();
        double intercept = line.GetIntercept();
        double scale = line.GetScale();
        double offset = line.GetOffset();
        double norm = Math.Sqrt(slope * slope + 1d);
        double sin = slope / norm;
        double cos = 1d / norm;
        // The guide line is moved by one row pitch times (index+1) across the line. The shift
        // along the line is scaled by sin*cos of the slope angle.
        double shiftX = size * (index + 1);
        double shiftY = scale * sin * cos * shiftX;
        double lineIntercept = 0d;
        double lineOffset = 0d;

        int orientation = first.Angle();
        // Orientations 90 and 180 push the line forward, while 270 and 360 push it back. Any other
        // value leaves the intercept and offset at zero.
        if (orientation == 90 || orientation == 180)
        {
            lineIntercept = intercept + shiftX;
            lineOffset = offset + shiftY;
        }
        else if (orientation == 270 || orientation == 360)
        {
            lineIntercept = intercept - shiftX;
            lineOffset = offset - shiftY;
        }

        // The range [from, to] covers the line's length in scaled coordinates, padded by half a
        // pixel at each end.
        double from = (0.5 - lineOffset) / scale;
        double to = (length + 0.5 - lineOffset) / scale;
        Edge edge = default(Edge);
        double fromX = slope * from + lineIntercept;
        double toX = slope * to + lineIntercept;
        // The argument order of the edge's coordinates depends on orientation. For 180 and 360 the
        // x and y roles are swapped, to match the axis the line runs along.
        switch (first.Angle())
        {
            case 90:
                edge = new Edge(fromX, from, toX, to);
                break;
            case 180:
                edge = new Edge(to, toX, from, fromX);
                break;
            case 270:
                edge = new Edge(toX, to, fromX, from);
                break;
            case 360:
                edge = new Edge(from, fromX, to, toX);
                break;
        }

        second = new Segment(first, edge, first.Threshold());
        second.SetLine(new RasterLine(slope, lineIntercept, scale, lineOffset));
        int spanTolerance = first.Length() / 4 + 1;
        if (this.FitRows(codewords, first, second, spanTolerance, false))
        {
            return true;
        }

        ScanSource context = line.GetMarker();
        int threshold = first.Threshold();
        // If the exact shift fails, the shift factor is swept from +0.32 down to about -0.18 in
        // steps of 0.02, which gives roughly 26 candidate lines.
        for (double grow = 0.32; grow > -0.2; grow -= 0.02)
        {
            shiftX = size * (index + 1 + grow);
            shiftY = scale * sin * cos * shiftX;
            orientation = first.Angle();
            if (orientation == 90 || orientation == 180)
            {
                lineIntercept = intercept + shiftX;
                lineOffset = offset + shiftY;
            }
            else if (orientation == 270 || orientation == 360)
            {
                lineIntercept = intercept - shiftX;
                lineOffset = offset - shiftY;
            }

            from = (0.5 - lineOffset) / scale;
            to = (length + 0.5 - lineOffset) / scale;
            int total = 0;
            int count = 0;
            int low;
            int high;
            if (from < to)
            {
                low = (int)from;
                high = (int)to;
            }
            else
            {
                low = (int)to;
                high = (int)from;
            }

            orientation = first.Angle();
            // For 90 and 270 the line is sampled one pixel per y, and otherwise one per x. This
            // matches the axis it is steep along.
            if (orientation == 90 || orientation == 270)
            {
                for (int y = low; y <= high; y++)
                {
                    int x = (int)(slope * y + lineIntercept);
                    total += context.GetPixelValue(x, y);
                    count++;
                }
            }
            else
            {
                for (int x = low; x <= high; x++)
                {
                    int y = (int)(slope * x + lineIntercept);
                    total += context.GetPixelValue(x, y);
                    count++;
                }
            }

            // Candidates whose mean sampled value reaches the threshold are skipped. Only lines
            // dark enough on average, that is below first.q(), are traced. count is at least 1
            // because the loop runs from low to high inclusive.
            if (total / count >= threshold)
            {
                continue;
            }

            second.SetLine(new RasterLine(slope, lineIntercept, scale, lineOffset));
            if (this.FitRows(codewords, first, second, spanTolerance, false))
            {
                return true;
            }
        }
        return false;
    }
}
