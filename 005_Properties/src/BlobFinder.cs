/*
 * Finds dark regions in a grayscale image. Pixels below m_Threshold count as dark, and the image
 * is split into BlockSize-pixel blocks. The constructor first marks fully dark blocks in m_Group,
 * possibly after changing the threshold through ThresholdSearch. It then samples the middle line
 * of each block row, either through ScanWorker bands or sequentially. Each light-to-dark edge
 * seeds a flood fill: FloodFill and FillRun add pixels to a FinderInfo, and ScanNeighbourRow
 * pushes further seeds onto the shared m_Stack. m_UsedMark records visited pixels across all
 * fills.
 */
using System;
using System.Collections;
using System.Drawing;

internal class BlobFinder
{
    private int m_Threshold;
    private int m_ImageHeight;
    /// <summary>
    /// Per-block marks: 1 when a block's sampled line is fully dark, 2 when such a block and all
    /// eight neighbours are marked. The extra column covers x / BlockSize for pixels in the partial
    /// last column.
    /// </summary>
    private byte[,] m_Group;
    private ThresholdSearch m_ThresholdSearch;
    private GrayImage m_PixelMat;
    /// <summary>
    /// Indexed [y][x]; nonzero once a fill has visited the pixel.
    /// </summary>
    private byte[][] m_UsedMark;
    private int m_ImageWidth;
    private DvList m_Regions;
    /// <summary>
    /// Pending seeds packed as x &lt;&lt; 16 | y, so unpacking assumes y fits in 16 bits.
    /// </summary>
    private Stack m_Stack = new Stack();
    internal BlobFinder(long scanId, int width, int height, GrayImage image, int threshold, ThresholdSearch search, int maxBands)
    {
        m_ThresholdSearch = search;
        m_ImageWidth = width;
        m_ImageHeight = height;
        m_PixelMat = image;
        m_Threshold = threshold;
        m_Regions = new DvList();
        // Rows round up and columns round down: a height of 45 gives 2 remainder 5, so 3 rows.
        int rows = m_ImageHeight / BlockSize;
        if (m_ImageHeight % BlockSize > 0)
            rows++;
        int cols = m_ImageWidth / BlockSize;
        m_Group = new byte[rows + 1, cols + 1];
        // MarkDarkBlocks may replace the threshold, so the scans below must run after it.
        m_Threshold = MarkDarkBlocks(image, rows, cols, search);
        m_UsedMark = new byte[m_ImageHeight][];
        for (int i = 0; i < m_ImageHeight; i++)
            m_UsedMark[i] = new byte[m_ImageWidth];
        if (maxBands > 0)
            ScanInBands(scanId, image, rows, cols, maxBands);
        else
            ScanSequential(scanId, image, rows, cols);
    }

    /// <summary>
    /// Walks x left while the row stays dark, then moves right to end and pushes a seed at each
    /// light-to-dark edge. Tolerant mode bridges one-pixel light gaps by requiring two light pixels
    /// before an edge. Returns the edge count, or -1 off the image; FloodFill treats -1 as nonzero,
    /// so an off-image row never triggers the two-row reach.
    /// </summary>
    private int ScanNeighbourRow(int x, int end, int y, bool tolerant)
    {
        if (y < 0 || y >= m_ImageHeight)
            return -1;
        int count = 0;
        if (tolerant)
        {
            while (m_PixelMat.a(x - 1, y) < m_Threshold || m_PixelMat.a(x - 2, y) < m_Threshold)
                x--;
        }
        else
        {
            while (m_PixelMat.a(x - 1, y) < m_Threshold)
                x--;
        }
        if (tolerant)
        {
            while (x <= end)
            {
                if (m_PixelMat.a(x - 2, y) >= m_Threshold && m_PixelMat.a(x - 1, y) >= m_Threshold && m_PixelMat.a(x, y) < m_Threshold)
                {
                    // Visited edges are still counted, so a row already filled counts as
                    // connected.
                    if (m_UsedMark[y][x] == 0)
                        m_Stack.Push(x << 16 | y);
                    count++;
                }
                x++;
            }
        }
        else
        {
            while (x <= end)
            {
                if (m_PixelMat.a(x - 1, y) >= m_Threshold && m_PixelMat.a(x, y) < m_Threshold)
                {
                    if (m_UsedMark[y][x] == 0)
                        m_Stack.Push(x << 16 | y);
                    count++;
                }
                x++;
            }
        }
        return count;
    }

