using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// A point with double coordinates.
/// </summary>
internal class Point2D
{
    private double x;
    private double y;

    internal Point2D(double x, double y)
    {
        this.x = x;
        this.y = y;
    }

    internal double X() { return x; }
    internal double Y() { return y; }
    internal double GetX() { return x; }
    internal double GetY() { return y; }
    internal void SetX(double value) { x = value; }
    internal void SetY(double value) { y = value; }

    /// <summary>Distance to another point.</summary>
    internal double DistanceTo(Point2D other)
    {
        double dx = other.x - x;
        double dy = other.y - y;
        return Math.Sqrt(dx * dx + dy * dy);
    }
}

/// <summary>
/// A straight edge from a start to an end point, optionally linked to the edge on the other side of
/// a symbol. SetTop/SetLeft move the start (Y, X) and SetBottom/SetRight the end (Y, X).
/// </summary>
internal class Edge
{
    private readonly Point2D start;
    private readonly Point2D end;
    private Edge partner;

    internal Edge(double x1, double y1, double x2, double y2)
    {
        start = new Point2D(x1, y1);
        end = new Point2D(x2, y2);
    }

    internal Point2D GetStart() { return start; }
    internal Point2D GetEnd() { return end; }
    internal Point2D Start() { return start; }
    internal Point2D End() { return end; }
    internal Edge Partner() { return partner; }

    internal void Link(Edge other) { partner = other; }

    internal void SetTop(double y) { start.SetY(y); }
    internal void SetLeft(double x) { start.SetX(x); }
    internal void SetBottom(double y) { end.SetY(y); }
    internal void SetRight(double x) { end.SetX(x); }

    /// <summary>Distance of a point from the line through the edge.</summary>
    internal double DistanceTo(Point2D point)
    {
        Point2D foot = Project(point);
        return foot.DistanceTo(point);
    }

    /// <summary>The point of the line through the edge nearest to the given point.</summary>
    internal Point2D Project(Point2D point)
    {
        double dx = end.X() - start.X();
        double dy = end.Y() - start.Y();
        double length = dx * dx + dy * dy;
        if (length == 0)
            return new Point2D(start.X(), start.Y());
        double t = ((point.X() - start.X()) * dx + (point.Y() - start.Y()) * dy) / length;
        return new Point2D(start.X() + t * dx, start.Y() + t * dy);
    }

}

/// <summary>
/// A quadrilateral given by its corner coordinates (CornersX = x, CornersY = y).
/// </summary>
internal class BoardFrame
{
    internal int[] CornersX;
    internal int[] CornersY;

    internal BoardFrame(int[] x, int[] y, int count)
    {
        CornersX = new int[count];
        CornersY = new int[count];
        Array.Copy(x, CornersX, count);
        Array.Copy(y, CornersY, count);
    }

    /// <summary>Bounding rectangle of the corners.</summary>
    internal Rectangle GetBounds()
    {
        int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
        for (int i = 0; i < CornersX.Length; i++)
        {
            left = Math.Min(left, CornersX[i]);
            right = Math.Max(right, CornersX[i]);
            top = Math.Min(top, CornersY[i]);
            bottom = Math.Max(bottom, CornersY[i]);
        }
        return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
    }

    /// <summary>Whether the point lies inside the quadrilateral (even-odd rule).</summary>
    internal bool Contains(int x, int y)
    {
        bool inside = false;
        for (int i = 0, j = CornersX.Length - 1; i < CornersX.Length; j = i++)
        {
            if ((CornersY[i] > y) != (CornersY[j] > y) && x < (double)(CornersX[j] - CornersX[i]) * (y - CornersY[i]) / (CornersY[j] - CornersY[i]) + CornersX[i])
                inside = !inside;
        }
        return inside;
    }
}

/// <summary>Colour of a symbol's modules.</summary>
internal class Shade
{
    internal Shade(int red, int green, int blue)
    {
        Color = Color.FromArgb(red, green, blue);
    }

    internal Color Color { get; private set; }
}

