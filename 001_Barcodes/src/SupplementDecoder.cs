/// <summary>
/// Reads a 2- or 5-digit supplement bar code beside an already located symbol, and attaches it to
/// that symbol's placement. The drawing methods sweep scan lines across the placement's second span
/// and trace bar and space widths with ContourTracer. On each line they look for a start group,
/// then decode digit and separator groups one at a time through DecodeDigit, and check the digits'
/// parity letters against the decoded value. Each line that passes adds a run through CreateRun.
/// After the sweep, the segment with the most links is kept, its number is zero-padded by
/// TranslateName, and the result is attached to the placement when it scores at least as well as
/// the current match. digitCount selects the bar count, flags and check rule, and static tables
/// built once map module patterns to digit values.
/// </summary>
internal class SupplementDecoder : SymbolDecoder {
    /// <summary>
    /// Indexed by the five-digit check value (3 * oddSum + 9 * evenSum) % 10. Each entry gives the
    /// parity letters expected for the five digits, left to right.
    /// </summary>
    private static string[] parityPatterns;
    /// <summary>
    /// Each entry packs four module counts as decimal digits, and the entry at position i stands
    /// for digit i. For example, counts 3,2,1,1 form 3211, which is digit 0. Every entry's counts
    /// add up to seven, matching the seven-module scaling in DecodeDigit.
    /// </summary>
    private static int[] oddPatterns;
    /// <summary>
    /// The code checks this against 2 and 5. A value of 2 gives 13 elements and flag 32768; any
    /// other value gives 31 elements and flag 65536.
    /// </summary>
    private int digitCount;
    /// <summary>
    /// Same packing as oddPatterns, but these are stored in the lookup as 10 to 19 so that callers
    /// can tell the two parity sets apart.
    /// </summary>
    private static int[] evenPatterns;
    /// <summary>
    /// Maps a packed four-digit key to 0..19. Values below 10 mean odd parity and the digit itself;
    /// values 10 to 19 mean even parity, and subtracting 10 gives the digit.
    /// </summary>
    private static System.Collections.Hashtable patternLookup;

    /// <summary>
    /// Fills the shared tables once. No odd key equals an even key, so the second loop never
    /// overwrites an entry from the first.
    /// </summary>
    static SupplementDecoder()
    {
        oddPatterns = new int[]{3211, 2221, 2122, 1411, 1132, 1231, 1114, 1312, 1213, 3112};
        evenPatterns = new int[]{1123, 1222, 2212, 1141, 2311, 1321, 4111, 2131, 3121, 2113};
        parityPatterns = new string[]{"EEOOO", "EOEOO", "EOOEO", "EOOOE", "OEEOO", "OOEEO", "OOOEE", "OEOEO", "OEOOE", "OOEOE"};
        patternLookup = new System.Collections.Hashtable();
        for (int i = 0; i < 10; i++)
        {
            patternLookup[(object)oddPatterns[i]] = i;
        }
        for (int j = 0; j < 10; j++)
        {
            patternLookup[(object)evenPatterns[j]] = (j + 10);
        }
    }

    internal SupplementDecoder(int digits)
    {
        this.digitCount = digits;
    }

    /// <summary>
    /// The override does nothing, because the drawing methods read everything they need from the
    /// context on each call.
    /// </summary>
    internal override void Prepare(ScanSource context)
    {
    }

    /// <summary>
    /// Defaults to the two-digit form.
    /// </summary>
    internal SupplementDecoder() : this(2)
    {
    }

    /// <summary>
    /// Changes the form for later calls. This also changes GetFlags, Transform, TranslateName and
    /// the size of the parity buffer.
    /// </summary>
    internal void SetVariant(int digits)
    {
        this.digitCount = digits;
    }