    /// <summary>
    /// Splits block rows into at most maxBands bands, giving the first extraRows bands one extra
    /// row. With rows = 10 and maxBands = 4, the bands are rows [0,3), [3,6), [6,8) and [8,10),
    /// then converted to pixels and clamped to the height.
    /// </summary>
    private void ScanInBands(long scanId, GrayImage image, int rows, int cols, int maxBands)
    {
        int index;
        int bandCount = rows < maxBands ? rows : maxBands;
        int rowsPerBand = rows / bandCount;
        int extraRows = rows % bandCount;
        int[] bandStarts = new int[bandCount];
        int[] bandEnds = new int[bandCount];
        int shift;
        for (index = 0; index < bandCount; ++index)
        {
            shift = Math.Min(index, extraRows);
            int startRow = rowsPerBand * index + shift;
            int endRow = startRow + rowsPerBand;
            if (index < extraRows)
                ++endRow;
            bandStarts[index] = startRow * BlockSize;
            bandEnds[index] = endRow * BlockSize;
            if (bandEnds[index] > m_ImageHeight)
                bandEnds[index] = m_ImageHeight;
        }
        // Every worker is built before any worker's a() runs, and bands.a runs only after all of
        // them.
        ArrayList workers = new ArrayList();
        ScanBands bands = new ScanBands(bandCount, m_ImageWidth, bandStarts, bandEnds);
        for (index = 0; index < bandCount; ++index)
        {
            ScanWorker worker = new ScanWorker(m_ImageWidth, m_ImageHeight, bandStarts[index], bandEnds[index], image, m_Threshold, index, bands, m_Group, scanId, m_Regions);
            workers.Add(worker);
        }
        for (index = 0; index < bandCount; ++index)
            ((ScanWorker)workers[index]).a();
        bands.a(scanId, m_Regions);
    }

    /// <summary>
    /// Samples the middle line of each block row and marks a block 1 when all BlockSize samples in
    /// it are dark. The same pass feeds search.ajk while search.d() is false.
    /// </summary>
    private int MarkDarkBlocks(GrayImage image, int rows, int cols, ThresholdSearch search)
    {
        int row;
        int col;
        bool searchDone = search.d();
        int darkBlocks = 0;
        for (row = 0; row < rows; ++row)
        {
            int y = row * BlockSize + BlockSize / 2;
            int inBlock = 0;
            col = 0;
            int darkInBlock = 0;
            for (int x = 0; x < m_ImageWidth; ++x)
            {
                int value = image.a(x, y);
                if (!searchDone)
                    search.ajk[value]++;
                if (value < m_Threshold)
                    ++darkInBlock;
                // Trailing pixels after the last full block never complete a block; they only feed
                // the histogram.
                if (++inBlock == BlockSize)
                {
                    if (darkInBlock == BlockSize)
                    {
                        m_Group[row, col] = 1;
                        ++darkBlocks;
                    }
                    inBlock = 0;
                    darkInBlock = 0;
                    ++col;
                }
            }
        }
        // Nine is the smallest count that can fill a 3×3 neighbourhood.
        if (darkBlocks >= 9)
        {
            // Only interior cells are tested, so neighbour indices stay in range. Marks of 2
            // written earlier still pass the == 0 test.
            for (row = 1; row < rows - 1; ++row)
            {
                for (col = 1; col < cols - 1; ++col)
                {
                    bool surrounded = true;
                    for (int dy = -1; dy <= 1; ++dy)
                    {
                        for (int dx = -1; dx <= 1; ++dx)
                        {
                            if (m_Group[row + dy, col + dx] == 0)
                            {
                                surrounded = false;
                                break;
                            }
                        }
                        if (!surrounded)
                            break;
                    }
                    if (surrounded)
                        m_Group[row, col] = 2;
                }
            }
        }
        if (!search.d())
        {
            search.b();
            if (search.e() && search.a(m_Threshold) != m_Threshold)
            {
                // The blocks are cleared and rebuilt under the new threshold. The recursive call
                // updates the field itself, so its return value is not needed.
                m_Threshold = search.a(m_Threshold);
                for (row = 0; row < rows; ++row)
                {
                    for (col = 0; col < cols; ++col)
                        m_Group[row, col] = 0;
                }
                MarkDarkBlocks(image, rows, cols, search);
            }
        }
        return m_Threshold;
    }

