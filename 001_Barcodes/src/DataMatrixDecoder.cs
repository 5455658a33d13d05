/*
 * Finds square symbols in an image, fits their corners to the image and decodes them. PrepareScan
 * runs one flood-fill pass per threshold. Each region the scanner yields is passed to RefineFrame,
 * which calls FitFrame again and again until the corners stop moving. For each corner, FitFrame
 * builds a small probe cell and either projects onto the current edge or calls FindEdgeOffset to
 * locate the edge in the pixels. Each refined frame is decoded through a WorkBuffer and added to
 * the shared RegionSet. The image size must be set, by the constructor or Prepare, before
 * scanning.
 */
using Polygon = BoardFrame;
using Valrozo.Barcodes;
using System;

internal class DataMatrixDecoder : SymbolDecoder
{
    /// <summary>
    /// Image height, from Prepare or the constructor's second argument; passed to every
    /// FloodFillScanner.
    /// </summary>
    private int secondarySetting;
    /// <summary>
    /// Image width, from Prepare or the constructor's first argument.
    /// </summary>
    private int primarySetting;

    /// <summary>
    /// Returns a one-element array holding a decoder sized to the context's image.
    /// </summary>
    public static SymbolDecoder[] CreateFromReader(ScanSource context)
    {
        return new SymbolDecoder[]
        {
            new DataMatrixDecoder(context.GetImageWidth(), context.GetImageHeight(), context.GetSampleStep())
        };
    }

    public DataMatrixDecoder()
    {
    }

    /// <summary>
    /// When the parameterless constructor is used, this must run before scanning, or the scanner
    /// receives zero for both sizes.
    /// </summary>
    internal override void Prepare(ScanSource context)
    {
        this.primarySetting = context.GetImageWidth();
        this.secondarySetting = context.GetImageHeight();
    }

    internal DataMatrixDecoder(int primary, int secondary, int reserved)
    {
        this.primarySetting = primary;
        this.secondarySetting = secondary;
    }

    internal override long GetFlags()
    {
        // The same flag value is stored in each WordPlacement that ScanRegions builds.
        return 64L;
    }

    internal override double Measure()
    {
        return 0.0;
    }

    /// <summary>
    /// Each threshold gives a separate pass, and all passes add into the same regions set.
    /// </summary>
    internal override void PrepareScan(ScanSource context, int[] thresholds, RegionSet regions, ScanOptions canvas)
    {
        foreach (int threshold in thresholds)
        {
            this.ScanRegions(context, threshold, regions, canvas);
        }
    }

    internal override void RenderFrame(ScanSource context, Orientation2 orientation, int[] values, PlacementList segments)
    {
    }

    private void ScanRegions(ScanSource context, int threshold, RegionSet regions, ScanOptions canvas)
    {
        FloodFillScanner scanner = new FloodFillScanner(this.primarySetting, this.secondarySetting, context, threshold, canvas);
        // From here on, the scanner's threshold replaces the one passed in, for refinement,
        // decoding and the stored placement.
        threshold = scanner.GetThreshold();
        Candidate candidate;
        while ((candidate = scanner.NextRegion()) != null)
        {
            BoardFrame frame = candidate.GetFrame();
            bool directional = candidate.IsOriented();
            // A null result means a fit failed or the corners did not settle within six passes, so
            // the candidate is skipped.
            frame = this.RefineFrame(context, threshold, frame, directional);
            if (frame == null)
            {
                continue;
            }
            WorkBuffer buffer = new WorkBuffer(frame, context, threshold);
            // Empty decoded text counts as a failure.
            if (!buffer.TryDecode() || buffer.Text.Length == 0)
            {
                buffer.Release();
                continue;
            }
            bool added = false;
            // An exception while building or adding the placement is swallowed, so that candidate
            // is dropped and the loop moves on to the next region.
            try
            {
                WordPlacement placement = new WordPlacement(buffer.Text, frame, buffer.FinderCorner, 64L, threshold, buffer.o);
                added = regions.TryAddRegion(placement);
            }
            catch (Exception)
            {
            }
            if (added)
            {
                buffer.Release();
            }
        }
    }

