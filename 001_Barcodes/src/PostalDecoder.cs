/*
 * Reads height-modulated postal bar symbols from a grayscale scan and also spots candidate start
 * runs in a row of run widths. ComputeSpan slides an eight- or nine-width window over the runs and
 * hands each pattern that MatchesEightRuns accepts to CreateRun. TryFit takes the leading and
 * trailing segments that result and walks the image between them, counting dark pixels per step
 * into a height profile. It then splits the profile into bars, checks the bar count with
 * Transform, and decodes each group of bars by where its two extreme bars sit, verifying a
 * checksum. The encodingType flag picks the mode throughout, and Prepare or the two-argument
 * constructor must set the fields before any other call.
 */
using System;
using System.Drawing;
using System.Text;

internal class PostalDecoder : SymbolDecoder
{
    /// <summary>
    /// Mode flag. Transform, TryFit and ProcessSegment branch on 8192, 16384 and 262144, and
    /// GetFlags returns it as the tag of every WordPlacement produced.
    /// </summary>
    private long encodingType;
    /// <summary>
    /// Multiplier in ComputeSpan's quiet-zone test (quiet = 2 * sizeIdx). Both initialising paths
    /// set it to 1.
    /// </summary>
    private int sizeIdx;
    /// <summary>
    /// Pixel source read by TryFit through GetPixelValue and the bitmap size getters; it is also
    /// part of ComputeHash's key.
    /// </summary>
    private ScanSource moduleSize;

    internal PostalDecoder(long encodingType, ScanSource moduleSize)
    {
        this.encodingType = encodingType;
        this.sizeIdx = 1;
        this.moduleSize = moduleSize;
    }

    /// <summary>
    /// Leaves every field at its default, so moduleSize is null. ComputeHash and TryFit would then
    /// throw a NullReferenceException until Prepare has run.
    /// </summary>
    public PostalDecoder()
    {

    }

    /// <summary>
    /// Re-initialises a reused instance from the scan source: the mode comes from
    /// GetEvaluationLimit and the quiet multiplier goes back to 1.
    /// </summary>
    internal override void Prepare(ScanSource dim)
    {
        this.encodingType = dim.GetEvaluationLimit();
        this.sizeIdx = 1;
        this.moduleSize = dim;
    }

    /// <summary>
    /// One-element factory that binds a decoder in the 8192 mode to the given source.
    /// </summary>
    internal static SymbolDecoder[] CreateLeft(ScanSource dim)
    {
        return new SymbolDecoder[]{new PostalDecoder(8192L, dim)};
    }

    /// <summary>
    /// One-element factory that binds a decoder in the 16384 mode to the given source.
    /// </summary>
    internal static SymbolDecoder[] CreateRight(ScanSource dim)
    {
        return new SymbolDecoder[]{new PostalDecoder(16384L, dim)};
    }

    /// <summary>
    /// Builds the key from type name, mode, sizeIdx and the source's string form joined with '-',
    /// then hashes it. Two decoders with equal values in all four give the same hash.
    /// </summary>
    internal override int ComputeHash()
    {
        return string.Join("-", GetType().Name, this.encodingType.ToString(), this.sizeIdx.ToString(), this.moduleSize.ToString()).GetHashCode();
    }

    internal override long GetFlags()
    {
        return this.encodingType;
    }

    internal override double Measure()
    {
        return 0.0;
    }

    internal override string TranslateName(string input)
    {
        return input;
    }

    /// <summary>
    /// Checks a value derived from the bar count (TryFit passes barCount * 2 - 1) and returns -1
    /// when that count is not allowed in the current mode. The 8192 mode accepts 62 or 72 bars
    /// (123, 143), 16384 accepts 32, 52 or 62 (63, 103, 123), and 262144 accepts 34, 38 or 42 (67,
    /// 75, 83). Every other mode value also yields -1.
    /// </summary>
    internal override int Transform(int current)
    {
        if (this.encodingType == 8192L)
        {
            switch (current)
            {
                case 123:
                    return 12;
                case 143:
                    return 14;
            }

            return -1;
        }

        if (this.encodingType == 16384L)
        {
            switch (current)
            {
                case 63:
                    return 6;
                case 103:
                    return 10;
                case 123:
                    return 12;
            }

            return -1;
        }

        if (this.encodingType == 262144L)
        {
            switch (current)
            {
                case 67:
                    return 8;
                case 75:
                    return 9;
                case 83:
                    return 10;
            }
        }

        return -1;
    }

