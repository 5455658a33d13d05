/*
 * Finds connected dark regions in a grayscale pixel source and collects the ones that a Candidate
 * accepts. The constructor first samples the middle row of each CellSize band. That pass fills the
 * histogram in ScanOptions, may adopt a new threshold from it, and marks large solid dark blocks.
 * It then scans the same rows for light-to-dark edges and flood fills from each edge, pushing the
 * starts of touching runs onto a shared stack that the caller drains. NextRegion hands out the
 * collected regions one at a time, and ExpandRegion refills a region's interior to test its
 * proportions.
 */
using System.Collections;
using DrawRectangle = System.Drawing.Rectangle;

/// <summary>
/// Finds connected dark regions in an image by sampling scan lines and
/// flood filling from the dark runs that they cross.
/// </summary>
internal class FloodFillScanner
{
    /// <summary>
    /// Side of the square cells in pixels; only the middle row of each band of CellSize rows is
    /// sampled by ComputeThreshold and Scan.
    /// </summary>
    internal static int CellSize = 20;

    private int threshold;
    private int height;
    /// <summary>
    /// Per-cell state: 1 when every sampled pixel of the cell is dark, 2 when the cell and its
    /// eight neighbours are all nonzero. MarkRun stops at cells marked 2, so large solid dark areas
    /// are not filled.
    /// </summary>
    private byte[,] cells;
    private ScanSource context;
    /// <summary>
    /// One flag per pixel, set to 1 once the pixel joins a run so later fills skip it; ExpandRegion
    /// clears it inside a region's bounds.
    /// </summary>
    private byte[][] visited;
    private int width;
    private PointList regions;
    private IEnumerator regionEnumerator;
    /// <summary>
    /// Holds run starts packed as (x &lt;&lt; 16) | y; x 5, y 3 packs to 327683 and unpacks as
    /// 327683 &gt;&gt; 16 = 5 and 327683 &amp; 0xffff = 3. Scan and ExpandRegion each drain it
    /// before returning.
    /// </summary>
    private Stack pending = new Stack();
    private long sizeLimit = 64;

    internal FloodFillScanner(int width, int height, ScanSource context, int threshold, ScanOptions canvas)
    {
        this.width = width;
        this.height = height;
        this.context = context;
        // Must be set before ComputeThreshold, whose first pass uses it as the starting threshold.
        this.threshold = threshold;
        this.regions = new PointList();
        // Rows round up, so height 45 with CellSize 20 gives 3 bands, while columns round down and
        // drop a partial band at the right edge.
        int rows = this.height / CellSize;
        if (this.height % CellSize > 0)
        {
            rows++;
        }

        int columns = this.width / CellSize;
        // The extra row and column keep MarkRun's y / CellSize and x / CellSize lookups in range.
        cells = new byte[rows + 1, columns + 1];
        this.threshold = this.ComputeThreshold(context, rows, columns, canvas);
        visited = new byte[this.height][];

        for (int y = 0; y < this.height; y++)
        {
            visited[y] = new byte[this.width];
        }

        // Scan needs the visited arrays, so it runs last.
        this.Scan(sizeLimit, context, rows, columns);
    }

