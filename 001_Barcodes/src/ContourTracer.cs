/*
 * Converts grey pixel values into run-length arrays of alternating below-threshold and
 * at-or-above-threshold stretches, measured along straight lines between two segments or along
 * whole image rows and columns, and hands those arrays to SymbolDecoder objects. On the line path,
 * TraceRegionPath picks paired points on two segments and calls TraceContour, which calls
 * TraceContourCore. When the decoder's Transform rejects the result, TraceRegionPath cleans the
 * runs in place or retraces with TraceContourRuns before calling TryFit. On the scan path,
 * FillPatternRows tries a series of thresholds through FindBestRegionPath or FindBestPath. Those
 * methods use CountPathSteps for each scan line and adapt their step from the spans the decoders
 * report. A caller-owned runs buffer is overwritten by every trace, and ScanOptions carries a
 * histogram and a settled flag across passes.
 */
using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// Only static helpers with no fields, so nothing is kept between calls; each caller supplies its
/// own runs buffer, reader and bounds.
/// </summary>
internal class ContourTracer
{
    /// <summary>
    /// Returns true only for a pixel at least one pixel inside the image whose eight neighbours all
    /// fall on the other side of the threshold from it. For example, a dark pixel ringed by eight
    /// light pixels returns true, but one light neighbour makes it false. The tracers use this to
    /// absorb one-pixel runs caused by a lone pixel.
    /// </summary>
    internal static bool CanReachBoundary(Rectangle bounds, PixelReader reader, int width, int height, int x, int y, int threshold)
    {
        // Border pixels lack a full ring of neighbours inside the image, so they are never
        // reported and never merged away.
        if (x <= 0 || y <= 0 || x >= width - 1 || y >= height - 1)
        {
            return false;
        }
        // The centre is tested through the bounds-aware overload, so a non-empty bounds rectangle
        // makes outside neighbours read as 1.
        int center = IsAboveThreshold(bounds, reader, x, y, threshold);
        return IsAboveThreshold(bounds, reader, x - 1, y - 1, threshold) != center
            && IsAboveThreshold(bounds, reader, x, y - 1, threshold) != center
            && IsAboveThreshold(bounds, reader, x + 1, y - 1, threshold) != center
            && IsAboveThreshold(bounds, reader, x - 1, y, threshold) != center
            && IsAboveThreshold(bounds, reader, x + 1, y, threshold) != center
            && IsAboveThreshold(bounds, reader, x - 1, y + 1, threshold) != center
            && IsAboveThreshold(bounds, reader, x, y + 1, threshold) != center
            && IsAboveThreshold(bounds, reader, x + 1, y + 1, threshold) != center;
    }

