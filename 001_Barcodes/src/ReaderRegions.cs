using System;
using System.Collections.Generic;
using System.Drawing;
using Valrozo.Barcodes;
using ZXing.Common;

/// <summary>
/// A connected dark region found by a region scanner. Its pixels go into the scanner's shared
/// RangeIndex (when it has one); a(limit, regions) keeps the region when the index accepts its
/// size and shape, taking the boundary points the index reports and fitting the quadrilateral
/// e() through them.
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
    internal void a(int x, int y)
    {
        if (index != null)
            index.Record(x, y);
        left = Math.Min(left, x);
        right = Math.Max(right, x);
        top = Math.Min(top, y);
        bottom = Math.Max(bottom, y);
    }

    /// <summary>Adds a boundary point reported by the index.</summary>
    internal void a(int x, int y, int order)
    {
        boundary.Add(new Point(x, y));
    }

    /// <summary>Keeps the region when its index accepts it and adds it to the found regions.</summary>
    internal bool a(long limit, PointList regions)
    {
        if (index == null || !index.ScanForSplits(limit, this) || boundary.Count < 4)
            return false;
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
        frame = new BoardFrame(xs, ys, 4);
        regions.Add(this);
        return true;
    }

    /// <summary>Clears the region so the scanner can reuse it for the next one.</summary>
    internal void c()
    {
        left = top = int.MaxValue;
        right = bottom = int.MinValue;
        boundary.Clear();
        frame = null;
    }

    /// <summary>The fitted quadrilateral (top-left, top-right, bottom-right, bottom-left).</summary>
    internal BoardFrame e() { return frame; }

    /// <summary>Whether the region's orientation is already known; the fit does not find it.</summary>
    internal bool g() { return false; }

    internal int j() { return right < left ? 0 : right - left + 1; }
    internal int h() { return bottom < top ? 0 : bottom - top + 1; }
}

/// <summary>
/// Samples a located Data Matrix symbol into its module grid and decodes it with ZXing.Net's
/// Data Matrix decoder. The grid size comes from the timing patterns: for each corner taken as the
/// corner of the solid finder L, the modules along the two opposite sides are counted and the
/// first orientation that decodes wins (ab is that corner, ad the text).
/// </summary>
internal class WorkBuffer
{
    internal string ad = "";
    internal int ab;
    internal int[] o;
    private readonly BoardFrame frame;
    private readonly RenderContext context;
    private readonly int threshold;

    internal WorkBuffer(BoardFrame frame, RenderContext context, int threshold)
    {
        this.frame = frame;
        this.context = context;
        this.threshold = threshold;
    }

    private PointF Corner(int index)
    {
        return new PointF(frame.ahp[index % 4], frame.aho[index % 4]);
    }

    private bool IsDark(PointF point)
    {
        return context.a6((int)Math.Round(point.X), (int)Math.Round(point.Y)) < threshold;
    }

    /// <summary>Number of dark/light changes along a side, sampled just inside the symbol.</summary>
    private int Transitions(PointF from, PointF to, PointF inward)
    {
        double length = Math.Sqrt((to.X - from.X) * (to.X - from.X) + (to.Y - from.Y) * (to.Y - from.Y));
        int steps = Math.Max(2, (int)(length * 2));
        int changes = 0;
        bool last = true;
        for (int i = 0; i <= steps; i++)
        {
            float t = (float)i / steps;
            PointF p = new PointF(from.X + (to.X - from.X) * t + inward.X, from.Y + (to.Y - from.Y) * t + inward.Y);
            bool dark = IsDark(p);
            if (i > 0 && dark != last)
                changes++;
            last = dark;
        }
        return changes;
    }

    private static PointF Lerp(PointF a, PointF b, float t)
    {
        return new PointF(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t);
    }

    /// <summary>Decodes the symbol; false when no orientation gives a valid Data Matrix.</summary>
    internal bool c()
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
                PointF centre = Lerp(origin, opposite, 0.5f);
                PointF inwardA = new PointF((centre.X - opposite.X) * 0.02f, (centre.Y - opposite.Y) * 0.02f);
                int columns = Transitions(p3, opposite, inwardA) + 1;
                int rows = Transitions(p1, opposite, inwardA) + 1;
                if (columns < 8 || rows < 8 || columns > 144 || rows > 144)
                    continue;
                BitMatrix bits = new BitMatrix(columns, rows);
                for (int y = 0; y < rows; y++)
                {
                    for (int x = 0; x < columns; x++)
                    {
                        float u = (x + 0.5f) / columns;
                        float v = (y + 0.5f) / rows;
                        // Bilinear map: row 0 runs along the timing side (p3 to opposite), the
                        // last row along the solid side (origin to p1).
                        PointF topPoint = Lerp(p3, opposite, u);
                        PointF bottomPoint = Lerp(origin, p1, u);
                        if (IsDark(Lerp(topPoint, bottomPoint, v)))
                            bits[x, y] = true;
                    }
                }
                try
                {
                    DecoderResult result = new ZXing.Datamatrix.Internal.Decoder().decode(bits);
                    if (result != null && result.Text != null)
                    {
                        ad = result.Text;
                        ab = corner;
                        return true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        return false;
    }

    /// <summary>Releases the sampled grid.</summary>
    internal void b()
    {
        ad = "";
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
    internal static bool a(int[] codewords, int level)
    {
        int[] copy = (int[])codewords.Clone();
        int corrected;
        return new ZXing.PDF417.Internal.EC.ErrorCorrection().decode(copy, 2 << level, new int[0], out corrected) && corrected == 0;
    }

    /// <summary>Corrects the codewords in place; returns the number of corrections or -1 when there
    /// are more errors than maxErrors or the codewords cannot be corrected.</summary>
    internal int b(int[] codewords, int length, int maxErrors)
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