    /// <summary>
    /// Moves left while the pixels are dark, then pushes the start of every
    /// dark run between the resulting position and <paramref name="right"/>
    /// on row <paramref name="y"/>. Returns the number of runs found, or -1
    /// if the row is outside the image.
    /// </summary>
    private int PushRunStarts(int x, int right, int y, bool bridgeGaps)
    {
        if (y < 0 || y >= height)
        {
            return -1;
        }

        int count = 0;
        // With bridging, one light pixel does not end a run: the left walk goes on while either of
        // the two pixels to the left is dark, and a run start needs two light pixels before it.
        if (bridgeGaps)
        {
            while (context.GetPixelValue(x - 1, y) < threshold || context.GetPixelValue(x - 2, y) < threshold)
            {
                x--;
            }

            for (; x <= right; x++)
            {
                if (context.GetPixelValue(x - 2, y) >= threshold && context.GetPixelValue(x - 1, y) >= threshold && context.GetPixelValue(x, y) < threshold)
                {
                    // Visited starts are counted but not pushed, so a result of 0 means no dark
                    // run touched this span on that row.
                    if (visited[y][x] == 0)
                    {
                        pending.Push((x << 16) | y);
                    }
                    count++;
                }
            }
        }
        else
        {
            while (context.GetPixelValue(x - 1, y) < threshold)
            {
                x--;
            }

            for (; x <= right; x++)
            {
                if (context.GetPixelValue(x - 1, y) >= threshold && context.GetPixelValue(x, y) < threshold)
                {
                    if (visited[y][x] == 0)
                    {
                        pending.Push((x << 16) | y);
                    }
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Marks the dark run that starts at the given point and adds its pixels
    /// to the region. Returns the last x of the run.
    /// </summary>
    private int MarkRun(int x, int y, Candidate region, bool bridgeGaps)
    {
        // The start is marked even when nothing is added, for example inside a cell marked 2, so
        // it is not filled again.
        visited[y][x] = 1;
        int cellRow = y / CellSize;
        while (cells[cellRow, x / CellSize] != 2
            && (context.GetPixelValue(x, y) < threshold || (bridgeGaps && context.GetPixelValue(x + 1, y) < threshold)))
        {
            visited[y][x] = 1;
            region.AddPixel(x++, y);
        }

        // x is one past the last pixel added; if none was added this is start - 1.
        return x - 1;
    }

    private void FillRun(int x, int y, Candidate region, bool bridgeGaps)
    {
        if (visited[y][x] != 0)
        {
            return;
        }

        int right = this.MarkRun(x, y, region, bridgeGaps);
        // When bridging and no run touches the adjacent row, the row two away is tried, crossing a
        // one-row light gap.
        if (this.PushRunStarts(x, right, y - 1, bridgeGaps) == 0 && bridgeGaps)
        {
            this.PushRunStarts(x, right, y - 2, bridgeGaps);
        }

        if (this.PushRunStarts(x, right, y + 1, bridgeGaps) == 0 && bridgeGaps)
        {
            this.PushRunStarts(x, right, y + 2, bridgeGaps);
        }
    }

    private int ComputeThreshold(ScanSource source, int rows, int columns, ScanOptions canvas)
    {
        bool histogramDone = canvas.IsSettled();
        int solidCells = 0;

        for (int row = 0; row < rows; row++)
        {
            int y = row * CellSize + CellSize / 2;
            int inCell = 0;
            int darkInCell = 0;
            int column = 0;
            for (int x = 0; x < width; x++)
            {
                int value = source.GetPixelValue(x, y);
                if (!histogramDone)
                {
                    canvas.Histogram[value]++;
                }

                if (value < threshold)
                {
                    darkInCell++;
                }

                // A cell is solid only when all CellSize sampled pixels are dark; leftover pixels
                // that do not complete a cell are ignored.
                if (++inCell == CellSize)
                {
                    if (darkInCell == CellSize)
                    {
                        cells[row, column] = 1;
                        solidCells++;
                    }
                    inCell = 0;
                    darkInCell = 0;
                    column++;
                }
            }
        }

        // Needs at least 9 solid cells, one 3 by 3 block. Only interior cells are tested so
        // neighbour lookups stay in the grid, and a cell set to 2 is still nonzero, so marking in
        // place does not change later tests.
        if (solidCells >= 9)
        {
            for (int row = 1; row < rows - 1; row++)
            {
                for (int column = 1; column < columns - 1; column++)
                {
                    bool surrounded = true;
                    for (int dy = -1; dy <= 1 && surrounded; dy++)
                    {
                        for (int dx = -1; dx <= 1; dx++)
                        {
                            if (cells[row + dy, column + dx] == 0)
                            {
                                surrounded = false;
                                break;
                            }
                        }
                    }

                    if (surrounded)
                    {
                        cells[row, column] = 2;
                    }
                }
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

        // If the histogram yields the same threshold, the cells already built stay valid.
        if (canvas.GetThreshold(threshold) == threshold)
        {
            return threshold;
        }

        // A new threshold clears the cell marks and repeats the pass; the result is the field as
        // that repeated pass leaves it.
        threshold = canvas.GetThreshold(threshold);
        for (int row = 0; row < rows; row++)
        {
            for (int column = 0; column < columns; column++)
            {
                cells[row, column] = 0;
            }
        }

        this.ComputeThreshold(source, rows, columns, canvas);
        return threshold;
    }

    internal bool ExpandRegion(int x, int y, Candidate region)
    {
        // Returns false unless the pixel to the left is dark, then walks left to the start of that
        // dark run.
        if (this.context.GetPixelValue(x - 1, y) >= threshold)
        {
            return false;
        }

        while (this.context.GetPixelValue(x - 1, y) < threshold)
        {
            x--;
        }

        DrawRectangle bounds = region.GetFrame().GetBounds();
        // Bounds are clipped to the image before their visited flags are cleared, so the new fill
        // can revisit the region's own pixels.
        if (bounds.Y < 0 || bounds.Y + bounds.Height >= height || bounds.X < 0 || bounds.X + bounds.Width >= width)
        {
            bounds.Intersect(new DrawRectangle(0, 0, width, height));
        }

        for (int row = bounds.Y; row < bounds.Y + bounds.Height; row++)
        {
            for (int column = bounds.X; column < bounds.X + bounds.Width; column++)
            {
                visited[row][column] = 0;
            }
        }

        Candidate inner = new Candidate(null);
        this.FillRun(x, y, inner, false);
        while (pending.Count != 0)
        {
            int point = (int)pending.Pop();
            int pointX = point >> 16;
            point &= 0xffff;
            this.FillRun(pointX, point, inner, false);
        }

        // True when the inner fill's width and height are each at least a quarter and under three
        // quarters of the region's, in integer division: for a region 40 wide the inner width must
        // be 10 to 29.
        return inner.Width() < 3 * region.Width() / 4
            && inner.Height() < 3 * region.Height() / 4
            && inner.Width() >= region.Width() / 4
            && inner.Height() >= region.Height() / 4;
    }

    private void Scan(long limit, ScanSource source, int rows, int columns)
    {
        Candidate candidate = null;
        RangeIndex index = new RangeIndex(0, width, height);

        for (int row = 0; row < rows; row++)
        {
            int y = row * CellSize + CellSize / 2;
            // Starting at 255 lets a dark pixel at x = 0 count as a light-to-dark edge.
            int previous = 255;
            for (int x = 0; x < width; x++)
            {
                int value = source.GetPixelValue(x, y);
                // Only unvisited edges start a fill, so a region crossing several sampled rows is
                // filled once.
                if (previous >= threshold && value < threshold && visited[y][x] == 0)
                {
                    if (candidate == null)
                    {
                        candidate = new Candidate(index);
                    }

                    this.FillRun(x, y, candidate, true);
                    while (pending.Count != 0)
                    {
                        int point = (int)pending.Pop();
                        int pointX = point >> 16;
                        point &= 0xffff;
                        this.FillRun(pointX, point, candidate, true);
                    }

                    // When TryAccept returns true a new candidate is made for the next edge;
                    // otherwise this one is cleared and reused.
                    if (candidate.TryAccept(limit, this.regions))
                    {
                        candidate = null;
                    }
                    else
                    {
                        candidate.Clear();
                    }

                    index.Reset();
                }

                previous = value;
            }
        }
    }

    internal int GetThreshold()
    {
        return this.threshold;
    }

    private IEnumerator GetRegionEnumerator()
    {
        // The enumerator is made once and kept, so successive NextRegion calls walk the regions in
        // order and return null after the last.
        if (this.regionEnumerator == null)
        {
            this.regionEnumerator = this.regions.GetEnumerator();
        }

        return this.regionEnumerator;
    }

    internal Candidate NextRegion()
    {
        IEnumerator enumerator = this.GetRegionEnumerator();
        if (!this.regionEnumerator.MoveNext())
        {
            return null;
        }

        return (Candidate)enumerator.Current;
    }
}