    internal override string TranslateName(string name)
    {
        return "";
    }

    internal override int Transform(int value)
    {
        return -1;
    }

    /// <summary>
    /// Steps from the origin along the unit direction for as many pixels as side 0–3 of the frame
    /// is long. At each step it counts the dark pixels (below threshold) on a perpendicular line of
    /// 2*halfWidth+1 samples, then looks for drops in that count. It returns the drop nearest to
    /// expected as an offset vector from the origin, or null if there is no drop.
    /// </summary>
    private Point2D FindEdgeOffset(ScanSource context, int threshold, BoardFrame frame, int originX, int originY, int directionX, int directionY, int expected)
    {
        int[] edges = new int[5];
        int edgeCount = 0;
        double length = Math.Sqrt((double)(directionX * directionX + directionY * directionY));
        double unitY = (double)directionY / length;
        double unitX = (double)directionX / length;
        Point2 corner0 = new Point2(frame.CornersX[0], frame.CornersY[0]);
        Point2 corner1 = new Point2(frame.CornersX[1], frame.CornersY[1]);
        Point2 corner3 = new Point2(frame.CornersX[3], frame.CornersY[3]);
        int steps = (int)corner0.DistanceTo(corner3) + 1;
        int halfWidth = (int)corner0.DistanceTo(corner1) / 2;
        int[] profile = new int[steps];
        double stepX = unitX;
        double stepY = unitY;
        // Perpendicular to the direction: a quarter-turn of (unitX, unitY).
        double crossX = unitY;
        double crossY = -unitX;
        int maxCount = -1;
        // Starts at 1, so profile[0] stays 0. Because 0 never exceeds the cutoff, no edge is ever
        // recorded at step 1.
        for (int i = 1; i < steps; i++)
        {
            int count = 0;
            double baseX = (double)originX + (double)i * stepX;
            double baseY = (double)originY + (double)i * stepY;
            for (int j = -halfWidth; j <= halfWidth; j++)
            {
                double x = baseX + (double)j * crossX;
                double y = baseY + (double)j * crossY;
                int pixelX = (int)(x + 0.5);
                int pixelY = (int)(y + 0.5);
                if (context.GetPixelValue(pixelX, pixelY) < threshold)
                {
                    count++;
                }
            }
            profile[i] = count;
            if (count > maxCount)
            {
                maxCount = count;
            }
        }
        for (int i = 1; i < steps; i++)
        {
            // The cutoff is a third of the peak count, using integer division. Example: maxCount
            // 12 gives a cutoff of 4, so the profile 9, 6, 4 marks an edge at the step holding 4.
            if (profile[i - 1] > maxCount / 3 && profile[i] <= maxCount / 3)
            {
                edges[edgeCount] = i;
                // At most five edges are kept; later drops are ignored.
                if (++edgeCount >= edges.Length)
                {
                    break;
                }
            }
        }
        if (edgeCount == 0)
        {
            return null;
        }
        int best = edges[0];
        for (int k = 1; k < edgeCount; k++)
        {
            // The comparison is strict, so on a tie the earlier edge wins.
            if (Math.Abs(expected - edges[k]) < Math.Abs(expected - best))
            {
                best = edges[k];
            }
        }
        // This is a displacement from the origin, not an absolute point.
        return new Point2D((double)best * stepX, (double)best * stepY);
    }

    internal override bool TryFit(int value, int[] values, Segment first, Segment second)
    {
        return false;
    }