    /// <summary>
    /// Returns 1 when the pixel is at or above the threshold and 0 otherwise, with no clipping to
    /// any rectangle. The caller must keep x and y inside the reader's image.
    /// </summary>
    internal static int IsAboveThreshold(PixelReader reader, int x, int y, int threshold)
    {
        if (reader.GetPixel(x, y) >= threshold)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Walks from (x0,y0) to (x1,y1) with a Bresenham line and writes alternating run lengths into
    /// runs. Index 0 is a below-threshold run, which may have length 0. Each sample joins the pixel
    /// with its two neighbours across the line, so the trace is three pixels thick, and one light
    /// pixel among them makes the sample light. Returns the number of run entries; runs needs room
    /// for that count plus one trailing zero.
    /// </summary>
    internal static int TraceContourRuns(Rectangle bounds, PixelReader reader, int width, int height, int x0, int y0, int x1, int y1, int[] runs, int startThreshold, int endThreshold)
    {
        int threshold = startThreshold;
        // With equal thresholds there is nothing to interpolate. When x1-x0+y1-y0 is zero, the
        // interpolation below would divide by zero, so the threshold stays fixed at
        // startThreshold.
        bool fixedThreshold = startThreshold == endThreshold || x1 - x0 + y1 - y0 == 0;
        int dx = Math.Abs(x1 - x0);
        int dy = Math.Abs(y1 - y0);
        bool horizontal = dx > dy;
        int major;
        int minor;
        if (horizontal)
        {
            major = dx;
            minor = dy;
        }
        else
        {
            major = dy;
            minor = dx;
        }
        // Starting the error at half the major length centres the minor-axis steps. For dx=4 and
        // dy=2, the error goes 2, 0, -2→2, 0, -2→2, so y advances on the third and fifth pixels.
        int error = major / 2;
        int x = x0;
        int y = y0;
        // last starts at 0, so the first run counts below-threshold pixels; a light first pixel
        // leaves runs[0] at 0 and opens runs[1].
        runs[0] = 0;
        int count = 0;
        int last = 0;
        bool useBounds = !bounds.IsEmpty;
        while (true)
        {
            if (!fixedThreshold)
            {
                // Blends linearly from startThreshold at the first point to endThreshold at the
                // last. For start 100, end 140, a line from (0,0) to (10,0) and x=5, the result is
                // 140 + (-40)*5/10 = 120.
                threshold = endThreshold + (startThreshold - endThreshold) * (x1 - x + y1 - y) / (x1 - x0 + y1 - y0);
            }
            int value;
            // Pixels on or next to the image border count as light here, which also keeps the
            // neighbour reads below inside the image.
            if (x < 1 || y < 1 || x >= width - 1 || y >= height - 1)
            {
                value = 1;
            }
            else
            {
                value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
                // A mostly horizontal line samples the pixels above and below, and a mostly
                // vertical one samples left and right, so the extra samples lie across the
                // direction of travel.
                if (horizontal)
                {
                    value += useBounds ? IsAboveThreshold(bounds, reader, x, y - 1, threshold) : IsAboveThreshold(reader, x, y - 1, threshold);
                    value += useBounds ? IsAboveThreshold(bounds, reader, x, y + 1, threshold) : IsAboveThreshold(reader, x, y + 1, threshold);
                }
                else
                {
                    value += useBounds ? IsAboveThreshold(bounds, reader, x - 1, y, threshold) : IsAboveThreshold(reader, x - 1, y, threshold);
                    value += useBounds ? IsAboveThreshold(bounds, reader, x + 1, y, threshold) : IsAboveThreshold(reader, x + 1, y, threshold);
                }
                // The sum can reach 3; clamping to 1 means a sample is dark only when all three
                // pixels are dark.
                if (value > 0)
                {
                    value = 1;
                }
            }
            // A change of value opens a new run at 0, and the increment below counts the current
            // pixel into it.
            if (value != last)
            {
                last = value;
                count++;
                runs[count] = 0;
            }
            runs[count]++;
            error -= minor;
            bool stepMinor = false;
            if (error < 0)
            {
                stepMinor = true;
                error += major;
            }
            if (horizontal)
            {
                // The test comes after the current pixel is counted, so both endpoints are
                // included and the runs sum to major+1 pixels.
                if (x == x1)
                {
                    break;
                }
                if (x1 <= x0) x--; else x++;
                if (stepMinor)
                {
                    if (y1 <= y0) y--; else y++;
                }
            }
            else
            {
                if (y == y1)
                {
                    break;
                }
                if (y1 <= y0) y--; else y++;
                if (stepMinor)
                {
                    if (x1 <= x0) x--; else x++;
                }
            }
        }
        // A zero is written after the last run, so callers can read one entry past the returned
        // count.
        runs[count + 1] = 0;
        return count + 1;
    }

    /// <summary>
    /// Samples, interpolates and builds runs exactly as TraceContourRuns does, with the same
    /// three-pixel-thick sampling and the same return count and trailing zero.
    /// </summary>
    internal static int TraceContourPath(Rectangle bounds, PixelReader reader, int width, int height, int x0, int y0, int x1, int y1, int[] runs, int startThreshold, int endThreshold)
    {
        int threshold = startThreshold;
        bool fixedThreshold = startThreshold == endThreshold || x1 - x0 + y1 - y0 == 0;
        int dx = Math.Abs(x1 - x0);
        int dy = Math.Abs(y1 - y0);
        bool horizontal = dx > dy;
        int major;
        int minor;
        if (horizontal)
        {
            major = dx;
            minor = dy;
        }
        else
        {
            major = dy;
            minor = dx;
        }
        int error = major / 2;
        int x = x0;
        int y = y0;
        runs[0] = 0;
        int count = 0;
        int last = 0;
        bool useBounds = !bounds.IsEmpty;
        while (true)
        {
            if (!fixedThreshold)
            {
                threshold = endThreshold + (startThreshold - endThreshold) * (x1 - x + y1 - y) / (x1 - x0 + y1 - y0);
            }
            int value;
            if (x < 1 || y < 1 || x >= width - 1 || y >= height - 1)
            {
                value = 1;
            }
            else
            {
                value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
                if (horizontal)
                {
                    value += useBounds ? IsAboveThreshold(bounds, reader, x, y - 1, threshold) : IsAboveThreshold(reader, x, y - 1, threshold);
                    value += useBounds ? IsAboveThreshold(bounds, reader, x, y + 1, threshold) : IsAboveThreshold(reader, x, y + 1, threshold);
                }
                else
                {
                    value += useBounds ? IsAboveThreshold(bounds, reader, x - 1, y, threshold) : IsAboveThreshold(reader, x - 1, y, threshold);
                    value += useBounds ? IsAboveThreshold(bounds, reader, x + 1, y, threshold) : IsAboveThreshold(reader, x + 1, y, threshold);
                }
                if (value > 0)
                {
                    value = 1;
                }
            }
            if (value != last)
            {
                last = value;
                count++;
                runs[count] = 0;
            }
            runs[count]++;
            error -= minor;
            bool stepMinor = false;
            if (error < 0)
            {
                stepMinor = true;
                error += major;
            }
            if (horizontal)
            {
                if (x == x1)
                {
                    break;
                }
                if (x1 <= x0) x--; else x++;
                if (stepMinor)
                {
                    if (y1 <= y0) y--; else y++;
                }
            }
            else
            {
                if (y == y1)
                {
                    break;
                }
                if (y1 <= y0) y--; else y++;
                if (stepMinor)
                {
                    if (x1 <= x0) x--; else x++;
                }
            }
        }
        runs[count + 1] = 0;
        return count + 1;
    }

    /// <summary>
    /// Returns 1 for any point outside a non-empty bounds rectangle, so clipped areas read as
    /// light. Otherwise it returns 1 only when the pixel is at or above the threshold. An empty
    /// rectangle disables clipping.
    /// </summary>
    internal static int IsAboveThreshold(Rectangle bounds, PixelReader reader, int x, int y, int threshold)
    {
        if (!bounds.IsEmpty && !bounds.Contains(x, y))
        {
            return 1;
        }
        if (reader.GetPixel(x, y) < threshold)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Every element must be a SymbolDecoder, or the cast throws. Each decoder's segments are
    /// cleared, then every cell from PrimaryCells and SecondaryCells is reset.
    /// </summary>
    internal static void ProcessItems(ArrayList items)
    {
        for (int index = 0; index < items.Count; index++)
        {
            SymbolDecoder renderer = (SymbolDecoder)items[index];
            renderer.ClearSegments();
            foreach (Segment segment in renderer.PrimaryCells())
            {
                segment.Reset();
            }
            foreach (Segment segment in renderer.SecondaryCells())
            {
                segment.Reset();
            }
        }
    }

    /// <summary>
    /// Casts the edge's start and end coordinates to int, truncating toward zero, and returns them
    /// as a two-element array in start, end order.
    /// </summary>
    internal static Point[] GetEndpoints(Segment segment)
    {
        Point[] points = new Point[2];
        Edge edge = segment.GetEdge();
        Point2D point = edge.GetStart();
        points[0] = new Point((int)point.X(), (int)point.Y());
        point = edge.GetEnd();
        points[1] = new Point((int)point.X(), (int)point.Y());
        return points;
    }

    /// <summary>
    /// Produces the same start and end pair as GetEndpoints, with the same truncation.
    /// </summary>
    internal static Point[] GetEndpointPair(Segment segment)
    {
        Point[] points = new Point[2];
        Edge edge = segment.GetEdge();
        Point2D point = edge.GetStart();
        points[0] = new Point((int)point.X(), (int)point.Y());
        point = edge.GetEnd();
        points[1] = new Point((int)point.X(), (int)point.Y());
        return points;
    }

    internal static void ExportTrace(Bitmap bitmap, PixelReader reader, Segment first, Segment second, string name)
    {
    }

    /// <summary>
    /// Runs TraceContourCore with verify set to true, so lone single-pixel runs are folded back
    /// into their neighbours.
    /// </summary>
    internal static int TraceContour(Bitmap bitmap, PixelReader reader, Rectangle bounds, int width, int height, int x0, int y0, int x1, int y1, int[] runs, int startThreshold, int endThreshold)
    {
        return TraceContourCore(bitmap, reader, bounds, width, height, x0, y0, x1, y1, runs, startThreshold, endThreshold, true);
    }

    /// <summary>
    /// Traces one pixel wide from (x0,y0) to (x1,y1). On a diagonal step it also samples the pixel
    /// reached after the major-axis move and before the minor-axis move, so the path is
    /// 4-connected. When verify is true, a one-pixel run is removed if CanReachBoundary reports its
    /// pixel as isolated. The return count and trailing zero follow TraceContourRuns.
    /// </summary>
    internal static int TraceContourCore(Bitmap bitmap, PixelReader reader, Rectangle bounds, int width, int height, int x0, int y0, int x1, int y1, int[] runs, int startThreshold, int endThreshold, bool verify)
    {
        int threshold = startThreshold;
        bool fixedThreshold = startThreshold == endThreshold || x1 - x0 + y1 - y0 == 0;
        int dx = Math.Abs(x1 - x0);
        int dy = Math.Abs(y1 - y0);
        bool horizontal = dx > dy;
        int major;
        int minor;
        if (horizontal)
        {
            major = dx;
            minor = dy;
        }
        else
        {
            major = dy;
            minor = dx;
        }
        int error = major / 2;
        int x = x0;
        int y = y0;
        runs[0] = 0;
        int count = 0;
        int last = 0;
        // lastX and lastY hold the previously sampled pixel; they are read only once count is
        // above 0, by which time a sample has set them.
        int lastX = 0;
        int lastY = 0;
        bool useBounds = !bounds.IsEmpty;
        while (true)
        {
            if (!fixedThreshold)
            {
                threshold = endThreshold + (startThreshold - endThreshold) * (x1 - x + y1 - y) / (x1 - x0 + y1 - y0);
            }
            int value;
            // Unlike the three-pixel tracers, only pixels truly outside the image are forced to 1,
            // so border rows and columns are read normally.
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                value = 1;
            }
            else
            {
                value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
            }
            if (value != last)
            {
                last = value;
                // If the run just closed has length 1 and its pixel is isolated, the run is folded
                // into the one before it. For example, with runs [5,1] and the new pixel matching
                // run 0, count drops to 0, runs[0] becomes 6 for the absorbed pixel, and the
                // increment below makes it 7.
                if (runs[count] == 1 && count > 0 && verify && CanReachBoundary(bounds, reader, width, height, lastX, lastY, threshold))
                {
                    count--;
                    runs[count]++;
                }
                else
                {
                    count++;
                    runs[count] = 0;
                }
            }
            runs[count]++;
            lastX = x;
            lastY = y;
            error -= minor;
            bool stepMinor = false;
            if (error < 0)
            {
                stepMinor = true;
                error += major;
            }
            if (horizontal)
            {
                if (x == x1)
                {
                    break;
                }
                if (x1 <= x0) x--; else x++;
                // The intermediate pixel at the new x but old y is counted as its own sample, and
                // y moves only after it, so no corner is skipped.
                if (stepMinor)
                {
                    if (x < 0 || y < 0 || x >= width || y >= height)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
                    }
                    if (value != last)
                    {
                        last = value;
                        if (runs[count] == 1 && count > 0 && verify && CanReachBoundary(bounds, reader, width, height, lastX, lastY, threshold))
                        {
                            count--;
                            runs[count]++;
                        }
                        else
                        {
                            count++;
                            runs[count] = 0;
                        }
                    }
                    runs[count]++;
                    lastX = x;
                    lastY = y;
                    if (y1 <= y0) y--; else y++;
                }
            }
            else
            {
                if (y == y1)
                {
                    break;
                }
                if (y1 <= y0) y--; else y++;
                if (stepMinor)
                {
                    if (x < 0 || y < 0 || x >= width || y >= height)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
                    }
                    if (value != last)
                    {
                        last = value;
                        if (runs[count] == 1 && count > 0 && verify && CanReachBoundary(bounds, reader, width, height, lastX, lastY, threshold))
                        {
                            count--;
                            runs[count]++;
                        }
                        else
                        {
                            count++;
                            runs[count] = 0;
                        }
                    }
                    runs[count]++;
                    lastX = x;
                    lastY = y;
                    if (x1 <= x0) x--; else x++;
                }
            }
        }
        // The trailing zero again marks the end of the run list for the caller.
        runs[count + 1] = 0;
        return count + 1;
    }

    /// <summary>
    /// Follows TraceContourCore step for step, with the same 4-connected sampling, the same
    /// verify-driven merging and the same return count and trailing zero.
    /// </summary>
    internal static int TraceContourAlternate(Bitmap bitmap, PixelReader reader, Rectangle bounds, int width, int height, int x0, int y0, int x1, int y1, int[] runs, int startThreshold, int endThreshold, bool verify)
    {
        int threshold = startThreshold;
        bool fixedThreshold = startThreshold == endThreshold || x1 - x0 + y1 - y0 == 0;
        int dx = Math.Abs(x1 - x0);
        int dy = Math.Abs(y1 - y0);
        bool horizontal = dx > dy;
        int major;
        int minor;
        if (horizontal)
        {
            major = dx;
            minor = dy;
        }
        else
        {
            major = dy;
            minor = dx;
        }
        int error = major / 2;
        int x = x0;
        int y = y0;
        runs[0] = 0;
        int count = 0;
        int last = 0;
        int lastX = 0;
        int lastY = 0;
        bool useBounds = !bounds.IsEmpty;
        while (true)
        {
            if (!fixedThreshold)
            {
                threshold = endThreshold + (startThreshold - endThreshold) * (x1 - x + y1 - y) / (x1 - x0 + y1 - y0);
            }
            int value;
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                value = 1;
            }
            else
            {
                value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
            }
            if (value != last)
            {
                last = value;
                if (runs[count] == 1 && count > 0 && verify && CanReachBoundary(bounds, reader, width, height, lastX, lastY, threshold))
                {
                    count--;
                    runs[count]++;
                }
                else
                {
                    count++;
                    runs[count] = 0;
                }
            }
            runs[count]++;
            lastX = x;
            lastY = y;
            error -= minor;
            bool stepMinor = false;
            if (error < 0)
            {
                stepMinor = true;
                error += major;
            }
            if (horizontal)
            {
                if (x == x1)
                {
                    break;
                }
                if (x1 <= x0) x--; else x++;
                if (stepMinor)
                {
                    if (x < 0 || y < 0 || x >= width || y >= height)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
                    }
                    if (value != last)
                    {
                        last = value;
                        if (runs[count] == 1 && count > 0 && verify && CanReachBoundary(bounds, reader, width, height, lastX, lastY, threshold))
                        {
                            count--;
                            runs[count]++;
                        }
                        else
                        {
                            count++;
                            runs[count] = 0;
                        }
                    }
                    runs[count]++;
                    lastX = x;
                    lastY = y;
                    if (y1 <= y0) y--; else y++;
                }
            }
            else
            {
                if (y == y1)
                {
                    break;
                }
                if (y1 <= y0) y--; else y++;
                if (stepMinor)
                {
                    if (x < 0 || y < 0 || x >= width || y >= height)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = useBounds ? IsAboveThreshold(bounds, reader, x, y, threshold) : IsAboveThreshold(reader, x, y, threshold);
                    }
                    if (value != last)
                    {
                        last = value;
                        if (runs[count] == 1 && count > 0 && verify && CanReachBoundary(bounds, reader, width, height, lastX, lastY, threshold))
                        {
                            count--;
                            runs[count]++;
                        }
                        else
                        {
                            count++;
                            runs[count] = 0;
                        }
                    }
                    runs[count]++;
                    lastX = x;
                    lastY = y;
                    if (x1 <= x0) x--; else x++;
                }
            }
        }
        runs[count + 1] = 0;
        return count + 1;
    }

    /// <summary>
    /// Scans across the gap between two segments. For each step along their overlap, it traces a
    /// line from a point on the first to a point on the second and passes the runs to the renderer.
    /// Returns the number of lines TryFit accepted, or -attempts when none fit, or 0 when no line
    /// was tried.
    /// </summary>
    internal static int TraceRegionPath(Bitmap bitmap, PixelReader reader, Rectangle bounds, int width, int height, SymbolDecoder renderer, Segment first, Segment second, int[] runs)
    {
        int angle = first.Angle();
        int firstThreshold = first.Threshold();
        int secondThreshold = second.Threshold();
        int attempts = 0;
        int matches = 0;
        int firstStart;
        int firstEnd;
        int secondStart;
        int secondEnd;
        // Angles 90 and 270 step along y and compute x from each segment's line; every other angle
        // steps along x.
        if (angle == 90 || angle == 270)
        {
            firstStart = (int)first.GetStart().Y();
            firstEnd = (int)first.GetEnd().Y();
            secondStart = (int)second.GetStart().Y();
            secondEnd = (int)second.GetEnd().Y();
        }
        else
        {
            firstStart = (int)first.GetStart().X();
            firstEnd = (int)first.GetEnd().X();
            secondStart = (int)second.GetStart().X();
            secondEnd = (int)second.GetEnd().X();
        }
        int firstSpan = firstEnd - firstStart;
        int secondSpan = secondEnd - secondStart;
        int swap;
        // Each range is reordered so that start is not greater than end and the span is
        // non-negative, letting the loop below always count upward.
        if (firstSpan < 0)
        {
            swap = firstEnd;
            firstEnd = firstStart;
            firstStart = swap;
            firstSpan = -firstSpan;
        }
        if (secondSpan < 0)
        {
            swap = secondEnd;
            secondEnd = secondStart;
            secondStart = swap;
            secondSpan = -secondSpan;
        }
        // Only the shorter span is walked, so both points stay within their segment's range. Spans
        // of 10 and 7 give 8 lines, steps 0 through 7.
        int steps = Math.Min(firstSpan, secondSpan);
        for (int step = 0; step <= steps; step++)
        {
            int x0;
            int y0;
            int x1;
            int y1;
            if (angle == 90 || angle == 270)
            {
                y0 = firstStart + step;
                // The position on each segment is Slope() * coordinate + Intercept(), truncated to
                // int.
                x0 = (int)(first.Slope() * y0 + first.Intercept());
                y1 = secondStart + step;
                x1 = (int)(second.Slope() * y1 + second.Intercept());
            }
            else
            {
                x0 = firstStart + step;
                y0 = (int)(first.Slope() * x0 + first.Intercept());
                x1 = secondStart + step;
                y1 = (int)(second.Slope() * x1 + second.Intercept());
            }
            // Pairs with either point outside the image are skipped without counting as an
            // attempt.
            if (x0 < 0 || y0 < 0 || x0 >= width || y0 >= height || x1 < 0 || y1 < 0 || x1 >= width || y1 >= height)
            {
                continue;
            }
            // For the four angles handled, a point that starts on a light pixel is pushed in
            // opposite directions for the two segments until it reaches a dark pixel or leaves the
            // image. Any other angle leaves the points unchanged.
            switch (angle)
            {
                case 90:
                    if (IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                    {
                        while (++x0 < width && IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                        {
                        }
                    }
                    if (IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                    {
                        while (--x1 >= 0 && IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                        {
                        }
                    }
                    break;
                case 180:
                    if (IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                    {
                        while (++y0 < height && IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                        {
                        }
                    }
                    if (IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                    {
                        while (--y1 >= 0 && IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                        {
                        }
                    }
                    break;
                case 270:
                    if (IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                    {
                        while (--x0 >= 0 && IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                        {
                        }
                    }
                    if (IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                    {
                        while (++x1 < width && IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                        {
                        }
                    }
                    break;
                case 360:
                    if (IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                    {
                        while (--y0 >= 0 && IsAboveThreshold(bounds, reader, x0, y0, firstThreshold) != 0)
                        {
                        }
                    }
                    if (IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                    {
                        while (++y1 < height && IsAboveThreshold(bounds, reader, x1, y1, secondThreshold) != 0)
                        {
                        }
                    }
                    break;
            }
            // Uses the first segment's threshold at the start of the line and the second's at the
            // end, interpolated in between.
            int count = TraceContour(bitmap, reader, bounds, width, height, x0, y0, x1, y1, runs, firstThreshold, secondThreshold);
            // A -1 from Transform starts up to two fallbacks: dropping stray one-pixel runs, then
            // retracing three pixels thick.
            if (renderer.Transform(count) == -1)
            {
                int removed = 0;
                // Marks each one-pixel run after a longer run with -1. Once a run is marked, the
                // next run sees -1 before it, which is not above 1, so adjacent single pixels are
                // never both marked.
                for (int index = 1; index < count - 1; index++)
                {
                    if (runs[index] == 1 && runs[index - 1] > 1)
                    {
                        runs[index] = -1;
                        removed++;
                    }
                }
                // Each removed run also merges its two neighbours into one, so the list shrinks by
                // two per removal; the runs are compacted only after this check passes.
                if (renderer.Transform(count - 2 * removed) == -1)
                {
                    // The three-pixel-thick trace overwrites runs completely, discarding the marks
                    // made above.
                    count = TraceContourRuns(bounds, reader, width, height, x0, y0, x1, y1, runs, firstThreshold, secondThreshold);
                    if (renderer.Transform(count) == -1)
                    {
                        // A line still rejected is skipped without counting as an attempt.
                        continue;
                    }
                }
                else
                {
                    // Each -1 joins the run before it, the removed pixel and the run after it. For
                    // [3,4,-1,5,2], index 1 keeps 4, index 2 turns it into 4+1+5=10 and skips
                    // index 3, and index 4 moves to slot 2, giving [3,10,2] with count 5-2=3.
                    int shift = 0;
                    int index = 1;
                    while (index < count)
                    {
                        if (runs[index] != -1)
                        {
                            runs[index - shift] = runs[index];
                        }
                        else
                        {
                            runs[index - 1 - shift] += 1 + runs[index + 1];
                            index++;
                            shift += 2;
                        }
                        index++;
                    }
                    count -= 2 * removed;
                }
            }
            // Lines that passed the checks count as attempts whether or not TryFit accepts them.
            attempts++;
            if (renderer.TryFit(count, runs, first, second))
            {
                matches++;
            }
        }
        // A final TryFit with count -1 and null runs is made only when CanMerge reports true.
        if (renderer.CanMerge())
        {
            renderer.TryFit(-1, null, first, second);
        }
        // 0 means no usable line, a positive value counts fits, and a negative value counts lines
        // tried with no fit.
        if (attempts == 0)
        {
            return 0;
        }
        if (matches != 0)
        {
            return matches;
        }
        return -attempts;
    }

    /// <summary>
    /// Scans with thresholds from 32 to 224 in steps of 16, leaving out 128, which makes 12 passes
    /// over all regions.
    /// </summary>
    internal static void FillPatternRows(ScanOptions canvas, PixelReader reader, ResultHandler handler, int width, int height, DecoderList regions, int[] runs, int angle, int maxStep)
    {
        for (int threshold = 32; threshold <= 224; threshold += 16)
        {
            if (threshold == 128)
            {
                continue;
            }
            FindBestRegionPath(canvas, reader, handler, width, height, regions, runs, threshold, angle, maxStep);
        }
    }

    /// <summary>
    /// Runs the same 12 thresholds, from 32 to 224 leaving out 128, against a single renderer.
    /// </summary>
    internal static void FillPatternRowsAlt(ScanOptions canvas, PixelReader reader, ResultHandler handler, int width, int height, SymbolDecoder renderer, int[] runs, int angle, int maxStep)
    {
        for (int threshold = 32; threshold <= 224; threshold += 16)
        {
            if (threshold == 128)
            {
                continue;
            }
            FindBestPath(canvas, reader, handler, width, height, renderer, runs, threshold, angle, maxStep);
        }
    }

    /// <summary>
    /// Scans image lines at one threshold, spacing them by an adaptive step. Once the scan
    /// completes and the options are not settled yet, it settles them and, if GetThreshold gives a
    /// different value, rescans once with that value. Returns the threshold used by the last scan.
    /// </summary>
    internal static int FindBestPath(ScanOptions canvas, PixelReader reader, ResultHandler handler, int width, int height, SymbolDecoder renderer, int[] runs, int threshold, int angle, int maxStep)
    {
        int fixedCoordinate = 0;
        int limit = 0;
        bool vertical = true;
        // 90 and 270 walk y down the first or last column, and 180 and 360 walk x along the first
        // or last row. Any other angle leaves limit at 0, so no line is scanned.
        if (angle == 90)
        {
            fixedCoordinate = 0;
            vertical = true;
            limit = height;
        }
        else if (angle == 270)
        {
            fixedCoordinate = width - 1;
            vertical = true;
            limit = height;
        }
        else if (angle == 180)
        {
            fixedCoordinate = 0;
            vertical = false;
            limit = width;
        }
        else if (angle == 360)
        {
            fixedCoordinate = height - 1;
            vertical = false;
            limit = width;
        }
        // The step starts at maxStep and shrinks when a decoder reports a small span, so narrow
        // features are sampled more densely.
        int step = maxStep;
        int cooldown = 0;
        for (int position = 0; position < limit; position += step)
        {
            int x = vertical ? fixedCoordinate : position;
            int y = vertical ? position : fixedCoordinate;
            int count = CountPathSteps(canvas, reader, handler, width, height, false, x, y, runs, threshold, angle);
            int best = int.MaxValue;
            int span = renderer.ComputeSpan(x, y, count, runs, angle, threshold);
            if (span < best)
            {
                best = span;
            }
            // A span of 40 gives 5, so with maxStep 16 the step becomes 5. Spans under 8 give a
            // step of 1, so the loop always advances.
            best /= 8;
            if (best == 0)
            {
                best = 1;
            }
            // Any small span restarts a countdown of 8. Once 8 lines in a row give no small span,
            // the step returns to maxStep, and the step never grows before then.
            if (best < maxStep)
            {
                cooldown = 8;
                if (best < step)
                {
                    step = best;
                }
            }
            else if (cooldown > 0 && --cooldown == 0)
            {
                step = maxStep;
            }
        }
        // The first pass fills canvas.Histogram through CountPathSteps. Settling before the
        // recursive call makes the rescan return right after its loop, once IsSettled reports
        // true.
        if (canvas.IsSettled())
        {
            return threshold;
        }
        canvas.Settle();
        if (!canvas.HasThreshold())
        {
            return threshold;
        }
        if (canvas.GetThreshold(threshold) == threshold)
        {
            return threshold;
        }
        threshold = canvas.GetThreshold(threshold);
        threshold = FindBestPath(canvas, reader, handler, width, height, renderer, runs, threshold, angle, maxStep);
        return threshold;
    }

    /// <summary>
    /// Does what FindBestPath does, but over every decoder in regions, and uses the smallest span
    /// any of them reports when choosing the next step.
    /// </summary>
    internal static int FindBestRegionPath(ScanOptions canvas, PixelReader reader, ResultHandler handler, int width, int height, DecoderList regions, int[] runs, int threshold, int angle, int maxStep)
    {
        int fixedCoordinate = 0;
        int limit = 0;
        bool vertical = true;
        if (angle == 90)
        {
            fixedCoordinate = 0;
            vertical = true;
            limit = height;
        }
        else if (angle == 270)
        {
            fixedCoordinate = width - 1;
            vertical = true;
            limit = height;
        }
        else if (angle == 180)
        {
            fixedCoordinate = 0;
            vertical = false;
            limit = width;
        }
        else if (angle == 360)
        {
            fixedCoordinate = height - 1;
            vertical = false;
            limit = width;
        }
        int step = maxStep;
        int cooldown = 0;
        for (int position = 0; position < limit; position += step)
        {
            int x = vertical ? fixedCoordinate : position;
            int y = vertical ? position : fixedCoordinate;
            int count = CountPathSteps(canvas, reader, handler, width, height, false, x, y, runs, threshold, angle);
            int best = int.MaxValue;
            // With no regions, best stays int.MaxValue and is divided down to a large value, so
            // the step is left as it is.
            for (int index = 0; index < regions.Count; index++)
            {
                int span = regions.ItemAt(index).ComputeSpan(x, y, count, runs, angle, threshold);
                if (span < best)
                {
                    best = span;
                }
            }
            best /= 8;
            if (best == 0)
            {
                best = 1;
            }
            if (best < maxStep)
            {
                cooldown = 8;
                if (best < step)
                {
                    step = best;
                }
            }
            else if (cooldown > 0 && --cooldown == 0)
            {
                step = maxStep;
            }
        }
        if (canvas.IsSettled())
        {
            return threshold;
        }
        canvas.Settle();
        if (!canvas.HasThreshold())
        {
            return threshold;
        }
        if (canvas.GetThreshold(threshold) == threshold)
        {
            return threshold;
        }
        threshold = canvas.GetThreshold(threshold);
        threshold = FindBestRegionPath(canvas, reader, handler, width, height, regions, runs, threshold, angle, maxStep);
        return threshold;
    }

    /// <summary>
    /// Builds runs along one whole image line picked by angle and coordinate, reading the line from
    /// the reader. The 270 and 360 cases read that line in reverse. Each line is passed to the
    /// handler when one is given. Returns the index of the trailing zero; when merge is true,
    /// one-pixel runs are first joined to their neighbours.
    /// </summary>
    internal static int CountPathSteps(ScanOptions canvas, PixelReader reader, ResultHandler handler, int width, int height, bool merge, int x, int y, int[] runs, int threshold, int angle)
    {
        runs[0] = 0;
        int count = 0;
        // state starts true, so runs[0] counts leading at-or-above-threshold pixels and is 0 when
        // the first pixel is darker than the threshold.
        bool state = true;
        // Pixel values are tallied into canvas.Histogram only until the options are settled, so
        // every value must be a valid index into that array.
        bool skipHistogram = canvas.IsSettled();
        if (angle == 90)
        {
            // The angle 90 case takes the array from GetColumn(y) and reads its first width
            // entries in order.
            int[] line = reader.GetColumn(y);
            if (handler != null)
            {
                handler.OnRow(y, line);
            }
            for (int index = 0; index < width; index++)
            {
                int value = line[index];
                if (!skipHistogram)
                {
                    canvas.Histogram[value]++;
                }
                if ((value >= threshold) != state)
                {
                    state = !state;
                    runs[++count] = 0;
                }
                runs[count]++;
            }
        }
        else if (angle == 270)
        {
            int[] line = reader.GetColumn(y);
            if (handler != null)
            {
                handler.OnRow(y, line);
            }
            for (int index = 0; index < width; index++)
            {
                // Reading from the far end reverses the line, so the run order is mirrored
                // relative to angle 90.
                int value = line[width - 1 - index];
                if (!skipHistogram)
                {
                    canvas.Histogram[value]++;
                }
                if ((value >= threshold) != state)
                {
                    state = !state;
                    runs[++count] = 0;
                }
                runs[count]++;
            }
        }
        else if (angle == 180)
        {
            int[] line = reader.GetRow(x);
            if (handler != null)
            {
                handler.OnColumn(x, line);
            }
            for (int index = 0; index < height; index++)
            {
                int value = line[index];
                if (!skipHistogram)
                {
                    canvas.Histogram[value]++;
                }
                if ((value >= threshold) != state)
                {
                    state = !state;
                    runs[++count] = 0;
                }
                runs[count]++;
            }
        }
        else
        {
            int[] line = reader.GetRow(x);
            if (handler != null)
            {
                handler.OnColumn(x, line);
            }
            for (int index = 0; index < height; index++)
            {
                int value = line[height - 1 - index];
                if (!skipHistogram)
                {
                    canvas.Histogram[value]++;
                }
                if ((value >= threshold) != state)
                {
                    state = !state;
                    runs[++count] = 0;
                }
                runs[count]++;
            }
        }
        // The zero after the last run is written at the returned index.
        runs[++count] = 0;
        if (!merge)
        {
            return count;
        }
        // Each one-pixel run is folded into its neighbours in place. For example, [4,1,6,3]
        // becomes [11,3], because 4+1+6=11, and write then counts the entries kept.
        int read = 0;
        int write = 0;
        while (read <= count)
        {
            if (runs[read + 1] != 1)
            {
                runs[write] = runs[read];
                read++;
            }
            else
            {
                runs[write] = runs[read] + 1 + runs[read + 2];
                read += 3;
            }
            write++;
        }
        return write;
    }
}
