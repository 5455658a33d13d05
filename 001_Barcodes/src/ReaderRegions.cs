using System;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Barcodes;
using System.Text;

/// <summary>
/// A connected dark region found by a region scanner. Its pixels go into the scanner's shared
/// RangeIndex (when it has one); TryAccept(limit, regions) keeps the region when the index accepts its
/// size and shape, taking the boundary points the index reports and fitting the quadrilateral
/// GetFrame() through them.
/// </summary>
internal class Candidate
{
    private readonly RangeIndex index;
    private int left = int.MaxValue;
    private int top = int.MaxValue;
    private int right = int.MinValue;
    private int bottom = int.MinValue;
    private readonly List<Point> boundary = new List<Point>();
    private BoardFrame frame;

    internal Candidate(RangeIndex index)
    {
        this.index = index;
    }

    /// <summary>Adds a pixel of the region.</summary>
    internal void AddPixel(int x, int y)
    {
        if (index != null)
            index.Record(x, y);
        left = Math.Min(left, x);
        right = Math.Max(right, x);
        top = Math.Min(top, y);
        bottom = Math.Max(bottom, y);
    }

    /// <summary>Adds a boundary point reported by the index.</summary>
    internal void AddBoundaryPoint(int x, int y, int order)
    {
        boundary.Add(new Point(x, y));
    }

    /// <summary>Keeps the region when its index accepts it and adds it to the found regions.</summary>
    internal bool TryAccept(long limit, PointList regions)
    {
        if (index == null || !index.ScanForSplits(limit, this) || boundary.Count < 4)
            return false;
        frame = FitSides() ?? FitExtremes();
        regions.Add(this);
        return true;
    }

    /// <summary>
    /// Corners from the finder L: the two sides of the boundary's convex hull (hull edges that
    /// turn by less than 25 degrees form one side) with the most boundary points along them meet
    /// in the L's corner and end in two more; the fourth completes the parallelogram. The timing
    /// sides are not used, as their corner module need not touch the region. Null when those two
    /// sides do not meet.
    /// </summary>
    private BoardFrame FitSides()
    {
        List<Point> hull = Hull();
        int n = hull.Count;
        if (n < 4)
            return null;
        // Sides start after the sharpest turn, so none wraps around the start of the hull.
        int start = 0;
        double sharpest = -1;
        for (int i = 0; i < n; i++)
        {
            double turn = Turn(hull[(i + n - 1) % n], hull[i], hull[(i + 1) % n]);
            if (turn > sharpest)
            {
                sharpest = turn;
                start = i;
            }
        }
        List<Point[]> sides = new List<Point[]>();
        int first = start;
        for (int k = 1; k <= n; k++)
        {
            int i = (start + k) % n;
            if (k == n || Turn(hull[(i + n - 1) % n], hull[i], hull[(i + 1) % n]) >= 25)
            {
                sides.Add(new[] { hull[first], hull[i] });
                first = i;
            }
        }
        // The L's sides are solid, so boundary points lie all along them; a timing side touches
        // the hull only at its dark modules.
        if (sides.Count < 3)
            return null;
        int[] support = sides.ConvertAll(Support).ToArray();
        int longest = 0, second = -1;
        for (int i = 1; i < sides.Count; i++)
        {
            if (support[i] > support[longest])
            {
                second = longest;
                longest = i;
            }
            else if (second < 0 || support[i] > support[second])
                second = i;
        }
        if (Math.Abs(longest - second) != 1 && Math.Abs(longest - second) != sides.Count - 1)
            return null;
        // In hull order the first side runs into the L's corner and the second out of it.
        Point[] into = sides[(second + 1) % sides.Count] == sides[longest] ? sides[second] : sides[longest];
        Point[] outOf = ReferenceEquals(into, sides[longest]) ? sides[second] : sides[longest];
        PointF corner;
        if (!Intersect(into[0], into[1], outOf[0], outOf[1], out corner))
            return null;
        PointF[] corners = { Project(into, into[0]), corner, Project(outOf, outOf[1]), PointF.Empty };
        corners[3] = new PointF(corners[0].X + corners[2].X - corner.X, corners[0].Y + corners[2].Y - corner.Y);
        // Corner 0 is the top-left one (smallest x + y); the hull runs clockwise on the screen.
        int origin = 0;
        for (int i = 1; i < 4; i++)
            if (corners[i].X + corners[i].Y < corners[origin].X + corners[origin].Y)
                origin = i;
        int[] xs = new int[4];
        int[] ys = new int[4];
        for (int i = 0; i < 4; i++)
        {
            xs[i] = (int)Math.Round(corners[(origin + i) % 4].X);
            ys[i] = (int)Math.Round(corners[(origin + i) % 4].Y);
        }
        return new BoardFrame(xs, ys, 4);
    }