    internal override int ComputeSpan(int start, int end, int offset, int[] values, int from, int to)
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Runs FitFrame up to six times, each time on the previous result. It accepts a frame once the
    /// summed absolute x and y shifts of all four corners are 8 or less; for example, every corner
    /// moving 1 pixel in both x and y sums to exactly 8. It returns null on any failed fit or after
    /// six passes without settling.
    /// </summary>
    private BoardFrame RefineFrame(ScanSource context, int threshold, Polygon shape, bool search)
    {
        Polygon current = shape;
        for (int attempt = 0; attempt < 6; attempt++)
        {
            BoardFrame frame = this.FitFrame(context, threshold, current, search);
            if (frame == null)
            {
                return null;
            }
            int difference = Math.Abs(current.CornersX[0] - frame.CornersX[0]) + Math.Abs(current.CornersX[1] - frame.CornersX[1]) + Math.Abs(current.CornersX[2] - frame.CornersX[2]) + Math.Abs(current.CornersX[3] - frame.CornersX[3]) + Math.Abs(current.CornersY[0] - frame.CornersY[0]) + Math.Abs(current.CornersY[1] - frame.CornersY[1]) + Math.Abs(current.CornersY[2] - frame.CornersY[2]) + Math.Abs(current.CornersY[3] - frame.CornersY[3]);
            if (difference <= 8)
            {
                return frame;
            }
            current = frame;
        }
        return null;
    }

    internal override double Weight()
    {
        return 0.0;
    }

