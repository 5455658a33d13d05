/*
 * Finds connected regions of pixels whose value is below a threshold and collects the accepted
 * ones into a point list. The constructor first samples the middle row of each TileSize-high band.
 * From those samples it builds a histogram, marks fully dark tiles in a coarse mask and may
 * recompute the threshold. It then allocates a per-pixel visited matrix and runs either a
 * single-pass fill or a banded fill handed to TileWorker and SegmentRouter. Filling is
 * scanline-based: TryFill traces a run rightwards, QueueRuns pushes starts of touching runs in
 * nearby rows onto the shared stack, and the caller drains that stack.
 */
using System;
using System.Drawing;

internal class RegionScanner {

    /// <summary>
    /// Pixel values below this count as dark; the constructor may replace it with the threshold
    /// from ScanOptions.
    /// </summary>
    private int minColorDistance;

    private int height;

    /// <summary>
    /// Tile classification indexed [tileRow, tileColumn]: 1 when every sampled pixel of the tile's
    /// middle row is dark, 2 when its eight neighbours are also nonzero; sized one larger in each
    /// dimension than the tile grid.
    /// </summary>
    private byte[,] mask;

    private ScanOptions method;

    private ScanSource grid;

    /// <summary>
    /// Indexed [row][column]; set to 1 once a pixel is traced, so seeds and queued run starts skip
    /// it.
    /// </summary>
    private byte[][] visited;

    private int lineWidth;

    private PointList result;

    /// <summary>
    /// Holds run starts packed as (column &lt;&lt; 16) | row, so rows must stay below 65536 to
    /// unpack correctly.
    /// </summary>
    private System.Collections.Stack stack = new System.Collections.Stack();

    internal RegionScanner(long seed, int lineWidth, int height, ScanSource grid, int minColorDistance, ScanOptions method, int workerCount) {
        this.method = method;
        this.lineWidth = lineWidth;
        this.height = height;
        this.grid = grid;
        this.minColorDistance = minColorDistance;
        this.result = new PointList();

        // Create mask.
        int rows = this.height / TileSize;
        // Rows round up so a partial bottom band still gets a mask row, while columns round down:
        // height 45 and lineWidth 45 give 3 rows and 2 columns.
        if (this.height % TileSize > 0) {
            rows++;
        }
        int columns = this.lineWidth / TileSize;
        this.mask = new byte[rows + 1, columns + 1];

        // Get distance to use.
        this.minColorDistance = this.SelectMinColorDistance(grid, rows, columns, method);

        // Create visited matrix.
        this.visited = new byte[height][];
        for (int i = 0; i < height; i++) {
            this.visited[i] = new byte[this.lineWidth];
        }

        // A workerCount of zero or less selects the single-pass fill.
        if (workerCount > 0) {
            this.FloodFillTiles(seed, grid, rows, columns, workerCount);
        } else {
            this.FloodFill(seed, grid, rows, columns);
        }
    }

    /// <summary>
    /// Scans row between start and end, first walking start left to the beginning of its dark run,
    /// and pushes each unvisited light-to-dark transition; returns how many transitions were found
    /// (visited ones included) or -1 when row is outside the image.
    /// </summary>
    private int QueueRuns(int start, int end, int row, bool bridgeGaps) {
        if (row < 0 || row >= this.height) {
            return -1;
        }
        int runs = 0;
        int column = start;
        if (bridgeGaps) {
            // With bridgeGaps a single light pixel does not end the run, so the walk continues
            // while either of the two pixels to the left is dark.
            while (this.grid.GetPixelValue(column - 1, row) < this.minColorDistance
                    || this.grid.GetPixelValue(column - 2, row) < this.minColorDistance) {
                column--;
            }
            for (; column <= end; column++) {
                // When bridging, a run starts only after two consecutive light pixels, matching
                // the gap that TraceFront treats as an end.
                if (this.grid.GetPixelValue(column - 2, row) >= this.minColorDistance
                        && this.grid.GetPixelValue(column - 1, row) >= this.minColorDistance
                        && this.grid.GetPixelValue(column, row) < this.minColorDistance) {
                    if (this.visited[row][column] == 0) {
                        this.stack.Push((column << 16) | row);
                    }
                    runs++;
                }
            }
        } else {
            while (this.grid.GetPixelValue(column - 1, row) < this.minColorDistance) {
                column--;
            }
            for (; column <= end; column++) {
                if (this.grid.GetPixelValue(column - 1, row) >= this.minColorDistance
                        && this.grid.GetPixelValue(column, row) < this.minColorDistance) {
                    if (this.visited[row][column] == 0) {
                        this.stack.Push((column << 16) | row);
                    }
                    runs++;
                }
            }
        }
        return runs;
    }