    /// <summary>
    /// Only the leading and trailing segments are used; height and barList are ignored. The method
    /// returns false when the profile is too spiky, the bar count is not allowed, a group is
    /// ambiguous or a checksum fails. On success it appends one WordPlacement and returns true, and
    /// in the 16384 mode it may first move the segments' endpoints.
    /// </summary>
    internal override bool TryFit(int height, int[] barList, Segment leading, Segment trailing)
    {
        int leadingLevel = leading.Threshold();
        int trailingLevel = trailing.Threshold();
        // threshold starts at the leading level and is reinterpolated for every step when the two
        // levels differ.
        int threshold = leadingLevel;
        bool sameLevel = leadingLevel == trailingLevel;

        Rectangle bounds = leading.GetBounds();
        // Copies of the segment bounds are widened below, so the segments' own rectangles stay
        // unchanged.
        Rectangle leadingBox = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        bounds = trailing.GetBounds();
        Rectangle trailingBox = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        int[] trackCounts = null;
        Rectangle leadingTrack = Rectangle.Empty;
        Rectangle trailingTrack = Rectangle.Empty;
        int direction = leading.Angle();
        int[] counts;
        Cell[] cells;

        // Angles 90 and 270 scan column by column with vertical windows. Any other angle falls to
        // the row-by-row branch, which tells only 360 and 180 apart.
        if (direction == 90 || direction == 270)
        {
            // Each box grows by twice its own height along the bar axis. For 90 it is shifted up,
            // so the window covers 2H above the box plus the box; for 270 it extends 2H below.
            int grow = 2 * leadingBox.Height;
            if (this.encodingType == 262144L)
            {
                leadingTrack = new Rectangle(leadingBox.X, leadingBox.Y, leadingBox.Width, leadingBox.Height);
                trailingTrack = new Rectangle(trailingBox.X, trailingBox.Y, trailingBox.Width, trailingBox.Height);
            }

            if (direction == 90)
            {
                leadingBox.Y -= grow;
            }

            leadingBox.Height += grow;
            // The track window grows the opposite way. It extends down for 90 and up for 270, so
            // in the 262144 mode the two profiles sample opposite sides of the segments.
            if (this.encodingType == 262144L)
            {
                leadingTrack.Height += grow;
                if (direction == 270)
                {
                    leadingTrack.Y -= grow;
                }
            }

            grow = 2 * trailingBox.Height;
            if (direction == 90)
            {
                trailingBox.Y -= grow;
            }

            trailingBox.Height += grow;
            if (this.encodingType == 262144L)
            {
                trailingTrack.Height += grow;
                if (direction == 270)
                {
                    trailingTrack.Y -= grow;
                }
            }

            // For 270 the walk starts at the right edge of the leading box and moves left (x =
            // startX - i); for 90 it starts at the left edge and moves right.
            int startX = leadingBox.X;
            if (direction == 270)
            {
                startX += leadingBox.Width;
            }

            // Number of columns from the leading box's left edge to the trailing box's right edge,
            // plus 2. The arrays get one slot more, and that last slot stays zero but is still
            // averaged in later.
            int steps = Math.Abs(trailingBox.X + trailingBox.Width - leadingBox.X) + 2;
            counts = new int[steps + 1];
            cells = new Cell[steps + 1];
            if (this.encodingType == 262144L)
            {
                trackCounts = new int[steps + 1];
            }

            // Each step i blends the two windows with weight (steps - i) / steps on the leading
            // side. At i = 0 the leading window is used unchanged, and the trailing one is
            // approached but never fully reached.
            for (int i = 0; i < steps; i++)
            {
                if (!sameLevel)
                {
                    // Linear threshold blend. With a leading level of 100, a trailing level of 60
                    // and 10 steps, i = 0 gives 60 + 40 * 10 / 10 = 100 and i = 5 gives 80.
                    threshold = trailingLevel + (leadingLevel - trailingLevel) * (steps - i) / steps;
                }

                int top = trailingBox.Y + (leadingBox.Y - trailingBox.Y) * (steps - i) / steps;
                int bottom = trailingBox.Y + trailingBox.Height +
                             (leadingBox.Y + leadingBox.Height - trailingBox.Y - trailingBox.Height) * (steps - i) / steps;
                int x = startX + (direction == 90 ? i : -i);
                for (int y = top; y < bottom; y++)
                {
                    // A pixel darker than the threshold counts toward this step's bar height. The
                    // first dark pixel creates the step's Cell, and later ones widen it.
                    if (this.moduleSize.GetPixelValue(x, y) < threshold)
                    {
                        if (counts[i] == 0)
                        {
                            cells[i] = new Cell(x, y, x, y);
                        }

                        counts[i]++;
                        cells[i].AddX(x);
                        cells[i].AddY(y);
                    }
                }

                // The window may clip a bar. From the cell's leftmost column the bar is followed
                // upward from its top and downward from its bottom while pixels stay dark, so the
                // cell holds the full bar extent that is used later to snap segment endpoints.
                if (counts[i] > 0)
                {
                    int column = cells[i].Left();
                    int upper = cells[i].Top();
                    int lower = cells[i].Bottom();
                    for (int y = upper; y > 0 && this.moduleSize.GetPixelValue(column, y) < threshold; y--)
                    {
                        cells[i].AddY(y);
                    }

                    for (int y = lower; y < this.moduleSize.GetBitmapHeight() && this.moduleSize.GetPixelValue(column, y) < threshold; y++)
                    {
                        cells[i].AddY(y);
                    }
                }

                // Counts dark pixels in the opposite-side track window at the same column, giving
                // the second profile that the 262144 mode decodes.
                if (this.encodingType == 262144L)
                {
                    int trackTop = trailingTrack.Y + (leadingTrack.Y - trailingTrack.Y) * (steps - i) / steps;
                    int trackBottom = trailingTrack.Y + trailingTrack.Height +
                                      (leadingTrack.Y + leadingTrack.Height - trailingTrack.Y - trailingTrack.Height) * (steps - i) / steps;
                    for (int y = trackTop; y < trackBottom; y++)
                    {
                        if (this.moduleSize.GetPixelValue(x, y) < threshold)
                        {
                            trackCounts[i]++;
                        }
                    }
                }
            }
        }
        else
        {
            // Mirror of the vertical branch with the axes swapped. Boxes grow by twice their
            // width, leftward for 360 and rightward for 180, and the track boxes grow the other
            // way.
            int grow = 2 * leadingBox.Width;
            if (this.encodingType == 262144L)
            {
                leadingTrack = new Rectangle(leadingBox.X, leadingBox.Y, leadingBox.Width, leadingBox.Height);
                trailingTrack = new Rectangle(trailingBox.X, trailingBox.Y, trailingBox.Width, trailingBox.Height);
            }

            if (direction == 360)
            {
                leadingBox.X -= grow;
            }

            leadingBox.Width += grow;
            if (this.encodingType == 262144L)
            {
                leadingTrack.Width += grow;
                if (direction == 180)
                {
                    leadingTrack.X -= grow;
                }
            }

            grow = 2 * trailingBox.Width;
            if (direction == 360)
            {
                trailingBox.X -= grow;
            }

            trailingBox.Width += grow;
            if (this.encodingType == 262144L)
            {
                trailingTrack.Width += grow;
                if (direction == 180)
                {
                    trailingTrack.X -= grow;
                }
            }

            // For 360 the walk starts at the bottom of the leading box and moves up (y = startY -
            // i); otherwise it starts at the top and moves down.
            int startY = leadingBox.Y;
            if (direction == 360)
            {
                startY += leadingBox.Height;
            }

            int steps = Math.Abs(trailingBox.Y + trailingBox.Height - leadingBox.Y) + 2;
            counts = new int[steps + 1];
            cells = new Cell[steps + 1];
            if (this.encodingType == 262144L)
            {
                trackCounts = new int[steps + 1];
            }

            for (int i = 0; i < steps; i++)
            {
                if (!sameLevel)
                {
                    threshold = trailingLevel + (leadingLevel - trailingLevel) * (steps - i) / steps;
                }

                int left = trailingBox.X + (leadingBox.X - trailingBox.X) * (steps - i) / steps;
                int right = trailingBox.X + trailingBox.Width +
                            (leadingBox.X + leadingBox.Width - trailingBox.X - trailingBox.Width) * (steps - i) / steps;
                int y = startY + (direction == 360 ? -i : i);
                for (int x = left; x < right; x++)
                {
                    if (this.moduleSize.GetPixelValue(x, y) < threshold)
                    {
                        if (counts[i] == 0)
                        {
                            cells[i] = new Cell(x, y, x, y);
                        }

                        counts[i]++;
                        cells[i].AddX(x);
                        cells[i].AddY(y);
                    }
                }

                // Extends the cell horizontally along its top row while pixels stay dark, bounded
                // by column 0 and the bitmap width.
                if (counts[i] > 0)
                {
                    int near = cells[i].Left();
                    int row = cells[i].Top();
                    int far = cells[i].Right();
                    for (int x = near; x > 0 && this.moduleSize.GetPixelValue(x, row) < threshold; x--)
                    {
                        cells[i].AddX(x);
                    }

                    for (int x = far; x < this.moduleSize.GetBitmapWidth() && this.moduleSize.GetPixelValue(x, row) < threshold; x++)
                    {
                        cells[i].AddX(x);
                    }
                }

                if (this.encodingType == 262144L)
                {
                    int trackLeft = trailingTrack.X + (leadingTrack.X - trailingTrack.X) * (steps - i) / steps;
                    int trackRight = trailingTrack.X + trailingTrack.Width +
                                     (leadingTrack.X + leadingTrack.Width - trailingTrack.X - trailingTrack.Width) * (steps - i) / steps;
                    for (int x = trackLeft; x < trackRight; x++)
                    {
                        if (this.moduleSize.GetPixelValue(x, y) < threshold)
                        {
                            trackCounts[i]++;
                        }
                    }
                }
            }
        }

        // Integer mean over all steps + 1 slots. The profile is rejected when the tallest step is
        // more than 20 times that mean; for example a mean of 3 and a max of 70 gives 60 < 70, so
        // it fails.
        int max = counts[0];
        int average = counts[0];
        int total = counts.Length;
        for (int i = 1; i < total; i++)
        {
            if (counts[i] > max)
            {
                max = counts[i];
            }

            average += counts[i];
        }

        average /= total;
        if (average * 20 < max)
        {
            return false;
        }

        // Upper bound on the bars collected per mode. The arrays get capacity + 1 slots and
        // collection stops once they are full.
        int capacity = 0;
        if (this.encodingType == 16384L)
        {
            capacity = 62;
        }
        else if (this.encodingType == 8192L)
        {
            capacity = 72;
        }
        else if (this.encodingType == 262144L)
        {
            capacity = 42;
        }

        int[] positions = new int[capacity + 1];
        int[] heights = new int[capacity + 1];
        int barCount = 0;
        int start = -1;
        // A bar is a run of steps at or above half the mean. It opens on a rising crossing or at
        // index 0 and closes on a falling crossing or at the second-to-last step. With half = 5
        // and counts 0, 6, 9, 4, the run covers steps 1 and 2, and its peak of 9 at step 2 becomes
        // the bar's position and height.
        for (int i = 0; i < total - 1; i++)
        {
            if ((i == 0 || counts[i - 1] < average / 2) && counts[i] >= average / 2)
            {
                start = i;
            }

            if ((counts[i] >= average / 2 && counts[i + 1] < average / 2) ||
                (i == total - 2 && counts[i + 1] >= average / 2))
            {
                int peak = counts[start];
                int peakIndex = start;
                for (int k = start; k <= i; k++)
                {
                    if (counts[k] > peak)
                    {
                        peak = counts[peakIndex = k];
                    }
                }

                positions[barCount] = peakIndex;
                heights[barCount] = peak;
                if (++barCount >= positions.Length)
                {
                    break;
                }
            }
        }

        // Rejects a bar count that this mode does not allow, before any decoding.
        if (this.Transform(barCount * 2 - 1) == -1)
        {
            return false;
        }

        int[] trackHeights = null;
        // Splits the track profile with the same spike test and run rules. Its bar count must also
        // be allowed, but it is validated independently of barCount.
        if (this.encodingType == 262144L)
        {
            max = trackCounts[0];
            average = trackCounts[0];
            for (int i = 1; i < total; i++)
            {
                if (trackCounts[i] > max)
                {
                    max = trackCounts[i];
                }

                average += trackCounts[i];
            }

            average /= total;
            if (average * 20 < max)
            {
                return false;
            }

            int[] trackPositions = new int[capacity + 1];
            trackHeights = new int[capacity + 1];
            int trackCount = 0;
            start = -1;
            for (int i = 0; i < total - 1; i++)
            {
                if ((i == 0 || trackCounts[i - 1] < average / 2) && trackCounts[i] >= average / 2)
                {
                    start = i;
                }

                if ((trackCounts[i] >= average / 2 && trackCounts[i + 1] < average / 2) ||
                    (i == total - 2 && trackCounts[i + 1] >= average / 2))
                {
                    int peak = trackCounts[start];
                    int peakIndex = start;
                    for (int k = start; k <= i; k++)
                    {
                        if (trackCounts[k] > peak)
                        {
                            peak = trackCounts[peakIndex = k];
                        }
                    }

                    trackPositions[trackCount] = peakIndex;
                    trackHeights[trackCount] = peak;
                    if (++trackCount >= trackPositions.Length)
                    {
                        break;
                    }
                }
            }

            if (this.Transform(trackCount * 2 - 1) == -1)
            {
                return false;
            }
        }

        StringBuilder stringBuilder = new StringBuilder();
        if (this.encodingType == 16384L || this.encodingType == 8192L)
        {
            int checksum = 0;
            // Groups of five bars start at index 1, so the first bar is skipped. With 62 bars, i
            // runs 1, 6, …, 56, giving 12 groups; the first 11 are appended as digits and the last
            // group only feeds the checksum.
            for (int i = 1; i + 5 < barCount; i += 5)
            {
                int upper = 0;
                int lower = 0;
                // In the 16384 mode the two tallest bars of the group mark the digit. Each other
                // bar must be short enough that the second-tallest is at least 1.5 times its
                // height, or decoding fails.
                if (this.encodingType == 16384L)
                {
                    int best = 0;
                    for (int k = 0; k < 5; k++)
                    {
                        if (heights[i + k] > best)
                        {
                            best = heights[i + k];
                            upper = k;
                        }
                    }

                    best = 0;
                    for (int k = 0; k < 5; k++)
                    {
                        if (k != upper && heights[i + k] > best)
                        {
                            best = heights[i + k];
                            lower = k;
                        }
                    }

                    for (int k = 0; k < 5; k++)
                    {
                        if (k != upper && k != lower && heights[i + lower] < 3 * heights[i + k] / 2)
                        {
                            return false;
                        }
                    }
                }
                else if (this.encodingType == 8192L)
                {
                    // In the 8192 mode the two shortest bars mark the digit, and every other bar
                    // must be at least 1.5 times the second-shortest.
                    int best = int.MaxValue;
                    for (int k = 0; k < 5; k++)
                    {
                        if (heights[i + k] < best)
                        {
                            best = heights[i + (upper = k)];
                        }
                    }

                    best = int.MaxValue;
                    for (int k = 0; k < 5; k++)
                    {
                        if (k != upper && heights[i + k] < best)
                        {
                            best = heights[i + (lower = k)];
                        }
                    }

                    for (int k = 0; k < 5; k++)
                    {
                        if (k != upper && k != lower && heights[i + lower] > 2 * heights[i + k] / 3)
                        {
                            return false;
                        }
                    }
                }

                // Maps a bar's slot to a weight. Slot k gives 4 - k, and the switches turn 3 into
                // 4 and 4 into 7, so slots 0 to 4 weigh 7, 4, 2, 1 and 0.
                upper = 4 - upper;
                switch (upper)
                {
                    case 3:
                        upper = 4;
                        break;
                    case 4:
                        upper = 7;
                        break;
                }

                lower = 4 - lower;
                switch (lower)
                {
                    case 3:
                        lower = 4;
                        break;
                    case 4:
                        lower = 7;
                        break;
                }

                // Adds the two weights. Slots 0 and 1 give 7 + 4 = 11, which stands for digit 0,
                // and slots 2 and 3 give 2 + 1 = 3.
                int digit = upper + lower;
                if (digit == 11)
                {
                    digit = 0;
                }

                checksum += digit;
                // Only groups before the last are appended. The final group's value takes part
                // only in the sum, which must be a multiple of 10.
                if (i < barCount - 6)
                {
                    stringBuilder.Append((char)(48 + digit));
                }
            }

            if (checksum % 10 != 0)
            {
                return false;
            }
        }
        else
        {
            int rowSum = 0;
            int columnSum = 0;
            // Groups of four bars start at index 1. With 42 bars, i runs 1, 5, …, 37, and the
            // group at 37 is the check group.
            for (int i = 1; i + 4 < barCount; i += 4)
            {
                int upper = 0;
                int lower = 0;
                int best = 0;
                // The two tallest bars in the main profile give the row, and every other bar must
                // leave the second-tallest at least 1.5 times its height.
                for (int k = 0; k < 4; k++)
                {
                    if (heights[i + k] > best)
                    {
                        best = heights[i + (upper = k)];
                    }
                }

                int second = 0;
                for (int k = 0; k < 4; k++)
                {
                    if (k != upper && heights[i + k] > second)
                    {
                        second = heights[i + (lower = k)];
                    }
                }

                for (int k = 0; k < 4; k++)
                {
                    if (k != upper && k != lower && heights[i + lower] < 3 * heights[i + k] / 2)
                    {
                        return false;
                    }
                }

                // Slot k gets weight 3 - k, with 3 turned into 4, so slots 0 to 3 weigh 4, 2, 1
                // and 0. Any pair sums to a value from 1 to 6.
                upper = 3 - upper;
                lower = 3 - lower;
                if (upper == 3)
                {
                    upper = 4;
                }

                if (lower == 3)
                {
                    lower = 4;
                }

                int row = upper + lower;
                rowSum += row;

                // Repeats the two-tallest selection on the track profile at the same indices to
                // get the column value, from 1 to 6.
                upper = 0;
                lower = 0;
                best = 0;
                for (int k = 0; k < 4; k++)
                {
                    if (trackHeights[i + k] > best)
                    {
                        best = trackHeights[i + (upper = k)];
                    }
                }

                second = 0;
                for (int k = 0; k < 4; k++)
                {
                    if (k != upper && trackHeights[i + k] > second)
                    {
                        second = trackHeights[i + (lower = k)];
                    }
                }

                for (int k = 0; k < 4; k++)
                {
                    if (k != upper && k != lower && trackHeights[i + lower] < 3 * trackHeights[i + k] / 2)
                    {
                        return false;
                    }
                }

                upper = 3 - upper;
                lower = 3 - lower;
                if (upper == 3)
                {
                    upper = 4;
                }

                if (lower == 3)
                {
                    lower = 4;
                }

                int column = upper + lower;
                columnSum += column;
                // Combines row and column into a value from 0 to 35. Values below 10 become '0' to
                // '9' and the rest become 'A' onward; for example row 2 and column 5 give 6 + 4 =
                // 10, which is 'A'.
                int value = (row - 1) * 6 + column - 1;
                char symbol = value >= 10 ? (char)(65 + value - 10) : (char)(48 + value);
                // Data groups are appended. In the check group the running sums are taken without
                // its own row and column, reduced mod 6 with 0 mapped to 6, and must equal that
                // row and column.
                if (i < barCount - 5)
                {
                    stringBuilder.Append(symbol);
                }
                else
                {
                    rowSum -= row;
                    columnSum -= column;
                    rowSum %= 6;
                    if (rowSum == 0)
                    {
                        rowSum = 6;
                    }

                    columnSum %= 6;
                    if (columnSum == 0)
                    {
                        columnSum = 6;
                    }

                    if (rowSum != row || columnSum != column)
                    {
                        return false;
                    }
                }
            }
        }

        // In the 16384 mode a segment whose length along the bar axis is below the mean bar height
        // is snapped to the full extent of the first or last bar cell. positions holds step
        // indices, so they index cells directly.
        if (this.encodingType == 16384L)
        {
            int averageHeight = 0;
            for (int i = 0; i < barCount; i++)
            {
                averageHeight += heights[i];
            }

            averageHeight /= barCount;
            int firstBar = positions[0];
            int lastBar = positions[barCount - 1];
            if (direction == 90 || direction == 270)
            {
                int leadingSpan = (int)Math.Abs(leading.GetEnd().Y() - leading.GetStart().Y());
                int trailingSpan = (int)Math.Abs(trailing.GetEnd().Y() - trailing.GetStart().Y());
                if (leadingSpan < averageHeight)
                {
                    leading.GetStart().SetY((double)cells[firstBar].Top());
                    leading.GetEnd().SetY((double)cells[firstBar].Bottom());
                }

                if (trailingSpan < averageHeight)
                {
                    trailing.GetStart().SetY((double)cells[lastBar].Top());
                    trailing.GetEnd().SetY((double)cells[lastBar].Bottom());
                }
            }
            else if (direction == 180 || direction == 360)
            {
                int leadingSpan = (int)Math.Abs(leading.GetEnd().X() - leading.GetStart().X());
                int trailingSpan = (int)Math.Abs(trailing.GetEnd().X() - trailing.GetStart().X());
                if (leadingSpan < averageHeight)
                {
                    leading.GetStart().SetX((double)cells[firstBar].Left());
                    leading.GetEnd().SetX((double)cells[firstBar].Right());
                }

                if (trailingSpan < averageHeight)
                {
                    trailing.GetStart().SetX((double)cells[lastBar].Left());
                    trailing.GetEnd().SetX((double)cells[lastBar].Right());
                }
            }
        }

        // The result is recorded with a -1 second argument and the mode as its tag.
        this.Segments().Append(new WordPlacement(stringBuilder.ToString(), -1, leading, trailing, this.GetFlags()));
        return true;
    }