    private BoardFrame FitFrame(ScanSource context, int threshold, Polygon shape, bool search)
    {
        Point2D corner0 = new Point2D((double)shape.CornersX[0], (double)shape.CornersY[0]);
        Point2D corner1 = new Point2D((double)shape.CornersX[1], (double)shape.CornersY[1]);
        Point2D corner2 = new Point2D((double)shape.CornersX[2], (double)shape.CornersY[2]);
        double firstSide = corner0.DistanceTo(corner1);
        double secondSide = corner1.DistanceTo(corner2);
        int longestSide = Math.Max((int)firstSide, (int)secondSide);
        bool swapped = secondSide > firstSide;
        int[] resultX = new int[4];
        int[] resultY = new int[4];
        int[] cellX = new int[4];
        int[] rowX = new int[4];
        int[] columnX = new int[4];
        int[] cellY = new int[4];
        int[] rowY = new int[4];
        int[] columnY = new int[4];
        // Example: a longest side of 150 gives divisor 3, so a side 0–1 running 150 pixels along x
        // yields a probe step of 50.
        int divisor = longestSide < 200 ? 3 : 4;
        for (int i = 0; i < 4; i++)
        {
            // These are cyclic neighbours of corner i; for example, i=2 gives next 3, opposite 0
            // and previous 1.
            int next = i == 3 ? 0 : i + 1;
            int opposite = next == 3 ? 0 : next + 1;
            int previous = opposite == 3 ? 0 : opposite + 1;
            cellX[0] = shape.CornersX[i];
            cellY[0] = shape.CornersY[i];
            // The base step follows side 0–1, or side 1–2's counterpart 0–3 when that side is
            // longer. It is then negated for corners 2 and 3, turned a quarter for corners 1 and
            // 3, and turned once more when the sides are swapped.
            int stepX = (shape.CornersX[swapped ? 3 : 1] - shape.CornersX[0]) / divisor;
            int stepY = (shape.CornersY[swapped ? 3 : 1] - shape.CornersY[0]) / divisor;
            if (i == 2 || i == 3)
            {
                stepX = -stepX;
                stepY = -stepY;
            }
            if (i == 1 || i == 3)
            {
                int temp = stepX;
                stepX = -stepY;
                stepY = temp;
            }
            if (swapped)
            {
                int temp = stepX;
                stepX = stepY;
                stepY = -temp;
            }
            // The probe cell's corners are: corner i, corner+step, corner+step+perp and
            // corner+perp, where perp = (-stepY, stepX).
            cellX[1] = shape.CornersX[i] + stepX;
            cellY[1] = shape.CornersY[i] + stepY;
            cellX[2] = shape.CornersX[i] + stepX - stepY;
            cellY[2] = shape.CornersY[i] + stepX + stepY;
            cellX[3] = shape.CornersX[i] - stepY;
            cellY[3] = shape.CornersY[i] + stepX;
            // Shifts the cell back by a fifth of its diagonal. Example: a diagonal of (50, 50)
            // moves every cell corner by (-10, -10).
            stepX = (cellX[2] - cellX[0]) / 5;
            stepY = (cellY[2] - cellY[0]) / 5;
            for (int k = 0; k < 4; k++)
            {
                cellX[k] -= stepX;
                cellY[k] -= stepY;
            }
            // rowFrame is the half of the cell along side c0–c3, and columnFrame is the half along
            // side c0–c1. Their side lengths set how far, and how wide, FindEdgeOffset scans.
            rowX[0] = cellX[0];
            rowY[0] = cellY[0];
            rowX[3] = (cellX[0] + cellX[1]) / 2;
            rowY[3] = (cellY[0] + cellY[1]) / 2;
            rowX[2] = (cellX[3] + cellX[2]) / 2;
            rowY[2] = (cellY[3] + cellY[2]) / 2;
            rowX[1] = cellX[3];
            rowY[1] = cellY[3];
            columnX[0] = cellX[0];
            columnY[0] = cellY[0];
            columnX[1] = cellX[1];
            columnY[1] = cellY[1];
            columnX[2] = (cellX[1] + cellX[2]) / 2;
            columnY[2] = (cellY[1] + cellY[2]) / 2;
            columnX[3] = (cellX[0] + cellX[3]) / 2;
            columnY[3] = (cellY[0] + cellY[3]) / 2;
            BoardFrame rowFrame = new BoardFrame(rowX, rowY, 4);
            // This is the midpoint of the two mid-side points, which is the centre of the probe
            // cell.
            int centerX = (rowFrame.CornersX[2] + rowFrame.CornersX[3]) / 2;
            int centerY = (rowFrame.CornersY[2] + rowFrame.CornersY[3]) / 2;
            Edge edge = new Edge(shape.CornersX[i], shape.CornersY[i], shape.CornersX[previous], shape.CornersY[previous]);
            Point2D center = new Point2D((double)centerX, (double)centerY);
            // The distance from the centre to edge i–previous is what FindEdgeOffset uses to pick
            // among the drops it finds.
            int expected = (int)edge.DistanceTo(center);
            int directionX = shape.CornersX[i] - shape.CornersX[next];
            int directionY = shape.CornersY[i] - shape.CornersY[next];
            Point2D firstOffset;
            // Without search, and for the corner and side combination tested here, the offset is
            // the perpendicular foot on the current edge minus the centre. With equal sides this
            // branch never runs, so the edge is always searched.
            if (!search && ((firstSide < secondSide && (i == 1 || i == 3)) || (firstSide > secondSide && (i == 0 || i == 2))))
            {
                firstOffset = edge.Project(center);
                firstOffset.SetX(firstOffset.X() - center.X());
                firstOffset.SetY(firstOffset.Y() - center.Y());
            }
            else
            {
                firstOffset = this.FindEdgeOffset(context, threshold, rowFrame, centerX, centerY, directionX, directionY, expected);
            }
            if (firstOffset == null)
            {
                // One failed edge search abandons the whole fit.
                return null;
            }
            BoardFrame columnFrame = new BoardFrame(columnX, columnY, 4);
            // The second offset uses edge i–next and searches along the direction from the
            // previous corner to corner i.
            edge = new Edge(shape.CornersX[i], shape.CornersY[i], shape.CornersX[next], shape.CornersY[next]);
            center = new Point2D((double)centerX, (double)centerY);
            expected = (int)edge.DistanceTo(center);
            directionX = shape.CornersX[i] - shape.CornersX[previous];
            directionY = shape.CornersY[i] - shape.CornersY[previous];
            Point2D secondOffset;
            if (!search && ((firstSide > secondSide && (i == 1 || i == 3)) || (firstSide < secondSide && (i == 0 || i == 2))))
            {
                secondOffset = edge.Project(center);
                secondOffset.SetX(secondOffset.X() - center.X());
                secondOffset.SetY(secondOffset.Y() - center.Y());
            }
            else
            {
                secondOffset = this.FindEdgeOffset(context, threshold, columnFrame, centerX, centerY, directionX, directionY, expected);
            }
            if (secondOffset == null)
            {
                return null;
            }
            // The new corner is the cell centre plus both edge offsets.
            resultX[i] = centerX + (int)(firstOffset.X() + secondOffset.X());
            resultY[i] = centerY + (int)(firstOffset.Y() + secondOffset.Y());
        }
        return new BoardFrame(resultX, resultY, 4);
    }

    internal override bool IsDirectional()
    {
        return true;
    }
}