    /// <summary>
    /// Splits tile rows evenly across at most workerCount bands, giving leftovers to the first
    /// bands: 7 rows and 3 workers give tile rows 0-3, 3-5 and 5-7, i.e. pixels 0-60, 60-100 and
    /// 100-140, capped at height.
    /// </summary>
    private void FloodFillTiles(long seed, ScanSource grid, int rows, int columns, int workerCount) {
        int count = rows < workerCount ? rows : workerCount;
        int rowsPerWorker = rows / count;
        int extraRows = rows % count;
        int[] starts = new int[count];
        int[] ends = new int[count];
        for (int n = 0; n < count; n++) {
            int first = rowsPerWorker * n + Math.Min(n, extraRows);
            int last = first + rowsPerWorker;
            if (n < extraRows) {
                last++;
            }
            starts[n] = first * TileSize;
            ends[n] = last * TileSize;
            if (ends[n] > this.height) {
                ends[n] = this.height;
            }
        }

        System.Collections.ArrayList workers = new System.Collections.ArrayList();
        SegmentRouter router = new SegmentRouter(count, this.lineWidth, starts, ends);
        for (int n = 0; n < count; n++) {
            TileWorker worker = new TileWorker(this.lineWidth, this.height, starts[n], ends[n], grid,
                this.minColorDistance, n, router, this.mask, seed, this.result);
            workers.Add(worker);
        }
        // Each worker is invoked in turn, and only after all of them has the router been given its
        // chance to route results.
        for (int n = 0; n < count; n++) {
            ((TileWorker)workers[n]).a();
        }
        router.RouteAll(seed, this.result);
    }

    /// <summary>
    /// Builds the tile mask from the middle row of each band, feeding the histogram on the first
    /// pass, then lets ScanOptions settle on a threshold and rebuilds the mask if that threshold
    /// differs.
    /// </summary>
    private int SelectMinColorDistance(ScanSource grid, int rows, int columns, ScanOptions method) {
        bool histogramReady = method.IsSettled();
        int fullCells = 0;
        for (int row = 0; row < rows; row++) {
            int y = row * TileSize + TileSize / 2;
            int count = 0;
            int column = 0;
            int dark = 0;
            for (int x = 0; x < this.lineWidth; x++) {
                int value = grid.GetPixelValue(x, y);
                if (!histogramReady) {
                    method.Histogram[value]++;
                }
                if (value < this.minColorDistance) {
                    dark++;
                }
                if (++count == TileSize) {
                    if (dark == TileSize) {
                        this.mask[row, column] = 1;
                        fullCells++;
                    }
                    count = 0;
                    dark = 0;
                    column++;
                }
            }
        }

        // Nine fully dark tiles is the minimum for one complete 3x3 block, so fewer cannot yield
        // an interior tile.
        if (fullCells >= 9) {
            for (int row = 1; row < rows - 1; row++) {
                for (int column = 1; column < columns - 1; column++) {
                    bool inner = true;
                    for (int dy = -1; dy <= 1 && inner; dy++) {
                        for (int dx = -1; dx <= 1; dx++) {
                            if (this.mask[row + dy, column + dx] == 0) {
                                inner = false;
                                break;
                            }
                        }
                    }
                    if (inner) {
                        this.mask[row, column] = 2;
                    }
                }
            }
        }

        // Once settled, later calls, including the recursive one below, neither touch the
        // histogram nor recompute the threshold.
        if (method.IsSettled()) {
            return this.minColorDistance;
        }
        method.Settle();
        if (!method.HasThreshold()) {
            return this.minColorDistance;
        }
        if (method.GetThreshold(this.minColorDistance) == this.minColorDistance) {
            return this.minColorDistance;
        }
        // The mask is cleared and rebuilt because tile darkness depends on the threshold just
        // replaced.
        this.minColorDistance = method.GetThreshold(this.minColorDistance);
        for (int row = 0; row < rows; row++) {
            for (int column = 0; column < columns; column++) {
                this.mask[row, column] = 0;
            }
        }
        this.SelectMinColorDistance(grid, rows, columns, method);
        return this.minColorDistance;
    }