/// <summary>
/// Scan options and the brightness histogram of the scan lines. After the first pass Settle() settles
/// the histogram into a threshold between its two peaks (Otsu), which GetThreshold(threshold) hands out.
/// </summary>
internal class ScanOptions
{
    internal int[] Histogram = new int[256];
    private bool settled;
    private int computed = -1;

    /// <summary>Whether the histogram has been settled.</summary>
    internal bool IsSettled() { return settled; }

    /// <summary>Settles the histogram into the threshold that best splits dark from bright.</summary>
    internal void Settle()
    {
        settled = true;
        long total = 0, sum = 0;
        for (int i = 0; i < 256; i++)
        {
            total += Histogram[i];
            sum += (long)i * Histogram[i];
        }
        if (total == 0)
            return;
        long backCount = 0, backSum = 0;
        double best = -1;
        for (int t = 0; t < 256; t++)
        {
            backCount += Histogram[t];
            if (backCount == 0)
                continue;
            long foreCount = total - backCount;
            if (foreCount == 0)
                break;
            backSum += (long)t * Histogram[t];
            double meanBack = (double)backSum / backCount;
            double meanFore = (double)(sum - backSum) / foreCount;
            double between = (double)backCount * foreCount * (meanBack - meanFore) * (meanBack - meanFore);
            if (between > best)
            {
                best = between;
                computed = t + 1;
            }
        }
    }

    /// <summary>Whether the histogram gave a threshold.</summary>
    internal bool HasThreshold() { return computed > 0; }

    /// <summary>The settled threshold, or the given one while there is none.</summary>
    internal int GetThreshold(int threshold) { return computed > 0 ? computed : threshold; }

    internal bool CanRefine() { return false; }
    internal bool IsQuickScan() { return false; }
    internal int Refine(int step) { return step; }
}

/// <summary>
/// Receives every scan line the tracer reads: OnRow for rows (by y), OnColumn for columns (by x).
/// </summary>
internal abstract class ResultHandler
{
    internal abstract void OnRow(int y, int[] line);
    internal abstract void OnColumn(int x, int[] line);
}

/// <summary>
/// A guard pattern seen on consecutive scan lines: the runs where a decoder found its start
/// (primary) or stop pattern, the straight line fitted through their leading (start) or trailing
/// (stop) edges, and the segments on the other side of the symbol it is linked with. For scans
/// along rows (angles 90 and 270) the line is x = slope * y + intercept, for scans along columns
/// (180 and 360) it is y = slope * x + intercept.
/// </summary>
internal class Segment
{
    /// <summary>Linking modes (the pass's Orientation2) that first drop all existing links.</summary>
    internal const int ModeReset = (int)Orientation2.Rotated;
    internal const int ModeRelink = (int)Orientation2.Alternate;

    private int angle;
    private readonly int kind;
    private int code;
    private int threshold;
    private readonly bool primary;
    private readonly double weight;
    private readonly int count;
    private readonly List<Rectangle> runs = new List<Rectangle>();
    private Rectangle bounds;
    private int length;
    private int adjust;
    private double slope;
    private double intercept;
    private Edge edge;
    private SegmentList links;
    private RasterLine line;
    private Segment partner;
    internal bool Ignored;

    internal Segment(int angle, int kind, Rectangle run, bool primary, double weight, int count, int group)
    {
        this.angle = angle;
        this.kind = kind;
        code = kind;
        this.primary = primary;
        this.weight = weight;
        this.count = count;
        threshold = group;
        Extend(run);
    }

    internal Segment(Segment source)
        : this(source.count, source)
    {
    }

    internal Segment(int count, Segment source)
    {
        angle = source.angle;
        kind = source.kind;
        code = source.code;
        primary = source.primary;
        weight = source.weight;
        this.count = count;
        threshold = source.threshold;
        runs.AddRange(source.runs);
        bounds = source.bounds;
        length = source.length;
        adjust = source.adjust;
        slope = source.slope;
        intercept = source.intercept;
        line = source.line;
        if (source.edge != null)
            edge = new Edge(source.edge.GetStart().X(), source.edge.GetStart().Y(), source.edge.GetEnd().X(), source.edge.GetEnd().Y());
    }

