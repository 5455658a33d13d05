/*
 * Reads a grid of codewords between two edge lines of a symbol and finds start or stop patterns in
 * a row of run lengths. TryDrawSegment either fits rows between two known segments at falling
 * tolerances, or, when given a single segment, projects a parallel second line one row width away
 * and nudges it until FitRows accepts. FitRows samples every row and column cell between the two
 * lines, reads each cell with several fallbacks and passes the grid to BuildCodewordList.
 * ComputeSpan slides a window over the runs and records each exact pattern match through
 * CreateRun.
 */
using System;
using System.Drawing;

internal partial class Pdf417Decoder : SymbolDecoder
{
    private int[] h;
    private int i;
    private int[] j;
    private static int[] k;
    private int[] n;
    private int[] q;

    internal bool TryDrawSegment(int mode, int[] buffer, Segment first, Segment second)
    {
        // With two distinct segments, FitRows is tried from a loose tolerance down to zero. For
        // example, lengths 10 and 14 average 12, so start is 12/4+1 = 4 and levels 4, 3, 2, 1, 0
        // are tried in turn.
        if ((object)first != (object)second)
        {
            int average = (first.Length() + second.Length()) / 2;
            int start = 0;
            if (average > 0)
                start = average / 4 + 1;

            for (int level = start; level >= 0; level--)
            {
                if (FitRows(buffer, first, second, level, false))
                    return true;
            }
            return false;
        }

        int moduleSize = first.Length();
        RasterLine line = first.GetLine();
        int columns = line.GetIndex();
        int rows = line.GetSize();
        double slope = line.GetSlope();
        double intercept = line.GetIntercept();
        double scale = line.GetScale();
        double offset = line.GetOffset();
        double norm = Math.Sqrt(slope * slope + 1d);
        double sin = slope / norm;
        double cos = 1d / norm;
        // From here only one segment is known, so the second line is made by shifting it by the
        // full width of columns+1 module widths.
        double shiftX = moduleSize * (columns + 1);
        // sin*cos equals slope/(slope²+1), so the offset shift is zero for a level line; for slope
        // 1 it is half of scale*shiftX.
        double shiftY = scale * sin * cos * shiftX;
        double newIntercept = 0d;
        double newOffset = 0d;

        // Angles 270 and 360 shift the line toward smaller intercepts and angles 90 and 180 shift
        // it toward larger ones. Any other angle leaves newIntercept and newOffset at zero.
        int direction = first.Angle();
        if (direction > 180)
        {
            if (direction == 270 || direction == 360)
            {
                newIntercept = intercept - shiftX;
                newOffset = offset - shiftY;
            }
        }
        else if (direction == 90 || direction == 180)
        {
            newIntercept = intercept + shiftX;
            newOffset = offset + shiftY;
        }

        // Row positions 0.5 and rows+0.5 are mapped back through the line's scale and offset to
        // get the two ends of the projected edge.
        double from = (0.5 - newOffset) / scale;
        double to = (rows + 0.5 - newOffset) / scale;
        Edge edge = default(Edge);
        int orientation = first.Angle();
        if (orientation > 180)
        {
            if (orientation == 270)
                edge = new Edge(slope * to + newIntercept, to, slope * from + newIntercept, from);
            else if (orientation == 360)
                edge = new Edge(from, slope * from + newIntercept, to, slope * to + newIntercept);
        }
        else
        {
            if (orientation == 90)
                edge = new Edge(slope * from + newIntercept, from, slope * to + newIntercept, to);
            else if (orientation == 180)
                edge = new Edge(to, slope * to + newIntercept, from, slope * from + newIntercept);
        }

        // The new segment copies the first one's threshold, so FitRows sees equal thresholds and
        // skips interpolating them.
        second = new Segment(first, edge, first.Threshold());
        second.SetLine(new RasterLine(slope, newIntercept, scale, newOffset));
        int tolerance = first.Length() / 4 + 1;
        if (FitRows(buffer, first, second, tolerance, false))
            return true;

        ScanSource context = line.GetMarker();
        int threshold = first.Threshold();
        // If the exact projection fails, roughly two dozen fractional shifts from +0.32 down to
        // about -0.18 module widths are tried. Only candidates whose sampled pixel mean is below
        // the threshold reach FitRows. The edge set above is kept, and only the line is replaced.
        for (double shift = 0.32; shift > -0.2; shift -= 0.02)
        {
            shiftX = moduleSize * (columns + 1 + shift);
            shiftY = scale * sin * cos * shiftX;
            int shiftDirection = first.Angle();
            if (shiftDirection > 180)
            {
                if (shiftDirection == 270 || shiftDirection == 360)
                {
                    newIntercept = intercept - shiftX;
                    newOffset = offset - shiftY;
                }
            }
            else if (shiftDirection == 90 || shiftDirection == 180)
            {
                newIntercept = intercept + shiftX;
                newOffset = offset + shiftY;
            }

            from = (0.5 - newOffset) / scale;
            to = (rows + 0.5 - newOffset) / scale;
            int total = 0;
            int count = 0;
            if (first.Angle() == 90 || first.Angle() == 270)
            {
                int low;
                int high;
                // The loop always covers at least one position from low to high, so count is never
                // zero at the division below.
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

                // Steps along the coordinate that the rows run along and reads the pixel at the
                // line's other coordinate.
                for (int x = low; x <= high; x++)
                {
                    total += context.GetPixelValue((int)(slope * x + newIntercept), x);
                    count++;
                }
            }
            else
            {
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

                for (int y = low; y <= high; y++)
                {
                    total += context.GetPixelValue(y, (int)(slope * y + newIntercept));
                    count++;
                }
            }

            if (total / count >= threshold)
                continue;

            second.SetLine(new RasterLine(slope, newIntercept, scale, newOffset));
            if (FitRows(buffer, first, second, tolerance, false))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Reads one codeword per cell from a rows by columns grid and accepts the grid if
    /// BuildCodewordList builds a list from it. When refine is false and no list results, it calls
    /// itself once with refine true to add per-column corrections, so there are at most two passes.
    /// The buffer is shared scratch space that every trace and Encode call in this method
    /// overwrites.
    /// </summary>
    private bool FitRows(int[] buffer, Segment first, Segment second, int tolerance, bool refine)
    {
        RasterLine firstLine = first.GetLine();
        RasterLine secondLine = second.GetLine();
        bool vertical;
        // Angles 90 and 270 put the rows along y, so positions from the scale and offset are y
        // values and x comes from the line equation. Other angles swap the roles.
        if (first.Angle() == 90)
            vertical = true;
        else
            vertical = first.Angle() == 270;

        ScanSource context = firstLine.GetMarker();
        int firstThreshold = first.Threshold();
        int secondThreshold = second.Threshold();
        bool sameThreshold = firstThreshold == secondThreshold;
        int thresholdEnd;
        int thresholdStart = thresholdEnd = firstThreshold;
        int rows = firstLine.GetSize();
        int columns = firstLine.GetIndex();
        double firstSlope = firstLine.GetSlope();
        double secondSlope = secondLine.GetSlope();
        double firstIntercept = firstLine.GetIntercept();
        double secondIntercept = secondLine.GetIntercept();
        double firstScale = firstLine.GetScale();
        double secondScale = secondLine.GetScale();
        double firstOffset = firstLine.GetOffset();
        double secondOffset = secondLine.GetOffset();
        int[] cells = new int[rows * columns];
        int[] corrections = null;
        // Corrections are indexed at column-1 and at column, so the array must hold at least
        // columns+1 entries.
        if (refine)
            corrections = this.GetColumnCorrections(first, second);

        int failures = 0;
        for (int row = 1; row <= rows; row++)
        {
            double firstPosition = (row - firstOffset) / firstScale;
            double secondPosition = (row - secondOffset) / secondScale;
            double startX;
            double startY;
            double endX;
            double endY;
            if (vertical)
            {
                startY = firstPosition;
                startX = firstSlope * startY + firstIntercept;
                endY = secondPosition;
                endX = secondSlope * endY + secondIntercept;
            }
            else
            {
                startX = firstPosition;
                startY = firstSlope * startX + firstIntercept;
                endX = secondPosition;
                endY = secondSlope * endX + secondIntercept;
            }

            for (int column = 1; column <= columns; column++)
            {
                // The span between the two lines is cut into columns+1 equal parts, and cell c
                // runs from part c to part c+1. With 3 columns, cell 1 covers 1/4 to 2/4 and cell
                // 3 covers 3/4 to the second line, so the first quarter is not read.
                double x1 = startX + column * (endX - startX) / (columns + 1);
                double y1 = startY + column * (endY - startY) / (columns + 1);
                double x2 = startX + (column + 1) * (endX - startX) / (columns + 1);
                double y2 = startY + (column + 1) * (endY - startY) / (columns + 1);
                if (refine)
                {
                    if (vertical)
                    {
                        x1 += corrections[column - 1];
                        x2 += corrections[column];
                    }
                    else
                    {
                        y1 += corrections[column - 1];
                        y2 += corrections[column];
                    }
                }

                if (!sameThreshold)
                {
                    // Thresholds are interpolated the same way. First 100 and second 140 with 3
                    // columns give cell 1 thresholds 110 and 120.
                    thresholdStart = firstThreshold + column * (secondThreshold - firstThreshold) / (columns + 1);
                    thresholdEnd = firstThreshold + (column + 1) * (secondThreshold - firstThreshold) / (columns + 1);
                }

                int left = (int)(x1 + 0.5);
                int originalLeft = left;
                int top = (int)(y1 + 0.5);
                int originalTop = top;
                int right = (int)(x2 + 0.5);
                int originalRight = right;
                int bottom = (int)(y2 + 0.5);
                int originalBottom = bottom;
                // Each row accepts only codewords within a 929-value range chosen by (row-1)%3.
                // Row 1 and row 4 use 0..928, and row 2 uses 929..1857.
                int clusterStart = (row - 1) % 3 * 929;
                int clusterEnd = (row - 1) % 3 * 929 + 928;
                int codeword = -1;

                // TraceSegment can refine the cell ends. A trace of at least 8 runs is then
                // matched against an 8-run, 17-module pattern within the row's range.
                Point[] points = TraceSegment(context, left, top, right - left, bottom - top, thresholdStart, thresholdEnd, vertical, buffer);
                if (points != null)
                {
                    left = points[0].X;
                    top = points[0].Y;
                    right = points[1].X;
                    bottom = points[1].Y;
                    int hits = ContourTracer.TraceContourCore(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), left, top, right, bottom, buffer, thresholdStart, thresholdEnd, false);
                    if (hits >= 8)
                        codeword = Encode(buffer, 0, 8, 17, clusterStart, clusterEnd, tolerance);

                    // On failure the trace is repeated one pixel across the row direction, first
                    // -1 and then +1. The +1 trace runs only after the -1 trace returned exactly 8
                    // runs and still gave no codeword.
                    if (codeword == -1)
                    {
                        int firstDx;
                        int secondDx;
                        int firstDy;
                        int secondDy;
                        if (vertical)
                        {
                            firstDx = 0;
                            secondDx = 0;
                            firstDy = -1;
                            secondDy = 1;
                        }
                        else
                        {
                            firstDx = -1;
                            secondDx = 1;
                            firstDy = 0;
                            secondDy = 0;
                        }

                        if (8 == ContourTracer.TraceContourCore(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), left + firstDx, top + firstDy, right + firstDx, bottom + firstDy, buffer, thresholdStart, thresholdEnd, false))
                        {
                            codeword = Encode(buffer, 0, 8, 17, clusterStart, clusterEnd, tolerance);
                            if (codeword == -1 && 8 == ContourTracer.TraceContourCore(context.GetSourceBitmap(), context.GetPixelSource(), context.GetScanRegion(), context.GetImageWidth(), context.GetImageHeight(), left + secondDx, top + secondDy, right + secondDx, bottom + secondDy, buffer, thresholdStart, thresholdEnd, false))
                                codeword = Encode(buffer, 0, 8, 17, clusterStart, clusterEnd, tolerance);
                        }
                    }

                    // As a last resort the cell is scored with the midpoint threshold, first on
                    // the refined box and then on the original interpolated box.
                    if (codeword == -1)
                        codeword = ScoreRow(context, left, top, right - left, bottom - top, buffer, (thresholdStart + thresholdEnd) / 2, vertical, clusterStart, clusterEnd);
                }

                if (codeword == -1)
                    codeword = ScoreRow(context, originalLeft, originalTop, originalRight - originalLeft, originalBottom - originalTop, buffer, (thresholdStart + thresholdEnd) / 2, vertical, clusterStart, clusterEnd);

                if (codeword == -1)
                    failures++;

                // Unread cells are stored as 0, and the failure count is passed on so
                // BuildCodewordList can judge the grid.
                cells[(row - 1) * columns + column - 1] = codeword == -1 ? 0 : codeword % 929;
            }
        }

        DigitList list = BuildCodewordList(cells, firstLine.GetGroup(), failures);
        if (list != null)
        {
            BuildSegment(list, -1, first, second);
            return true;
        }

        // The second line's group is tried only when it differs from the first, so the same grid
        // is not built twice.
        if (firstLine.GetGroup() != secondLine.GetGroup())
        {
            list = BuildCodewordList(cells, secondLine.GetGroup(), failures);
            if (list != null)
            {
                BuildSegment(list, -1, first, second);
                return true;
            }
        }

        if (refine)
            return false;

        return FitRows(buffer, first, second, tolerance, true);
    }