    /// <summary>
    /// Sweeps lines across the span. On each line it trims widths to the first wide element,
    /// decodes a start group, then digit and separator groups in turn, and rejects the line on the
    /// first failing check. Lines that pass become runs. The best resulting segment is then turned
    /// into a WordPlacement and offered to the placement.
    /// </summary>
    internal void DrawSymbol(WordPlacement placement, ScanSource context, int[] widths)
    {
        // Holds one 'O' or 'E' per decoded digit, in left-to-right order, for the parity check.
        char[] parity = new char[this.digitCount];
        Orientation orientation = placement.Rotation();
        Point2D start = placement.SecondSpan().GetStart();
        Point2D end = placement.SecondSpan().GetEnd();
        double slope = placement.SecondSpan().Slope();
        double intercept = placement.SecondSpan().Intercept();
        int moduleWidth = placement.SecondSpan().Length();
        System.Drawing.Rectangle bounds = placement.Bounds();
        // The longer side of the bounds sets how far each scan reaches.
        int size = System.Math.Max(bounds.Width, bounds.Height);
        // The step vector has length size * cosine and a y/x ratio equal to slope. With slope 0:
        // length 1, cosine 1, stepX = size, stepY = 0. With slope 1 and size 100: cosine ≈ 0.707,
        // so stepX = 50 and stepY = 50.
        double length = System.Math.Sqrt(slope * slope + 1.0);
        double sine = slope / length;
        double cosine = 1.0 / length;
        int stepX = (int)(size * cosine * cosine);
        int stepY = (int)(size * cosine * sine);
        bool alongRows = true;
        // Projects the span length by the same cosine, so the width limits below use the same
        // scale as the traced widths.
        moduleWidth = (int)(moduleWidth * cosine);
        int threshold = placement.SecondSpan().Threshold();
        int angle = 90;
        int swap;
        // Quarter and ThreeQuarter flip one step component and keep walking rows. Half turns the
        // step (x, y) into (-y, x) and Full2 turns it into (y, -x), and both then walk columns.
        // Any other orientation keeps the computed step and angle 90.
        switch (orientation)
        {
            case Orientation.Quarter:
                stepY = -stepY;
                angle = 90;
                break;
            case Orientation.Half:
                alongRows = false;
                swap = stepX;
                stepX = -stepY;
                stepY = swap;
                angle = 180;
                break;
            case Orientation.ThreeQuarter:
                stepX = -stepX;
                angle = 270;
                break;
            case Orientation.Full2:
                alongRows = false;
                swap = stepX;
                stepX = stepY;
                stepY = -swap;
                angle = 360;
                break;
        }
        int first;
        int last;
        // The sweep runs along the span from start to end in the walking coordinate. If end is
        // below start, no line is scanned and only the final selection runs.
        if (alongRows)
        {
            first = (int)start.Y();
            last = (int)end.Y();
        }
        else
        {
            first = (int)start.X();
            last = (int)end.X();
        }
        // Each line stands alone: a failed check only skips that line, so other lines can still
        // read a partly damaged symbol.
        for (int line = first; line <= last; line++)
        {
            int x;
            int y;
            // The scan origin lies on the span line, with the off-axis coordinate computed from
            // slope and intercept.
            if (alongRows)
            {
                y = line;
                x = (int)(slope * y + intercept);
            }
            else
            {
                x = line;
                y = (int)(slope * x + intercept);
            }
            int count = ContourTracer.TraceContour(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), x, y, x + stepX, y + stepY, widths, threshold, threshold);
            // 13 = start group 3 + two digit groups of 4 + one separator of 2. 31 = 3 + five
            // digits of 4 + four separators of 2.
            int barCount = (this.digitCount == 2) ? 13 : 31;
            // One extra element is needed for the element at index, which comes before the
            // symbol's own elements.
            if (count < barCount + 1)
            {
                continue;
            }
            // Adds widths until the running offset reaches half of moduleWidth. For example, with
            // moduleWidth 40 and widths 12, 15: offset 12 < 20, then 27 ≥ 20, so index = 1 and
            // offset = 27.
            int offset = 0;
            int index = 0;
            while (index < count)
            {
                offset += widths[index];
                if (offset >= moduleWidth / 2)
                {
                    break;
                }
                index++;
            }
            // The element found must exist, sit at an odd position and be at least a third of
            // moduleWidth. Its width is also the limit DecodeDigit applies to every group's summed
            // width.
            if (index == count || index % 2 == 0 || widths[index] < moduleWidth / 3)
            {
                continue;
            }
            // This needs one more element after the symbol, at index + barCount + 1, that is at
            // least a quarter of moduleWidth wide. The bound check keeps that read inside count.
            if (index + barCount + 2 > count || widths[index + barCount + 1] < moduleWidth / 4)
            {
                continue;
            }
            // Every element of the symbol must be no wider than moduleWidth, or the line is
            // dropped.
            int bar = 1;
            while (bar < barCount + 1 && widths[index + bar] <= moduleWidth)
            {
                bar++;
            }
            if (bar < barCount + 1)
            {
                continue;
            }
            // DecodeDigit returns 112 only for a three-element group whose rounded module counts
            // are 1,1,2.
            if (this.DecodeDigit(0, widths[index], widths, index + 1) != 112)
            {
                continue;
            }
            // Digit groups start at index + 4, 10, 16, 22 and 28, and separators at index + 8, 14,
            // 20 and 26. Each offset follows from group sizes 3, 4 and 2.
            int symbol = this.DecodeDigit(1, widths[index], widths, index + 4);
            if (symbol < 0)
            {
                continue;
            }
            // A symbol below 10 is an odd digit. A symbol from 10 up is even, with digit symbol -
            // 10; for example, 13 gives digit 3 and 'E'.
            int value = (symbol < 10) ? symbol : symbol - 10;
            parity[0] = (symbol < 10) ? 'O' : 'E';
            // Separators use an even position, which DecodeDigit reads as two one-module elements
            // and reports as 1100.
            if (this.DecodeDigit(2, widths[index], widths, index + 8) != 1100)
            {
                continue;
            }
            symbol = this.DecodeDigit(3, widths[index], widths, index + 10);
            if (symbol < 0)
            {
                continue;
            }
            // Digits build the value left to right. For example, 4 then 7 gives 47.
            value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
            parity[1] = (symbol < 10) ? 'O' : 'E';
            if (this.digitCount == 5)
            {
                if (this.DecodeDigit(4, widths[index], widths, index + 14) != 1100)
                {
                    continue;
                }
                symbol = this.DecodeDigit(5, widths[index], widths, index + 16);
                if (symbol < 0)
                {
                    continue;
                }
                value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
                parity[2] = (symbol < 10) ? 'O' : 'E';
                if (this.DecodeDigit(6, widths[index], widths, index + 20) != 1100)
                {
                    continue;
                }
                symbol = this.DecodeDigit(7, widths[index], widths, index + 22);
                if (symbol < 0)
                {
                    continue;
                }
                value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
                parity[3] = (symbol < 10) ? 'O' : 'E';
                if (this.DecodeDigit(8, widths[index], widths, index + 26) != 1100)
                {
                    continue;
                }
                symbol = this.DecodeDigit(9, widths[index], widths, index + 28);
                if (symbol < 0)
                {
                    continue;
                }
                value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
                parity[4] = (symbol < 10) ? 'O' : 'E';
            }
            bool valid = false;
            if (this.digitCount == 2)
            {
                // The value modulo 4 selects the parity pair. For example, 37 % 4 = 1, so the
                // first digit must be 'O' and the second 'E'.
                int remainder = value % 4;
                valid = (remainder == 0 && parity[0] == 'O' && parity[1] == 'O')
                    || (remainder == 1 && parity[0] == 'O' && parity[1] == 'E')
                    || (remainder == 2 && parity[0] == 'E' && parity[1] == 'O')
                    || (remainder == 3 && parity[0] == 'E' && parity[1] == 'E');
            }
            else
            {
                // Units, hundreds and ten-thousands digits go to oddSum; tens and thousands go to
                // evenSum. For 52495: oddSum = 5 + 4 + 5 = 14 and evenSum = 9 + 2 = 11. Then 3 *
                // 14 + 9 * 11 = 141, and 141 % 10 = 1, which requires "EOEOO".
                int rest = value;
                int oddSum = rest % 10;
                rest /= 10;
                int evenSum = rest % 10;
                rest /= 10;
                oddSum += rest % 10;
                rest /= 10;
                evenSum += rest % 10;
                rest /= 10;
                oddSum += rest % 10;
                valid = parityPatterns[(3 * oddSum + 9 * evenSum) % 10].Equals(new string(parity));
            }
            if (!valid)
            {
                continue;
            }
            int shiftX;
            int shiftY;
            // Splits the offset between the axes in the ratio 1 : |slope|. For example, offset 27
            // with slope 0.5 gives shiftX = (int)(27 / 1.5) = 18 and shiftY = 9.
            if (alongRows)
            {
                shiftX = (int)(offset / (1.0 + System.Math.Abs(slope)));
                shiftY = offset - shiftX;
            }
            else
            {
                shiftY = (int)(offset / (1.0 + System.Math.Abs(slope)));
                shiftX = offset - shiftY;
            }
            // Gives each shift the sign of its step, so the run starts in the direction the line
            // was traced.
            if (stepX < 0)
            {
                shiftX = -shiftX;
            }
            if (stepY < 0)
            {
                shiftY = -shiftY;
            }
            // The run starts at the start group, index + 1, and carries the decoded value and the
            // orientation angle.
            this.CreateRun(x + shiftX, y + shiftY, widths, index + 1, 7, angle, value, true, threshold);
        }
        // After all lines, layers are rebuilt under this form's flag before the primary cells are
        // read.
        base.RebuildLayers(this.GetFlags());
        if (this.PrimaryCells().Count != 0)
        {
            // Keeps the segment with the most links; on a tie, the earliest one wins. If every
            // segment has zero links, the first is kept and usage stays 0.
            int best = 0;
            int bestIndex = 0;
            for (int j = 0; j < this.PrimaryCells().Count; j++)
            {
                int cells = this.PrimaryCells().ItemAt(j).GetLinks().Count;
                if (cells > best)
                {
                    best = cells;
                    bestIndex = j;
                }
            }
            Segment segment = this.PrimaryCells().ItemAt(bestIndex);
            // Leaves only the chosen segment in the list before it is completed and refitted.
            this.PrimaryCells().Clear();
            this.PrimaryCells().Append(segment);
            segment.Complete();
            segment.Refit(context, widths);
            Segment copy = new Segment(this.digitCount, segment);
            int number = segment.Kind();
            // Kind is padded to the digit count. For example, 7 becomes "07" in the two-digit form
            // and "00007" in the five-digit form.
            string text = this.TranslateName(number.ToString());
            WordPlacement result = new WordPlacement(text, -1, segment, copy, this.GetFlags());
            result.ReplaceWord(text);
            result.SetUsage(best);
            result.Refresh();
            // A result whose usage equals the existing score still replaces that match.
            if (placement.Match() == null || placement.Match().Score() <= result.Usage())
            {
                placement.Attach(result);
            }
        }
    }

    /// <summary>
    /// Runs the same sweep, decoding, checks and final selection as DrawSymbol, step for step, on
    /// the same placement inputs. A change to one of the two belongs in both.
    /// </summary>
    internal void DrawSymbolRotated(WordPlacement placement, ScanSource context, int[] widths)
    {
        // The buffer is reused across lines. A line reaches the parity check only after writing
        // every letter for the current form, so stale letters from an earlier line are never
        // compared.
        char[] parity = new char[this.digitCount];
        Orientation orientation = placement.Rotation();
        Point2D start = placement.SecondSpan().GetStart();
        Point2D end = placement.SecondSpan().GetEnd();
        double slope = placement.SecondSpan().Slope();
        double intercept = placement.SecondSpan().Intercept();
        int moduleWidth = placement.SecondSpan().Length();
        System.Drawing.Rectangle bounds = placement.Bounds();
        int size = System.Math.Max(bounds.Width, bounds.Height);
        double length = System.Math.Sqrt(slope * slope + 1.0);
        double sine = slope / length;
        double cosine = 1.0 / length;
        int stepX = (int)(size * cosine * cosine);
        int stepY = (int)(size * cosine * sine);
        bool alongRows = true;
        moduleWidth = (int)(moduleWidth * cosine);
        int threshold = placement.SecondSpan().Threshold();
        int angle = 90;
        int swap;
        switch (orientation)
        {
            case Orientation.Quarter:
                stepY = -stepY;
                angle = 90;
                break;
            case Orientation.Half:
                alongRows = false;
                swap = stepX;
                stepX = -stepY;
                stepY = swap;
                angle = 180;
                break;
            case Orientation.ThreeQuarter:
                stepX = -stepX;
                angle = 270;
                break;
            case Orientation.Full2:
                alongRows = false;
                swap = stepX;
                stepX = stepY;
                stepY = -swap;
                angle = 360;
                break;
        }
        int first;
        int last;
        if (alongRows)
        {
            first = (int)start.Y();
            last = (int)end.Y();
        }
        else
        {
            first = (int)start.X();
            last = (int)end.X();
        }
        for (int line = first; line <= last; line++)
        {
            int x;
            int y;
            if (alongRows)
            {
                y = line;
                x = (int)(slope * y + intercept);
            }
            else
            {
                x = line;
                y = (int)(slope * x + intercept);
            }
            int count = ContourTracer.TraceContour(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), x, y, x + stepX, y + stepY, widths, threshold, threshold);
            int barCount = (this.digitCount == 2) ? 13 : 31;
            if (count < barCount + 1)
            {
                continue;
            }
            int offset = 0;
            int index = 0;
            while (index < count)
            {
                offset += widths[index];
                if (offset >= moduleWidth / 2)
                {
                    break;
                }
                index++;
            }
            if (index == count || index % 2 == 0 || widths[index] < moduleWidth / 3)
            {
                continue;
            }
            if (index + barCount + 2 > count || widths[index + barCount + 1] < moduleWidth / 4)
            {
                continue;
            }
            int bar = 1;
            while (bar < barCount + 1 && widths[index + bar] <= moduleWidth)
            {
                bar++;
            }
            if (bar < barCount + 1)
            {
                continue;
            }
            if (this.DecodeDigit(0, widths[index], widths, index + 1) != 112)
            {
                continue;
            }
            int symbol = this.DecodeDigit(1, widths[index], widths, index + 4);
            if (symbol < 0)
            {
                continue;
            }
            int value = (symbol < 10) ? symbol : symbol - 10;
            parity[0] = (symbol < 10) ? 'O' : 'E';
            if (this.DecodeDigit(2, widths[index], widths, index + 8) != 1100)
            {
                continue;
            }
            symbol = this.DecodeDigit(3, widths[index], widths, index + 10);
            if (symbol < 0)
            {
                continue;
            }
            value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
            parity[1] = (symbol < 10) ? 'O' : 'E';
            if (this.digitCount == 5)
            {
                if (this.DecodeDigit(4, widths[index], widths, index + 14) != 1100)
                {
                    continue;
                }
                symbol = this.DecodeDigit(5, widths[index], widths, index + 16);
                if (symbol < 0)
                {
                    continue;
                }
                value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
                parity[2] = (symbol < 10) ? 'O' : 'E';
                if (this.DecodeDigit(6, widths[index], widths, index + 20) != 1100)
                {
                    continue;
                }
                symbol = this.DecodeDigit(7, widths[index], widths, index + 22);
                if (symbol < 0)
                {
                    continue;
                }
                value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
                parity[3] = (symbol < 10) ? 'O' : 'E';
                if (this.DecodeDigit(8, widths[index], widths, index + 26) != 1100)
                {
                    continue;
                }
                symbol = this.DecodeDigit(9, widths[index], widths, index + 28);
                if (symbol < 0)
                {
                    continue;
                }
                value = value * 10 + ((symbol < 10) ? symbol : symbol - 10);
                parity[4] = (symbol < 10) ? 'O' : 'E';
            }
            bool valid = false;
            if (this.digitCount == 2)
            {
                int remainder = value % 4;
                valid = (remainder == 0 && parity[0] == 'O' && parity[1] == 'O')
                    || (remainder == 1 && parity[0] == 'O' && parity[1] == 'E')
                    || (remainder == 2 && parity[0] == 'E' && parity[1] == 'O')
                    || (remainder == 3 && parity[0] == 'E' && parity[1] == 'E');
            }
            else
            {
                int rest = value;
                int oddSum = rest % 10;
                rest /= 10;
                int evenSum = rest % 10;
                rest /= 10;
                oddSum += rest % 10;
                rest /= 10;
                evenSum += rest % 10;
                rest /= 10;
                oddSum += rest % 10;
                valid = parityPatterns[(3 * oddSum + 9 * evenSum) % 10].Equals(new string(parity));
            }
            if (!valid)
            {
                continue;
            }
            int shiftX;
            int shiftY;
            if (alongRows)
            {
                shiftX = (int)(offset / (1.0 + System.Math.Abs(slope)));
                shiftY = offset - shiftX;
            }
            else
            {
                shiftY = (int)(offset / (1.0 + System.Math.Abs(slope)));
                shiftX = offset - shiftY;
            }
            if (stepX < 0)
            {
                shiftX = -shiftX;
            }
            if (stepY < 0)
            {
                shiftY = -shiftY;
            }
            this.CreateRun(x + shiftX, y + shiftY, widths, index + 1, 7, angle, value, true, threshold);
        }
        base.RebuildLayers(this.GetFlags());
        if (this.PrimaryCells().Count != 0)
        {
            int best = 0;
            int bestIndex = 0;
            for (int j = 0; j < this.PrimaryCells().Count; j++)
            {
                int cells = this.PrimaryCells().ItemAt(j).GetLinks().Count;
                if (cells > best)
                {
                    best = cells;
                    bestIndex = j;
                }
            }
            Segment segment = this.PrimaryCells().ItemAt(bestIndex);
            this.PrimaryCells().Clear();
            this.PrimaryCells().Append(segment);
            segment.Complete();
            segment.Refit(context, widths);
            Segment copy = new Segment(this.digitCount, segment);
            int number = segment.Kind();
            string text = this.TranslateName(number.ToString());
            WordPlacement result = new WordPlacement(text, -1, segment, copy, this.GetFlags());
            result.ReplaceWord(text);
            result.SetUsage(best);
            result.Refresh();
            if (placement.Match() == null || placement.Match().Score() <= result.Usage())
            {
                placement.Attach(result);
            }
        }
    }

    internal override long GetFlags()
    {
        // The two values are single bits, 2^15 and 2^16. They tag layer rebuilding and the created
        // WordPlacement with the current form.
        return (long)((this.digitCount == 2) ? 32768 : 65536);
    }

    /// <summary>
    /// Rounds one group's widths to module counts and returns 112 for a start group, 1100 for a
    /// separator, 0..19 for a digit, or -1 on failure. Position 0 reads 3 elements over 4 modules,
    /// odd positions read 4 over 7, and other even positions read 2 over 2.
    /// </summary>
    private int DecodeDigit(int position, int referenceWidth, int[] widths, int start)
    {
        int count;
        int moduleCount;
        if (position == 0)
        {
            count = 3;
            moduleCount = 4;
        }
        else if (position % 2 != 0)
        {
            count = 4;
            moduleCount = 7;
        }
        else
        {
            count = 2;
            moduleCount = 2;
        }
        int total = 0;
        int[] scaled = new int[count];
        // Any group whose running width sum exceeds referenceWidth fails at once.
        for (int i = 0; i < count; i++)
        {
            scaled[i] = widths[start + i] * moduleCount;
            total += widths[start + i];
            if (total > referenceWidth)
            {
                return -1;
            }
        }
        int[] modules = new int[count];
        int[] errors = new int[count];
        for (int i = 0; i < count; i++)
        {
            modules[i] = scaled[i];
        }
        // Rounds left to right and carries each remainder into the next element, so errors do not
        // add up. An element never rounds below one module. For example, widths 10,5,3,3 (total
        // 21) scale to 70,35,21,21. 70 / 21 = 3 rest 7, 35 + 7 = 42 gives 2, then 1 and 1, for key
        // 3211, which is digit 0.
        for (int i = 0; i < count; i++)
        {
            int units = modules[i] / total;
            int rest = modules[i] % total;
            if (units == 0 || rest > total / 2)
            {
                units++;
                // Rounding up makes the carried remainder negative, which takes the extra width
                // back from the next element.
                rest -= total;
            }
            errors[i] = rest;
            if (i < count - 1)
            {
                modules[i + 1] += rest;
            }
            modules[i] = units;
        }
        if (position == 0)
        {
            if (modules[0] * 100 + modules[1] * 10 + modules[2] == 112)
            {
                return 112;
            }
            return -1;
        }
        if (position % 2 == 0)
        {
            if (modules[0] * 10 + modules[1] == 11)
            {
                return 1100;
            }
            return -1;
        }
        // The four counts are packed as decimal digits to form the table key.
        object found = patternLookup[(object)(modules[0] * 1000 + modules[1] * 100 + modules[2] * 10 + modules[3])];
        if (found != null)
        {
            return (int)found;
        }
        // On a miss, this finds the element with the largest rounding error among all but the
        // last, then reruns the pass with only that element rounded the other way.
        int worst = 0;
        int largest = System.Math.Abs(errors[0]);
        for (int i = 1; i < count - 1; i++)
        {
            if (System.Math.Abs(errors[i]) > largest)
            {
                largest = System.Math.Abs(errors[i]);
                worst = i;
            }
        }
        for (int i = 0; i < count; i++)
        {
            modules[i] = scaled[i];
        }
        for (int i = 0; i < count; i++)
        {
            int units = modules[i] / total;
            int rest = modules[i] % total;
            // For the chosen element the rule is reversed, so rests at or below half round up. A
            // zero quotient still forces one module.
            bool roundUp = (i == worst) ? rest <= total / 2 : rest > total / 2;
            if (units == 0 || roundUp)
            {
                units++;
                rest -= total;
            }
            if (i < count - 1)
            {
                modules[i + 1] += rest;
            }
            modules[i] = units;
        }
        found = patternLookup[(object)(modules[0] * 1000 + modules[1] * 100 + modules[2] * 10 + modules[3])];
        if (found != null)
        {
            return (int)found;
        }
        // Third try: the same rounding done right to left, carrying remainders toward the first
        // element.
        for (int i = 0; i < count; i++)
        {
            modules[i] = scaled[i];
        }
        for (int i = count - 1; i >= 0; i--)
        {
            int units = modules[i] / total;
            int rest = modules[i] % total;
            if (units == 0 || rest > total / 2)
            {
                units++;
                rest -= total;
            }
            errors[i] = rest;
            if (i > 0)
            {
                modules[i - 1] += rest;
            }
            modules[i] = units;
        }
        found = patternLookup[(object)(modules[0] * 1000 + modules[1] * 100 + modules[2] * 10 + modules[3])];
        if (found != null)
        {
            return (int)found;
        }
        // The last try picks the worst error among all but the first element, from the
        // right-to-left pass, and reverses its rounding in another right-to-left pass.
        worst = count - 1;
        largest = System.Math.Abs(errors[count - 1]);
        for (int i = count - 1; i > 0; i--)
        {
            if (System.Math.Abs(errors[i]) > largest)
            {
                largest = System.Math.Abs(errors[i]);
                worst = i;
            }
        }
        for (int i = 0; i < count; i++)
        {
            modules[i] = scaled[i];
        }
        for (int i = count - 1; i >= 0; i--)
        {
            int units = modules[i] / total;
            int rest = modules[i] % total;
            bool roundUp = (i == worst) ? rest <= total / 2 : rest > total / 2;
            if (units == 0 || roundUp)
            {
                units++;
                rest -= total;
            }
            if (i > 0)
            {
                modules[i - 1] += rest;
            }
            modules[i] = units;
        }
        found = patternLookup[(object)(modules[0] * 1000 + modules[1] * 100 + modules[2] * 10 + modules[3])];
        if (found == null)
        {
            return -1;
        }
        return (int)found;
    }

    internal override double Measure()
    {
        return 0.0;
    }

    internal override string TranslateName(string text)
    {
        // Only pads: text longer than digitCount is returned unchanged.
        int num = this.digitCount - text.Length;
        if (num > 0)
        {
            return new string('0', num) + text;
        }
        return text;
    }

    /// <summary>
    /// Maps a traced element count to the digit count, but only for the current form's count of 13
    /// or 31. Every other pairing returns -1.
    /// </summary>
    internal override int Transform(int code)
    {
        if (this.digitCount == 2 && code == 13)
        {
            return 2;
        }
        if (this.digitCount == 5 && code == 31)
        {
            return 5;
        }
        return -1;
    }

    internal override bool TryFit(int A_0, int[] A_1, Segment A_2, Segment A_3)
    {
        return false;
    }

    internal override int ComputeSpan(int A_0, int A_1, int A_2, int[] A_3, int A_4, int A_5)
    {
        return int.MaxValue;
    }
    
    internal override double Weight()
    {
        return 0.0;
    }

    internal override bool IsDirectional()
    {
        return false;
    }

}