    /// <summary>The segment along another edge of the same symbol, found at the given threshold.</summary>
    internal Segment(Segment source, Edge edge, int threshold)
        : this(source.count, source)
    {
        this.threshold = threshold;
        SetEdge(edge);
    }

    /// <summary>A side of a located symbol frame; size is its module size in pixels.</summary>
    internal Segment(Edge edge, int size)
    {
        angle = -1;
        length = size;
        SetEdge(edge);
    }

    private void SetEdge(Edge value)
    {
        edge = value;
        double dx = value.GetEnd().X() - value.GetStart().X();
        double dy = value.GetEnd().Y() - value.GetStart().Y();
        bool rows = angle == 90 || angle == 270 || (angle == -1 && Math.Abs(dy) > Math.Abs(dx));
        if (rows)
        {
            slope = dy == 0 ? 0 : dx / dy;
            intercept = value.GetStart().X() - slope * value.GetStart().Y();
        }
        else
        {
            slope = dx == 0 ? 0 : dy / dx;
            intercept = value.GetStart().Y() - slope * value.GetStart().X();
        }
        bounds = Rectangle.FromLTRB((int)Math.Min(value.GetStart().X(), value.GetEnd().X()), (int)Math.Min(value.GetStart().Y(), value.GetEnd().Y()),
            (int)Math.Max(value.GetStart().X(), value.GetEnd().X()) + 1, (int)Math.Max(value.GetStart().Y(), value.GetEnd().Y()) + 1);
    }

    private bool AlongRows { get { return angle == 90 || angle == 270; } }

    internal int Angle() { return angle; }
    internal int GetAngle() { return angle; }
    internal void SetAngle(int value) { angle = value; }

    internal int Kind() { return kind; }
    internal int FinderIndex() { return kind; }
    internal int Code { get { return code; } set { code = value; } }

    internal int Group() { return threshold; }
    internal int Threshold() { return threshold; }
    internal int GetThreshold() { return threshold; }

    /// <summary>Mean width of the guard pattern in pixels.</summary>
    internal int Length() { return length; }
    internal int Width() { return length; }

    internal double Slope() { return slope; }
    internal double Intercept() { return intercept; }

    internal Rectangle GetBounds() { return bounds; }

    internal Edge GetEdge()
    {
        if (edge == null)
            Complete();
        return edge;
    }

    internal Point2D GetStart() { return GetEdge().GetStart(); }
    internal Point2D GetEnd() { return GetEdge().GetEnd(); }

    internal RasterLine GetLine() { return line; }
    internal void SetLine(RasterLine value) { line = value; }

    /// <summary>Moves the fitted edge along the scan direction by the given number of pixels.</summary>
    internal void SetShift(int shift) { adjust = shift; }

    internal Segment GetPartner() { return partner; }
    internal void SetPartner(Segment value) { partner = value; }
    internal bool IsSameAs(Segment other) { return ReferenceEquals(this, other); }

    /// <summary>Whether the two segments lie on the same edge: same direction and touching bounds.</summary>
    internal bool IsOnSameEdge(Segment other)
    {
        Rectangle grown = Rectangle.Inflate(bounds, 2, 2);
        return other.angle == angle && grown.IntersectsWith(other.bounds);
    }

    /// <summary>Whether a run found on a later scan line continues this segment.</summary>
    internal bool Overlaps(Rectangle run, bool relaxed)
    {
        Rectangle last = runs[runs.Count - 1];
        int gap = relaxed ? 4 * Math.Max(length, 8) : 2 * Math.Max(length, 8);
        if (AlongRows)
            return run.Right > last.Left && run.Left < last.Right && Math.Abs(run.Y - last.Y) <= gap;
        return run.Bottom > last.Top && run.Top < last.Bottom && Math.Abs(run.X - last.X) <= gap;
    }

    internal void Extend(Rectangle run)
    {
        runs.Add(run);
        bounds = runs.Count == 1 ? run : Rectangle.Union(bounds, run);
        int total = 0;
        foreach (Rectangle r in runs)
            total += AlongRows ? r.Width : r.Height;
        length = total / runs.Count;
        edge = null;
    }