    /// <summary>The point of the side's line nearest to the given point.</summary>
    private static PointF Project(Point[] side, Point point)
    {
        double dx = side[1].X - side[0].X, dy = side[1].Y - side[0].Y;
        double t = ((point.X - side[0].X) * dx + (point.Y - side[0].Y) * dy) / (dx * dx + dy * dy);
        return new PointF((float)(side[0].X + t * dx), (float)(side[0].Y + t * dy));
    }

    /// <summary>Convex hull of the boundary points, clockwise on the screen (y down).</summary>
    private List<Point> Hull()
    {
        List<Point> points = new List<Point>(boundary);
        points.Sort((p, q) => p.X != q.X ? p.X.CompareTo(q.X) : p.Y.CompareTo(q.Y));
        Point[] hull = new Point[2 * points.Count];
        int count = 0;
        for (int i = 0; i < points.Count; i++)
        {
            while (count >= 2 && Cross(hull[count - 2], hull[count - 1], points[i]) <= 0)
                count--;
            hull[count++] = points[i];
        }
        for (int i = points.Count - 2, floor = count + 1; i >= 0; i--)
        {
            while (count >= floor && Cross(hull[count - 2], hull[count - 1], points[i]) <= 0)
                count--;
            hull[count++] = points[i];
        }
        return new List<Point>(hull).GetRange(0, count - 1);
    }

    private static long Cross(Point o, Point a, Point b)
    {
        return (long)(a.X - o.X) * (b.Y - o.Y) - (long)(a.Y - o.Y) * (b.X - o.X);
    }

    /// <summary>Angle in degrees between the edges a-b and b-c.</summary>
    private static double Turn(Point a, Point b, Point c)
    {
        double turn = Math.Abs(Math.Atan2(c.Y - b.Y, c.X - b.X) - Math.Atan2(b.Y - a.Y, b.X - a.X)) * 180 / Math.PI;
        return turn > 180 ? 360 - turn : turn;
    }

    /// <summary>Number of boundary points within 1.5 pixels of the side.</summary>
    private int Support(Point[] side)
    {
        double dx = side[1].X - side[0].X, dy = side[1].Y - side[0].Y;
        double length = Math.Sqrt(dx * dx + dy * dy);
        int count = 0;
        foreach (Point p in boundary)
        {
            double along = ((p.X - side[0].X) * dx + (p.Y - side[0].Y) * dy) / length;
            double across = ((p.X - side[0].X) * dy - (p.Y - side[0].Y) * dx) / length;
            if (along >= -1.5 && along <= length + 1.5 && Math.Abs(across) <= 1.5)
                count++;
        }
        return count;
    }

    private static bool Intersect(Point a1, Point a2, Point b1, Point b2, out PointF point)
    {
        double dax = a2.X - a1.X, day = a2.Y - a1.Y, dbx = b2.X - b1.X, dby = b2.Y - b1.Y;
        double d = dax * dby - day * dbx;
        point = PointF.Empty;
        if (Math.Abs(d) < 1e-9)
            return false;
        double t = ((b1.X - a1.X) * dby - (b1.Y - a1.Y) * dbx) / d;
        point = new PointF((float)(a1.X + t * dax), (float)(a1.Y + t * day));
        return true;
    }