    /// <summary>
    /// Rejects the point unless the pixel to its left is dark, then walks left to the run start.
    /// Visited marks inside info's rectangle are cleared, and a strict fill is run into a fresh
    /// FinderInfo. The result must have e() and f() in [1/4, 3/4) of info's: with info.e() = 40,
    /// inner.e() must be 10 to 29.
    /// </summary>
    internal bool IsValidBlob(int x, int y, FinderInfo info)
    {
        if (m_PixelMat.a(x - 1, y) >= m_Threshold)
            return false;
        while (m_PixelMat.a(x - 1, y) < m_Threshold)
            x--;
        Rectangle rectangle = info.i().b();
        // Clips only when the rectangle reaches or crosses an edge.
        if (rectangle.Y < 0 || rectangle.Y + rectangle.Height >= m_ImageHeight || rectangle.X < 0 || rectangle.X + rectangle.Width >= m_ImageWidth)
            rectangle = Rectangle.Intersect(rectangle, new Rectangle(0, 0, m_ImageWidth, m_ImageHeight));
        int row;
        for (row = rectangle.Y; row < rectangle.Y + rectangle.Height; ++row)
        {
            for (int column = rectangle.X; column < rectangle.X + rectangle.Width; ++column)
                m_UsedMark[row][column] = 0;
        }
        FinderInfo inner = new FinderInfo(null);
        FloodFill(x, y, inner, false);
        while (m_Stack.Count != 0)
        {
            int packed = (int)m_Stack.Pop();
            // The high 16 bits hold x, stored in row here.
            row = packed >> 16;
            int packedY = packed & (int)ushort.MaxValue;
            FloodFill(row, packedY, inner, false);
        }
        return inner.e() < 3 * info.e() / 4 && inner.f() < 3 * info.f() / 4 && (inner.e() >= info.e() / 4 && inner.f() >= info.f() / 4);
    }

    /// <summary>
    /// Fills the run from x and scans the rows above and below over [x, end]. In tolerant mode, a
    /// row with no edges makes it try the row two away, so single-line gaps are crossed.
    /// </summary>
    private void FloodFill(int x, int y, FinderInfo info, bool tolerant)
    {
        if (m_UsedMark[y][x] != 0)
            return;
        int end = FillRun(x, y, info, tolerant);
        if (ScanNeighbourRow(x, end, y - 1, tolerant) == 0 && tolerant)
            ScanNeighbourRow(x, end, y - 2, tolerant);
        if (ScanNeighbourRow(x, end, y + 1, tolerant) != 0 || !tolerant)
            return;
        ScanNeighbourRow(x, end, y + 2, tolerant);
    }

    /// <summary>
    /// Adds pixels rightwards until a light pixel is reached (in tolerant mode, two light pixels)
    /// or a block marked 2. It returns the last added x: strict on dark 10..14 from 10 returns 14.
    /// If the start pixel stops it at once, it returns x - 1 with nothing added, but the pixel
    /// stays marked.
    /// </summary>
    private int FillRun(int x, int y, FinderInfo info, bool tolerant)
    {
        m_UsedMark[y][x] = 1;
        int row = y / BlockSize;
        if (tolerant)
        {
            while (m_Group[row, x / BlockSize] != 2 && (m_PixelMat.a(x, y) < m_Threshold || m_PixelMat.a(x + 1, y) < m_Threshold))
            {
                m_UsedMark[y][x] = 1;
                info.a(x++, y);
            }
        }
        else
        {
            while (m_Group[row, x / BlockSize] != 2 && m_PixelMat.a(x, y) < m_Threshold)
            {
                m_UsedMark[y][x] = 1;
                info.a(x++, y);
            }
        }
        return x - 1;
    }

    /// <summary>
    /// A true result from info.a keeps that FinderInfo and starts a new one next time; otherwise
    /// info.c() readies it for reuse.
    /// </summary>
    private void ScanSequential(long scanId, GrayImage image, int rows, int cols)
    {
        FinderInfo info = null;
        ProjectionHistogram histogram = new ProjectionHistogram(0, m_ImageWidth, m_ImageHeight);
        for (int row = 0; row < rows; ++row)
        {
            int y = row * BlockSize + BlockSize / 2;
            // Starting at 255 lets a dark pixel at x = 0 count as an edge whenever the threshold
            // is at most 255.
            int previous = (int)byte.MaxValue;
            for (int x = 0; x < m_ImageWidth; ++x)
            {
                int value = image.a(x, y);
                if (previous >= m_Threshold && value < m_Threshold && m_UsedMark[y][x] == 0)
                {
                    if (info == null)
                        info = new FinderInfo(histogram);
                    FloodFill(x, y, info, true);
                    while (m_Stack.Count != 0)
                    {
                        int packed = (int)m_Stack.Pop();
                        int packedX = packed >> 16;
                        int packedY = packed & (int)ushort.MaxValue;
                        FloodFill(packedX, packedY, info, true);
                    }
                    if (info.a(scanId, m_Regions))
                        info = null;
                    else
                        info.c();
                    histogram.Reset();
                }
                previous = value;
            }
        }
    }

    internal int GetThreshold()
    {
        return m_Threshold;
    }

    internal IEnumerator GetRegions()
    {
        return m_Regions.GetEnumerator();
    }

    /// <summary>
    /// Not readonly; changing it after construction would break m_Group indexing.
    /// </summary>
    internal static int BlockSize = 20;
}