    /// <summary>The segment's position along the scan direction on one run: the leading edge of a
    /// start pattern, the trailing edge of a stop pattern.</summary>
    private double Reference(Rectangle run)
    {
        bool forward = angle == 90 || angle == 180;
        bool leading = primary;
        int near = AlongRows ? run.Left : run.Top;
        int far = (AlongRows ? run.Right : run.Bottom) - 1;
        double position = leading == forward ? near : far;
        return position + (forward == leading ? adjust : -adjust);
    }

    /// <summary>Fits the straight edge through the runs by least squares.</summary>
    internal void Complete()
    {
        if (runs.Count == 0)
        {
            if (edge == null)
                edge = new Edge(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
            return;
        }
        double n = runs.Count, sumT = 0, sumV = 0, sumTT = 0, sumTV = 0;
        int low = int.MaxValue, high = int.MinValue;
        foreach (Rectangle run in runs)
        {
            int t = AlongRows ? run.Y : run.X;
            double v = Reference(run);
            sumT += t;
            sumV += v;
            sumTT += (double)t * t;
            sumTV += t * v;
            low = Math.Min(low, t);
            high = Math.Max(high, t);
        }
        double denominator = n * sumTT - sumT * sumT;
        slope = denominator == 0 ? 0 : (n * sumTV - sumT * sumV) / denominator;
        intercept = (sumV - slope * sumT) / n;
        if (AlongRows)
            edge = new Edge(slope * low + intercept, low, slope * high + intercept, high);
        else
            edge = new Edge(low, slope * low + intercept, high, slope * high + intercept);
    }


    /// <summary>Fits the edge again before a placement is built from it.</summary>
    internal void Refit(ScanSource context, int[] widths) { Complete(); }

    /// <summary>Moves the segment by (dx, dy).</summary>
    internal void Offset(int dx, int dy)
    {
        GetEdge();
        edge = new Edge(edge.GetStart().X() + dx, edge.GetStart().Y() + dy, edge.GetEnd().X() + dx, edge.GetEnd().Y() + dy);
        intercept += AlongRows ? dx - slope * dy : dy - slope * dx;
        bounds.Offset(dx, dy);
    }


    /// <summary>Forgets the links and the ignore mark of an earlier frame.</summary>
    internal void Reset()
    {
        links = null;
        Ignored = false;
    }

    internal bool Matches(long flags) { return !Ignored && (runs.Count > 0 || edge != null); }

    internal bool IsValid(int minimum) { return runs.Count >= minimum; }

    internal SegmentList Links() { return links; }
    internal SegmentList GetLinks() { return links ?? new SegmentList(); }
    internal void ResetLinks() { links = null; }

    internal void AddLink(Segment other)
    {
        if (links == null)
            links = new SegmentList();
        if (!links.Contains(other))
            links.Add(other);
    }

    /// <summary>
    /// Whether this start pattern and the stop pattern can enclose one symbol: same scan
    /// direction, overlapping across the scan lines, the stop after the start, and (for decoders
    /// that give the symbol-to-guard width ratio as weight) a distance near that ratio times the
    /// guard width. Later passes (ModeReset, ModeRelink) accept a wider range.
    /// </summary>
    internal bool CanLink(Segment other, long flags, int mode)
    {
        if (other.angle != angle)
            return false;
        if (ReferenceEquals(other, this))
            return false;
        Complete();
        other.Complete();
        int low = AlongRows ? Math.Max(bounds.Top, other.bounds.Top) : Math.Max(bounds.Left, other.bounds.Left);
        int high = AlongRows ? Math.Min(bounds.Bottom, other.bounds.Bottom) : Math.Min(bounds.Right, other.bounds.Right);
        if (high <= low)
            return false;
        double middle = (low + high) / 2.0;
        double distance = (other.slope * middle + other.intercept) - (slope * middle + intercept);
        if (angle == 270 || angle == 360)
            distance = -distance;
        if (distance <= 0)
            return false;
        double expectedStart = weight * length;
        double expectedStop = other.weight * other.length;
        if (expectedStart <= 0 && expectedStop <= 0)
            return true;
        double lowest = Math.Min(expectedStart > 0 ? expectedStart : expectedStop, expectedStop > 0 ? expectedStop : expectedStart);
        double highest = Math.Max(expectedStart, expectedStop);
        bool relaxed = mode == ModeReset || mode == ModeRelink;
        return distance >= lowest * (relaxed ? 0.4 : 0.6) && distance <= highest * (relaxed ? 2.0 : 1.5);
    }
}

/// <summary>An integer point; DistanceTo(other) is the distance to another.</summary>
internal class Point2
{
    internal int X;
    internal int Y;