    /// <summary>Corners as the boundary points furthest toward each diagonal direction.</summary>
    private BoardFrame FitExtremes()
    {
        Point[] corners = new Point[4];
        int[] best = { int.MaxValue, int.MinValue, int.MinValue, int.MaxValue };
        foreach (Point p in boundary)
        {
            if (p.X + p.Y < best[0]) { best[0] = p.X + p.Y; corners[0] = p; }
            if (p.X - p.Y > best[1]) { best[1] = p.X - p.Y; corners[1] = p; }
            if (p.X + p.Y > best[2]) { best[2] = p.X + p.Y; corners[2] = p; }
            if (p.X - p.Y < best[3]) { best[3] = p.X - p.Y; corners[3] = p; }
        }
        int[] xs = new int[4];
        int[] ys = new int[4];
        for (int i = 0; i < 4; i++)
        {
            xs[i] = corners[i].X;
            ys[i] = corners[i].Y;
        }
        return new BoardFrame(xs, ys, 4);
    }

    /// <summary>Clears the region so the scanner can reuse it for the next one.</summary>
    internal void Clear()
    {
        left = top = int.MaxValue;
        right = bottom = int.MinValue;
        boundary.Clear();
        frame = null;
    }

    /// <summary>The fitted quadrilateral (top-left, top-right, bottom-right, bottom-left).</summary>
    internal BoardFrame GetFrame() { return frame; }

    /// <summary>Whether the region's orientation is already known; the fit does not find it.</summary>
    internal bool IsOriented() { return false; }

    internal int Width() { return right < left ? 0 : right - left + 1; }
    internal int Height() { return bottom < top ? 0 : bottom - top + 1; }
}

/// <summary>
/// Samples a located Data Matrix symbol into its module grid and decodes it. The grid size comes
/// from the timing patterns: for each corner taken as the corner of the solid finder L, the
/// modules along the two opposite sides are counted and the first orientation that decodes wins
/// (FinderCorner is that corner, Text the text). The codewords are read in the placement order the writer
/// (DataMatrixCodewordStream) uses, corrected by ErrorCorrectingCodec and read as ASCII or
/// Base 256 data, the two encodations the writer makes.
/// </summary>
internal class WorkBuffer
{
    /// <summary>
    /// Rows, columns and data codewords of each symbol size, in the order of the size index of
    /// ErrorCorrectingCodec.Decode: the 24 squares, then the 6 rectangles.
    /// </summary>
    private static readonly int[] SymbolSizes =
    {
        10, 10, 3, 12, 12, 5, 14, 14, 8, 16, 16, 12, 18, 18, 18, 20, 20, 22, 22, 22, 30, 24, 24, 36,
        26, 26, 44, 32, 32, 62, 36, 36, 86, 40, 40, 114, 44, 44, 144, 48, 48, 174, 52, 52, 204,
        64, 64, 280, 72, 72, 368, 80, 80, 456, 88, 88, 576, 96, 96, 696, 104, 104, 816,
        120, 120, 1050, 132, 132, 1304, 144, 144, 1558,
        8, 18, 5, 8, 32, 10, 12, 26, 16, 12, 36, 22, 16, 36, 32, 16, 48, 49
    };

    /// <summary>
    /// The fixed shapes of the four placement corners and of the standard shape, as (row, column)
    /// pairs of bits 1 to 8; in the standard shape they are offsets from its last module.
    /// </summary>
    private static readonly int[][] Shapes =
    {
        new[] { -1, 0, -1, 1, -1, 2, 0, -2, 0, -1, 1, -1, 2, -1, 3, -1 },
        new[] { -3, 0, -2, 0, -1, 0, 0, -4, 0, -3, 0, -2, 0, -1, 1, -1 },
        new[] { -3, 0, -2, 0, -1, 0, 0, -2, 0, -1, 1, -1, 2, -1, 3, -1 },
        new[] { -1, 0, -1, -1, 0, -3, 0, -2, 0, -1, 1, -3, 1, -2, 1, -1 },
        new[] { -2, -2, -2, -1, -1, -2, -1, -1, -1, 0, 0, -2, 0, -1, 0, 0 }
    };

    internal string Text = "";
    internal int FinderCorner;
    internal int[] o;
    private readonly BoardFrame frame;
    private readonly ScanSource context;
    private readonly int threshold;

    internal WorkBuffer(BoardFrame frame, ScanSource context, int threshold)
    {
        this.frame = frame;
        this.context = context;
        this.threshold = threshold;
    }