    /// <summary>
    /// Slides an 8-run window two runs at a time, so each window starts on a run of the same
    /// parity. It matches either an 8-run, 17-module pattern or a 9-run, 18-module pattern and
    /// creates a run for each match. It returns the smallest 8-run window sum among matches, or
    /// int.MaxValue when nothing matches.
    /// </summary>
    internal override int ComputeSpan(int left, int top, int count, int[] runs, int lineIndex, int tag)
    {
        int start;
        // A zero first run makes the scan start at index 3 instead of 1.
        if (runs[0] != 0)
            start = 1;
        else
            start = 3;

        int sum = runs[start];
        for (int index = 1; index < 8; index++)
            sum += runs[start + index];

        int best = int.MaxValue;
        int limit = 8 * this.Revision;
        while (start + 8 <= count)
        {
            // An 8-run match needs the run before it to exceed sum/limit, which the first window
            // skips, and the run after it to be under half the window sum.
            if ((start == 1 || runs[start - 1] > sum / limit) && runs[start + 8] < sum / 2)
            {
                int codeword = Encode(runs, start, 8, 17, 2787, 2787, 0);
                if (codeword == 2787)
                {
                    int evenSum = 0;
                    int total = 0;
                    for (int index = 0; index < 8; index++)
                    {
                        total += runs[start + index];
                        if (index % 2 == 0)
                            evenSum += runs[start + index];
                    }

                    // The shift compares the even-offset runs with 11/17 of the window. With total
                    // 34 and evenSum 22 it is (374-374)/17 = 0; with evenSum 24 it is (408-374)/17
                    // = 2.
                    int adjust = (17 * evenSum - 11 * total) / 17;
                    CreateRun(left, top, runs, start, 8, lineIndex, codeword, true, tag).SetShift(adjust);
                    if (sum < best)
                        best = sum;
                }
            }

            // A 9-run match needs a short run before it. The run after it must be the last run or
            // exceed the 9-run sum divided by limit.
            if (start + 9 < count && runs[start - 1] < sum / 2 && (start + 9 == count - 1 || runs[start + 9] > (sum + runs[start + 8]) / limit))
            {
                int codeword = Encode(runs, start, 9, 18, 2788, 2788, 0);
                if (codeword == 2788)
                {
                    int evenSum = 0;
                    int total = 0;
                    for (int index = 0; index < 9; index++)
                    {
                        total += runs[start + index];
                        if (index % 2 == 0)
                            evenSum += runs[start + index];
                    }

                    // With total 36 and evenSum 22, the shift is (396-396)/18 = 0.
                    int adjust = (18 * evenSum - 11 * total) / 18;
                    CreateRun(left, top, runs, start, 9, lineIndex, codeword, false, tag).SetShift(adjust);
                    if (sum < best)
                        best = sum;
                }
            }

            // After the move the window is start..start+7, so the two runs that left are
            // subtracted and the two new last runs are added. The add is skipped when the window
            // would run past count, and the loop then ends.
            sum -= runs[start] + runs[start + 1];
            start += 2;
            if (start + 8 <= count)
                sum += runs[start + 6] + runs[start + 7];
        }

        return best;
    }
}