    internal Point2(int x, int y)
    {
        X = x;
        Y = y;
    }

    internal double DistanceTo(Point2 other)
    {
        double dx = other.X - X;
        double dy = other.Y - Y;
        return Math.Sqrt(dx * dx + dy * dy);
    }
}

/// <summary>
/// Bounding box of the dark pixels of one bar: AddX takes in an x, AddY a y; the getters
/// give Top(), Left(), Bottom(), Right().
/// </summary>
internal class Cell
{
    private int left;
    private int top;
    private int right;
    private int bottom;

    internal Cell(int x1, int y1, int x2, int y2)
    {
        left = Math.Min(x1, x2);
        right = Math.Max(x1, x2);
        top = Math.Min(y1, y2);
        bottom = Math.Max(y1, y2);
    }

    internal void AddX(int x) { left = Math.Min(left, x); right = Math.Max(right, x); }
    internal void AddY(int y) { top = Math.Min(top, y); bottom = Math.Max(bottom, y); }
    internal int Top() { return top; }
    internal int Left() { return left; }
    internal int Bottom() { return bottom; }
    internal int Right() { return right; }
}

/// <summary>
/// Majority vote over integer readings: Add(value) records one, Result() gives
/// the most frequent (the first of a tie) and throws when nothing was recorded.
/// </summary>
internal class Accumulator
{
    private readonly Dictionary<int, int> votes = new Dictionary<int, int>();
    private readonly List<int> order = new List<int>();

    internal void Add(int value)
    {
        int count;
        if (!votes.TryGetValue(value, out count))
            order.Add(value);
        votes[value] = count + 1;
    }


    internal int Result()
    {
        if (order.Count == 0)
            throw new InvalidOperationException("No value was recorded.");
        int best = order[0];
        foreach (int value in order)
            if (votes[value] > votes[best])
                best = value;
        return best;
    }

}

/// <summary>Keeps the pixel reader's bitmap locked while a scan reads it.</summary>
internal sealed class ScanSession : IDisposable
{
    private PixelReader reader;

    internal ScanSession(PixelReader reader)
    {
        this.reader = reader;
        reader.Lock();
    }

    public void Dispose()
    {
        if (reader != null)
        {
            reader.Unlock();
            reader = null;
        }
    }
}

/// <summary>Big integer of the mixed-radix codeword arithmetic, built from a decimal string.</summary>
internal struct BigNumber
{
    private readonly System.Numerics.BigInteger value;

    private BigNumber(System.Numerics.BigInteger value)
    {
        this.value = value;
    }

    public static implicit operator BigNumber(string text) { return new BigNumber(System.Numerics.BigInteger.Parse(text)); }
    public static BigNumber operator +(BigNumber left, int right) { return new BigNumber(left.value + right); }
    public static BigNumber operator *(BigNumber left, int right) { return new BigNumber(left.value * right); }
    public static BigNumber operator -(BigNumber left, int right) { return new BigNumber(left.value - right); }
    public static BigNumber operator /(BigNumber left, int right) { return new BigNumber(left.value / right); }
    public static int operator %(BigNumber left, int right) { return (int)(left.value % right); }
    public static bool operator >(BigNumber left, long right) { return left.value > right; }
    public static bool operator <(BigNumber left, long right) { return left.value < right; }

    internal string ToString(uint radix)
    {
        if (radix != 10)
            throw new NotSupportedException();
        return value.ToString();
    }

    public override string ToString() { return value.ToString(); }
}