    private PointF Corner(int index)
    {
        return new PointF(frame.CornersX[index % 4], frame.CornersY[index % 4]);
    }

    private bool IsDark(PointF point)
    {
        return context.GetPixelValue((int)Math.Round(point.X), (int)Math.Round(point.Y)) < threshold;
    }

    /// <summary>
    /// Number of dark/light changes along a side, sampled 1.5 pixels inside the symbol (toward
    /// the corner <paramref name="inward"/>) and 1.5 pixels in from both ends, so the samples
    /// stay on the timing pattern and off the quiet zone.
    /// </summary>
    private int Transitions(PointF from, PointF to, PointF inward)
    {
        double length = Distance(from, to);
        double depth = Distance(from, inward);
        if (length < 4 || depth < 4)
            return 0;
        float inX = (float)((inward.X - from.X) * 1.5 / depth);
        float inY = (float)((inward.Y - from.Y) * 1.5 / depth);
        int steps = Math.Max(2, (int)(length * 2));
        int changes = 0;
        bool last = true;
        for (int i = 0; i <= steps; i++)
        {
            PointF p = Lerp(from, to, (float)((1.5 + (length - 3) * i / steps) / length));
            bool dark = IsDark(new PointF(p.X + inX, p.Y + inY));
            if (i > 0 && dark != last)
                changes++;
            last = dark;
        }
        return changes;
    }

    private static double Distance(PointF a, PointF b)
    {
        return Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
    }

    private static PointF Lerp(PointF a, PointF b, float t)
    {
        return new PointF(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t);
    }

    /// <summary>
    /// Module counts to try for a side with the given number of transitions: every Data Matrix
    /// side has an even count, and a damaged timing pattern (a spot or a line across it) may
    /// gain or lose two transitions or more, so the even counts within 4 of the counted modules
    /// are tried, nearest first.
    /// </summary>
    private static int[] Sizes(int transitions)
    {
        int count = transitions + 1;
        List<int> sizes = new List<int>();
        for (int size = count - 4 + count % 2; size <= count + 4; size += 2)
            sizes.Add(size);
        sizes.Sort((a, b) => Math.Abs(a - count).CompareTo(Math.Abs(b - count)));
        return sizes.ToArray();
    }

    /// <summary>Decodes the symbol; false when no orientation gives a valid Data Matrix.</summary>
    internal bool TryDecode()
    {
        for (int corner = 0; corner < 4; corner++)
        {
            // Corners in order from the finder corner: along one solid side, opposite, along the other.
            PointF origin = Corner(corner);
            PointF sideA = Corner(corner + 1);
            PointF opposite = Corner(corner + 2);
            PointF sideB = Corner(corner + 3);
            foreach (bool mirrored in new[] { false, true })
            {
                PointF p1 = mirrored ? sideB : sideA;
                PointF p3 = mirrored ? sideA : sideB;
                foreach (int columns in Sizes(Transitions(p3, opposite, origin)))
                    foreach (int rows in Sizes(Transitions(p1, opposite, origin)))
                        if (FindSize(rows, columns) >= 0 && Decode(Sample(origin, p1, opposite, p3, columns, rows)))
                        {
                            FinderCorner = corner;
                            return true;
                        }
            }
        }
        return false;
    }

    /// <summary>The index of the size in SymbolSizes (3 entries a size), or -1.</summary>
    private static int FindSize(int rows, int columns)
    {
        for (int size = 0; size < SymbolSizes.Length; size += 3)
            if (SymbolSizes[size] == rows && SymbolSizes[size + 1] == columns)
                return size;
        return -1;
    }