    /// <summary>
    /// Re-fills the dark run through (column, row) without gap bridging into a fresh probe, after
    /// clearing visited inside the reference frame clipped to the image; returns false if the pixel
    /// to the left is light.
    /// </summary>
    internal bool TryExtendFill(int column, int row, Candidate reference) {
        if (this.grid.GetPixelValue(column - 1, row) >= this.minColorDistance) {
            return false;
        }
        while (this.grid.GetPixelValue(column - 1, row) < this.minColorDistance) {
            column--;
        }

        Rectangle bounds = reference.GetFrame().GetBounds();
        if (bounds.Y < 0 || bounds.Y + bounds.Height >= this.height
                || bounds.X < 0 || bounds.X + bounds.Width >= this.lineWidth) {
            Rectangle image = new Rectangle(0, 0, this.lineWidth, this.height);
            bounds = Rectangle.Intersect(bounds, image);
        }
        for (int y = bounds.Y; y < bounds.Y + bounds.Height; y++) {
            for (int x = bounds.X; x < bounds.X + bounds.Width; x++) {
                this.visited[y][x] = 0;
            }
        }

        Candidate probe = new Candidate(null);
        this.TryFill(column, row, probe, false);
        while (this.stack.Count != 0) {
            int packed = (int)this.stack.Pop();
            int pushedColumn = packed >> 16;
            int pushedRow = packed & 0xFFFF;
            this.TryFill(pushedColumn, pushedRow, probe, false);
        }

        // Both probe dimensions must fall in [1/4, 3/4) of the reference: for a 100x80 reference,
        // a 40x30 probe passes and an 80x30 one fails.
        if (probe.Width() >= 3 * reference.Width() / 4 || probe.Height() >= 3 * reference.Height() / 4) {
            return false;
        }
        return probe.Width() >= reference.Width() / 4 && probe.Height() >= reference.Height() / 4;
    }

    /// <summary>
    /// Traces one run, then queues touching runs in the rows above and below; with bridgeGaps, a
    /// row with no runs lets the search skip to the row two away.
    /// </summary>
    private void TryFill(int column, int row, Candidate line, bool bridgeGaps) {
        if (this.visited[row][column] != 0) {
            return;
        }
        int end = this.TraceFront(column, row, line, bridgeGaps);
        // A -1 for an out-of-range row is not zero, so no row beyond the image edge is tried.
        if (this.QueueRuns(column, end, row - 1, bridgeGaps) == 0 && bridgeGaps) {
            this.QueueRuns(column, end, row - 2, bridgeGaps);
        }
        if (this.QueueRuns(column, end, row + 1, bridgeGaps) == 0 && bridgeGaps) {
            this.QueueRuns(column, end, row + 2, bridgeGaps);
        }
    }

    /// <summary>
    /// Adds pixels rightwards to line until a light pixel (two in a row when bridging) or a tile
    /// marked 2 is reached; returns the last column added, or column - 1 if none was.
    /// </summary>
    private int TraceFront(int column, int row, Candidate line, bool bridgeGaps) {
        this.visited[row][column] = 1;
        int maskRow = row / TileSize;
        while (this.mask[maskRow, column / TileSize] != 2) {
            if (this.grid.GetPixelValue(column, row) >= this.minColorDistance
                    && (!bridgeGaps || this.grid.GetPixelValue(column + 1, row) >= this.minColorDistance)) {
                break;
            }
            this.visited[row][column] = 1;
            line.AddPixel(column++, row);
        }
        return column - 1;
    }

    /// <summary>
    /// Seeds a fill at each unvisited light-to-dark transition on the middle row of every band and
    /// offers the completed region to Candidate.TryAccept.
    /// </summary>
    private void FloodFill(long seed, ScanSource grid, int rows, int columns) {
        Candidate line = null;
        RangeIndex index = new RangeIndex(0, this.lineWidth, this.height);
        for (int row = 0; row < rows; row++) {
            int y = row * TileSize + TileSize / 2;
            // Starting from 255 treats the left image edge as light, so a dark pixel at x = 0 can
            // seed.
            int previous = 255;
            for (int x = 0; x < this.lineWidth; x++) {
                int value = grid.GetPixelValue(x, y);
                if (previous >= this.minColorDistance && value < this.minColorDistance && this.visited[y][x] == 0) {
                    if (line == null) {
                        line = new Candidate(index);
                    }
                    this.TryFill(x, y, line, true);
                    while (this.stack.Count != 0) {
                        int packed = (int)this.stack.Pop();
                        int pushedColumn = packed >> 16;
                        int pushedRow = packed & 0xFFFF;
                        this.TryFill(pushedColumn, pushedRow, line, true);
                    }
                    // An accepted candidate is handed off and replaced next time; a rejected one
                    // is cleared and reused.
                    if (line.TryAccept(seed, this.result)) {
                        line = null;
                    } else {
                        line.Clear();
                    }
                    index.Reset();
                }
                previous = value;
            }
        }
    }

    internal int GetThreshold() {
        return minColorDistance;
    }

    internal System.Collections.IEnumerator GetResults() {
        return this.result.GetEnumerator();
    }

    internal static int TileSize = 20;
}