    /// <summary>
    /// Only widths, count and the remaining values that are passed through to CreateRun are used.
    /// It returns int.MaxValue when no window matched, or an eighth of the summed widths of a
    /// matching window.
    /// </summary>
    internal override int ComputeSpan(int position, int line, int count, int[] widths, int scanIndex, int options)
    {
        // The start index is odd (1 or 3) and advances by 2, so every window begins on the same
        // run parity.
        int start = widths[0] != 0 ? 1 : 3;
        int length = 8;
        int sum = widths[start];
        for (int k = 1; k < length; k++)
        {
            sum += widths[start + k];
        }

        int best = int.MaxValue;
        // A width just before the window counts as quiet when it exceeds sum / quiet. The check is
        // skipped when start is 1.
        int quiet = 2 * this.sizeIdx;
        while (start + length <= count)
        {
            if (start == 1 || widths[start - 1] > sum / quiet)
            {
                // The eight-run candidate also needs the width right after it to be below half the
                // window sum.
                if (widths[start + length] < sum / 2)
                {
                    int ratio = this.MatchesEightRuns(widths, start, length, 0);
                    if (ratio > 0)
                    {
                        this.CreateRun(position, line, widths, start, length, scanIndex, ratio, true, options);
                        // best starts at int.MaxValue and takes sum / 8 when a matching window's
                        // sum is below the current best.
                        if (sum < best)
                        {
                            best = sum / 8;
                        }
                    }
                }
            }

            // The nine-run candidate needs the preceding width below the sum, and a quiet width
            // after it or a window that ends one run before count - 1. Only its first eight widths
            // go through MatchesEightRuns.
            if (widths[start - 1] < sum)
            {
                if (start + length + 1 == count - 1 ||
                    widths[start + length + 1] > (sum + widths[start + length]) / quiet)
                {
                    int ratio = this.MatchesEightRuns(widths, start, length + 1, 0);
                    if (ratio > 0)
                    {
                        this.CreateRun(position, line, widths, start, length + 1, scanIndex, ratio, false, options);
                        if (sum < best)
                        {
                            best = sum / 8;
                        }
                    }
                }
            }

            // Slides the window by one pair, removing the first two widths and adding the next
            // two, so sum always covers start to start + 7.
            sum -= widths[start] + widths[start + 1];
            start += 2;
            sum += widths[start + length - 2] + widths[start + length - 1];
        }

        return best;
    }