    /// <summary>
    /// The modules of a columns x rows grid, [row, column]: row 0 runs along the timing side (p3
    /// to opposite), the last row along the solid side (origin to p1). Each module is the
    /// majority of nine samples a quarter module apart, so a thin line or spot across it does
    /// not turn it.
    /// </summary>
    private bool[,] Sample(PointF origin, PointF p1, PointF opposite, PointF p3, int columns, int rows)
    {
        bool[,] modules = new bool[rows, columns];
        for (int y = 0; y < rows; y++)
        {
            for (int x = 0; x < columns; x++)
            {
                int dark = 0;
                for (int k = 0; k < 9; k++)
                {
                    float u = (x + 0.25f + k % 3 * 0.25f) / columns;
                    PointF top = Lerp(p3, opposite, u);
                    PointF bottom = Lerp(origin, p1, u);
                    dark += IsDark(Lerp(top, bottom, (y + 0.25f + k / 3 * 0.25f) / rows)) ? 1 : 0;
                }
                modules[y, x] = dark >= 5;
            }
        }
        return modules;
    }

    /// <summary>Decodes a sampled symbol whose solid L runs along its left column and bottom row.</summary>
    private bool Decode(bool[,] modules)
    {
        int rows = modules.GetLength(0), columns = modules.GetLength(1);
        int size = FindSize(rows, columns);
        // The finder L must stand where this orientation puts it; a few modules may be lost.
        int solid = 0;
        for (int i = 0; i < rows; i++)
            solid += modules[i, 0] ? 1 : 0;
        for (int i = 0; i < columns; i++)
            solid += modules[rows - 1, i] ? 1 : 0;
        if (solid * 10 < (rows + columns) * 9)
            return false;
        // Regions: squares up to 26 have one, to 52 two, to 104 four, then six a side; the wide
        // rectangles have two side by side.
        int across = columns > 104 ? 6 : columns > 52 ? 4 : columns > 26 ? 2 : 1;
        int down = rows != columns ? 1 : across;
        int regionRows = rows / down - 2, regionColumns = columns / across - 2;
        // The data area is the symbol without each region's finder and timing borders.
        bool[,] data = new bool[regionRows * down, regionColumns * across];
        for (int y = 0; y < data.GetLength(0); y++)
            for (int x = 0; x < data.GetLength(1); x++)
                data[y, x] = modules[y / regionRows * (regionRows + 2) + y % regionRows + 1, x / regionColumns * (regionColumns + 2) + x % regionColumns + 1];
        int[] codewords = ReadCodewords(data);
        if (new ErrorCorrectingCodec(0x40).Decode(codewords, size / 3) < 0)
            return false;
        string text = DecodeData(codewords, SymbolSizes[size + 2]);
        if (string.IsNullOrEmpty(text))
            return false;
        Text = text;
        return true;
    }

    /// <summary>
    /// Reads the codewords in the placement order of the writer: diagonal sweeps of the standard
    /// shape from row 4, column 0, with the four corner shapes where a sweep meets them.
    /// </summary>
    private static int[] ReadCodewords(bool[,] data)
    {
        int rowCount = data.GetLength(0), columnCount = data.GetLength(1);
        int[] codewords = new int[rowCount * columnCount / 8];
        bool[,] read = new bool[rowCount, columnCount];
        int index = 0, row = 4, column = 0;
        do
        {
            if (row == rowCount && column == 0)
                Read(data, read, Shapes[0], 0, 0, codewords, ref index);
            if (row == rowCount - 2 && column == 0 && columnCount % 4 != 0)
                Read(data, read, Shapes[1], 0, 0, codewords, ref index);
            if (row == rowCount - 2 && column == 0 && columnCount % 8 == 4)
                Read(data, read, Shapes[2], 0, 0, codewords, ref index);
            if (row == rowCount + 4 && column == 2 && columnCount % 8 == 0)
                Read(data, read, Shapes[3], 0, 0, codewords, ref index);
            do
            {
                if (row < rowCount && column >= 0 && !read[row, column])
                    Read(data, read, Shapes[4], row, column, codewords, ref index);
                row -= 2;
                column += 2;
            }
            while (row >= 0 && column < columnCount);
            row += 1;
            column += 3;
            do
            {
                if (row >= 0 && column < columnCount && !read[row, column])
                    Read(data, read, Shapes[4], row, column, codewords, ref index);
                row += 2;
                column -= 2;
            }
            while (row < rowCount && column >= 0);
            row += 3;
            column += 1;
        }
        while (row < rowCount || column < columnCount);
        return codewords;
    }

