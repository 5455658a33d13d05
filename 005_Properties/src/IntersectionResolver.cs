/*
 * Refines each DecodeContext in the render context's path list, whose two point pairs form a
 * four-sided outline, and recomputes its bounding rectangle. If the outline's side from left[1] to
 * right[0] crosses the side from right[1] to left[0], the right pair is written back into the
 * second box's Coordinate. Both boxes are then stretched along their own line through the image.
 * Finally the item receives the union of the two boxes' rectangles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class IntersectionResolver : FrameStrategy {
    internal override void Resolve(RenderContext context) {
        PathList paths = context.b();
        foreach (DecodeContext item in paths) {
            BoundingBox firstBox = item.m();
            BoundingBox secondBox = item.g();
            System.Drawing.Point[] leftPoints = item.q();
            System.Drawing.Point[] rightPoints = item.b();
            if ((leftPoints.Length >= 2) && (rightPoints.Length >= 2)) {
                Point crossing = new Point();
                // These are two opposite sides of the outline drawn in the order left0, left1,
                // right0, right1, so they cross only when that outline folds over itself.
                bool crosses = TryIntersect(leftPoints[1], rightPoints[0], rightPoints[1], leftPoints[0], ref crossing);
                if (crosses) {
                    Coordinate endX = secondBox.m();
                    endX.d(rightPoints[1].X);
                    Coordinate endY = secondBox.m();
                    endY.c(rightPoints[1].Y);
                    Coordinate startX = secondBox.m();
                    startX.b(rightPoints[0].X);
                    Coordinate startY = secondBox.m();
                    startY.a(rightPoints[0].Y);
                    secondBox.q();
                }
            }
            this.ExtendBox(firstBox, context);
            this.ExtendBox(secondBox, context);
            firstBox.m().a(secondBox.m());
            secondBox.m().a(firstBox.m());
            Rectangle firstBounds = firstBox.k();
            Rectangle secondBounds = secondBox.k();
            item.a(Rectangle.Union(firstBounds, secondBounds));
        }
    }
    /// <summary>
    /// Parametric segment intersection: ratio is the position along start to end, and otherRatio
    /// the position along otherStart to otherEnd; both must lie in 0..1. Parallel or collinear
    /// segments give a zero denominator and return false. Example: (0,0)-(2,2) against (0,2)-(2,0)
    /// gives numerator -4, denominator -8, ratio 0.5 and result (1,1).
    /// </summary>
    private static bool TryIntersect(Point start, Point end, Point otherStart, Point otherEnd, ref Point result) {
        float numerator = ((start.Y - otherStart.Y) * (otherEnd.X - otherStart.X)) - ((start.X - otherStart.X) * (otherEnd.Y - otherStart.Y));
        float denominator = ((end.X - start.X) * (otherEnd.Y - otherStart.Y)) - ((end.Y - start.Y) * (otherEnd.X - otherStart.X));
        if (denominator == 0.0) {
            return false;
        }
        float ratio = numerator / denominator;
        numerator = ((start.Y - otherStart.Y) * (end.X - start.X)) - ((start.X - otherStart.X) * (end.Y - start.Y));
        float otherRatio = numerator / denominator;
        if ((((ratio < 0.0) || (ratio > 1.0)) || (otherRatio < 0.0)) || (otherRatio > 1.0)) {
            return false;
        }
        result.X = start.X + ((int)(0.5f + (ratio * (end.X - start.X))));
        result.Y = start.Y + ((int)(0.5f + (ratio * (end.Y - start.Y))));
        return true;
    }
    /// <summary>
    /// Traces outward past each end of the box's line. An end is moved only when the traced point
    /// lies farther from the opposite end than the current end does. Returns whether either end
    /// moved.
    /// </summary>
    private bool ExtendBox(BoundingBox box, RenderContext context) {
        bool changed = false;
        Point[] ends = new Point[2];
        Coordinate coordinate = box.m();
        Point2 point = coordinate.f();
        ends[0] = new Point((int)point.a(), (int)point.b());
        point = coordinate.b();
        ends[1] = new Point((int)point.a(), (int)point.b());
        Point forward = Trace(ends, box.a(), context.a().m(), context.a().n(), context);
        if (!forward.Equals(ends[1]) && (SquaredDistance(ends[0], forward) > SquaredDistance(ends[0], ends[1]))) {
            Coordinate startX = box.m();
            startX.b(forward.X);
            Coordinate startY = box.m();
            startY.a(forward.Y);
            changed = true;
        }
        Point swap = ends[0];
        ends[0] = ends[1];
        ends[1] = swap;
        Point backward = Trace(ends, box.a(), context.a().m(), context.a().n(), context);
        if (!backward.Equals(ends[1]) && (SquaredDistance(ends[0], backward) > SquaredDistance(ends[0], ends[1]))) {
            Coordinate endX = box.m();
            endX.d(backward.X);
            box.m().c(backward.Y);
            changed = true;
        }
        return changed;
    }
    private static double SquaredDistance(Point from, Point to) {
        int dy = to.Y - from.Y;
        int dx = to.X - from.X;
        return (dx * dx) + (dy * dy);
    }
    /// <summary>
    /// Steps one pixel at a time beyond ends[1] on the line through ends[0] and ends[1], along X
    /// unless both ends share an X, in which case along Y. It stops at the image edge (0..maxX,
    /// 0..maxY) or at the first pixel whose value exceeds threshold. It returns the last accepted
    /// point, or ends[1] when the first step already fails. Example: ends (0,0) and (2,0) probe
    /// (3,0), then (4,0).
    /// </summary>
    private static Point Trace(Point[] ends, int threshold, int maxX, int maxY, RenderContext context) {
        int lastX = ends[1].X;
        int lastY = ends[1].Y;
        float x0 = ends[0].X;
        float y0 = ends[0].Y;
        float x1 = ends[1].X;
        float y1 = ends[1].Y;
        bool alongX = true;
        if (ends[0].X == ends[1].X) {
            alongX = false;
        }
        int step = 1;
        // Picks the step sign that moves away from ends[0]; the Y test is reversed because Y is
        // negated below.
        if ((alongX && (x1 < x0)) || ((!alongX && (y1 > y0)))) {
            step = -1;
        }
        y0 = -y0;
        y1 = -y1;
        int offset = step;
        while (true) {
            int x;
            int y;
            if (alongX) {
                x = (int)(x1 + offset);
                y = (int)((((((x1 - x0) + offset) * (y1 - y0)) / (x1 - x0)) + y0));
            }
            else {
                y = (int)(y1 + offset);
                x = (int)(((((y1 - y0) + offset) * (x1 - x0)) / (y1 - y0)) + x0);
            }
            y = -y;
            if (((((x < 0) || (y < 0)) || (x > maxX)) || (y > maxY))) {
                break;
            }
            int value = context.a().j().a(x, y);
            if (value > threshold) {
                break;
            }
            lastX = x;
            lastY = y;
            offset += step;
        }
        return new Point(lastX, lastY);
    }
}