    internal override double Weight()
    {
        return 0.0;
    }

    /// <summary>
    /// Three-pair form of the run check. Each pair must lie strictly between total/4 and total/2,
    /// and each pair's second width must not exceed total/3. It returns 1 on a match and 0
    /// otherwise.
    /// </summary>
    private int MatchesSixRuns(int[] widths, int start, int length, int offset)
    {
        int first = widths[start] + widths[start + 1];
        int second = widths[start + 2] + widths[start + 3];
        int third = widths[start + 4] + widths[start + 5];
        int total = first + second + third;
        if (widths[start + 1] > total / 3 || widths[start + 3] > total / 3 || widths[start + 5] > total / 3)
        {
            return 0;
        }

        if (first >= total / 2 || first <= total / 4)
        {
            return 0;
        }

        if (second >= total / 2 || second <= total / 4)
        {
            return 0;
        }

        if (third >= total / 2 || third <= total / 4)
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Each of the four pairs must lie strictly between total/6 and total/2 in integer division,
    /// and no odd-position width may exceed total/4. With eight widths of 2, total is 16 and each
    /// pair is 4, which lies between 2 and 8, and each width of 2 is at most 4, so the method
    /// returns 1. The offset argument is not read.
    /// </summary>
    private int MatchesEightRuns(int[] widths, int start, int length, int offset)
    {
        int first = widths[start] + widths[start + 1];
        int second = widths[start + 2] + widths[start + 3];
        int third = widths[start + 4] + widths[start + 5];
        int fourth = widths[start + 6] + widths[start + 7];
        int total = first + second + third + fourth;
        if (widths[start + 1] > total / 4 || widths[start + 3] > total / 4 ||
            widths[start + 5] > total / 4 || widths[start + 7] > total / 4)
        {
            return 0;
        }

        if (first >= total / 2 || first <= total / 6)
        {
            return 0;
        }

        if (second >= total / 2 || second <= total / 6)
        {
            return 0;
        }

        if (third >= total / 2 || third <= total / 6)
        {
            return 0;
        }

        if (fourth >= total / 2 || fourth <= total / 6)
        {
            return 0;
        }

        return 1;
    }

    internal override bool IsDirectional()
    {
        return true;
    }

    /// <summary>
    /// Refits both spans against the runs unless the context keeps spans and the word is tagged
    /// 16384. The word is refreshed in either case.
    /// </summary>
    internal virtual void ProcessSegment(ScanSource context, WordPlacement word, int[] runs)
    {
        if (!context.KeepSpans || word.Tag() != 16384L)
        {
            word.FirstSpan().Refit(context, runs);
            word.SecondSpan().Refit(context, runs);
        }

        word.Refresh();
    }

    /// <summary>
    /// Runs TryFit on the two segments only and returns true whatever the fit gives. Any text is
    /// still appended through TryFit.
    /// </summary>
    internal override bool Render(Bitmap image, PixelReader reader, Rectangle area, int x, int y, SymbolDecoder renderer, Segment leading, Segment trailing, int[] runs)
    {
        this.TryFit(0, null, leading, trailing);
        return true;
    }
}