    /// <summary>
    /// Reads one codeword from the shape whose last module is at (row, column). The corner shapes
    /// are fixed: a negative row or column there counts from the bottom or right edge. Modules
    /// off the top or left edge wrap like the writer's.
    /// </summary>
    private static void Read(bool[,] data, bool[,] read, int[] shape, int row, int column, int[] codewords, ref int index)
    {
        int rowCount = data.GetLength(0), columnCount = data.GetLength(1);
        bool corner = shape != Shapes[4];
        int value = 0;
        for (int bit = 0; bit < 8; bit++)
        {
            int r = shape[2 * bit], c = shape[2 * bit + 1];
            if (corner)
            {
                r += r < 0 ? rowCount : 0;
                c += c < 0 ? columnCount : 0;
            }
            else
            {
                r += row;
                c += column;
            }
            if (r < 0)
            {
                r += rowCount;
                c += 4 - (rowCount + 4) % 8;
            }
            if (c < 0)
            {
                c += columnCount;
                r += 4 - (columnCount + 4) % 8;
            }
            read[r, c] = true;
            if (data[r, c])
                value |= 1 << (7 - bit);
        }
        if (index < codewords.Length)
            codewords[index] = value;
        index++;
    }

    /// <summary>
    /// Text of the data codewords: ASCII (characters, digit pairs, upper shift) and Base 256
    /// (the 231 latch). The first pad (129) ends the data; other latches are
    /// not read and give null.
    /// </summary>
    private static string DecodeData(int[] codewords, int count)
    {
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < count; i++)
        {
            int value = codewords[i];
            if (value == 129)
                break;
            if (value >= 1 && value <= 128)
                text.Append((char)(value - 1));
            else if (value >= 130 && value <= 229)
                text.Append((value - 130).ToString("00"));
            else if (value == 235 && i + 1 < count)
                text.Append((char)(codewords[++i] + 127));
            else if (value == 231 && i + 1 < count)
            {
                // Base 256: a randomized length (0 = up to the end), then randomized bytes; the
                // codeword at index i has the 1-based position i + 1.
                int length = Unrandomize(codewords[i + 1], i + 2);
                i += 2;
                if (length > 249 && i < count)
                    length = (length - 249) * 250 + Unrandomize(codewords[i], ++i);
                int end = length == 0 ? count : Math.Min(count, i + length);
                for (; i < end; i++)
                    text.Append((char)Unrandomize(codewords[i], i + 1));
                i--;
            }
            else
                return null;
        }
        return text.ToString();
    }

    /// <summary>Undoes the 255-state randomizing of a Base 256 codeword at a 1-based position.</summary>
    private static int Unrandomize(int value, int position)
    {
        int result = value - (149 * position % 255 + 1);
        return result < 0 ? result + 256 : result;
    }

    /// <summary>Releases the sampled grid.</summary>
    internal void Release()
    {
        Text = "";
    }
}

/// <summary>
/// Reed-Solomon correction of PDF417 codewords over GF(929), done by ZXing.Net's PDF417 error
/// correction.
/// </summary>
internal class ErrorCorrector
{
    private readonly int eccCount;

    internal ErrorCorrector(int eccCount)
    {
        this.eccCount = eccCount;
    }

    /// <summary>Whether the codewords carry no error at the given level (2^(level+1) EC codewords).</summary>
    internal static bool IsErrorFree(int[] codewords, int level)
    {
        int[] copy = (int[])codewords.Clone();
        int corrected;
        return new ZXing.PDF417.Internal.EC.ErrorCorrection().decode(copy, 2 << level, new int[0], out corrected) && corrected == 0;
    }

    /// <summary>Corrects the codewords in place; returns the number of corrections or -1 when there
    /// are more errors than maxErrors or the codewords cannot be corrected.</summary>
    internal int Correct(int[] codewords, int length, int maxErrors)
    {
        int[] received = new int[length];
        Array.Copy(codewords, received, length);
        int corrected;
        try
        {
            if (!new ZXing.PDF417.Internal.EC.ErrorCorrection().decode(received, eccCount, new int[0], out corrected) || corrected > maxErrors)
                return -1;
        }
        catch (Exception)
        {
            return -1;
        }
        Array.Copy(received, codewords, length);
        return corrected;
    }
}
