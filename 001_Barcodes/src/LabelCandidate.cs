/*
 * Holds a point marked either by a detected marker or by where two segments cross, keyed by an
 * overlap center that the other methods measure against. CanPlaceAmong checks whether other points
 * sit on both sides of the span to a neighbour. The two comparison methods decide whether two
 * neighbours form a right-angled corner with this point and, if so, which way they turn. The
 * resolved flag starts false and only MarkResolved sets it.
 */
using System;
using System.Collections;
using System.Drawing;
internal class LabelCandidate
{
    private Candidate marker;

    private bool resolved;

    private Segment firstLabel;

    private Point2D markerPosition;

    private Point2D overlapCenter;

    private Segment secondLabel;

    /// <summary>
    /// The overlap center starts at the marker's position and both segment fields stay null, so
    /// CompareByLabelSize cannot be used on an instance built this way.
    /// </summary>
    internal LabelCandidate(Candidate candidate)
    {
        markerPosition = candidate.b();
        overlapCenter = markerPosition;
        marker = candidate;
    }

    internal LabelCandidate(Segment first, Segment second)
    {
        Rectangle rectangle = first.GetBounds();
        Rectangle rectangle2 = second.GetBounds();
        // Rectangle.Intersect returns an empty rectangle when the bounds do not meet, which puts
        // the center at the origin. Example: bounds (0,0,10,4) and (4,0,4,10) intersect in
        // (4,0,4,4), which gives a center of (6,2).
        Rectangle rectangle3 = Rectangle.Intersect(rectangle, rectangle2);
        overlapCenter = new Point2D((double)rectangle3.X + (double)rectangle3.Width / 2.0, (double)rectangle3.Y + (double)rectangle3.Height / 2.0);
        resolved = false;
        firstLabel = first;
        secondLabel = second;
    }

    internal Candidate GetMarker()
    {
        return marker;
    }

    internal Segment GetFirstLabel()
    {
        return firstLabel;
    }

    internal bool IsResolved()
    {
        return resolved;
    }

    /// <summary>
    /// Returns false only when some third candidate lies in the frame on each side of the line from
    /// this center to the other's. With three or fewer candidates it returns true. Equals is
    /// reference identity here, so this and other are skipped.
    /// </summary>
    internal bool CanPlaceAmong(LabelCandidate other, ArrayList candidates)
    {
        BoardFrame leftFrame = default(BoardFrame);
        BoardFrame rightFrame = default(BoardFrame);
        bool blockedRight = default(bool);
        bool blockedLeft = default(bool);
        int index = default(int);
        LabelCandidate current = default(LabelCandidate);
        if (candidates.Count > 3)
        {
            double x = overlapCenter.X();
            double y = overlapCenter.Y();
            double x2 = other.overlapCenter.X();
            double y2 = other.overlapCenter.Y();
            // dx and dy are two thirds of the span, and (-dy, dx) and (dy, -dx) are perpendicular
            // offsets of that length. Example: this at (0,0) and other at (30,0) give dx -20 and
            // dy 0, so the left frame covers y 0 to -20 and the right frame y 0 to 20, both over x
            // 0 to 30.
            double dx = (x - x2) * 2.0 / 3.0;
            double dy = (y - y2) * 2.0 / 3.0;
            int[] xs = new int[4]
            {
                (int)x,
                (int)x2,
                (int)(x2 - dy),
                (int)(x - dy)
            };
            int[] ys = new int[4]
            {
                (int)y,
                (int)y2,
                (int)(y2 + dx),
                (int)(y + dx)
            };
            leftFrame = new BoardFrame(xs, ys, 4);
            xs = new int[4]
            {
                (int)x,
                (int)x2,
                (int)(x2 + dy),
                (int)(x + dy)
            };
            ys = new int[4]
            {
                (int)y,
                (int)y2,
                (int)(y2 - dx),
                (int)(y - dx)
            };
            rightFrame = new BoardFrame(xs, ys, 4);
            blockedRight = false;
            blockedLeft = false;
            for (index = 0; index < candidates.Count; index++)
            {
                current = (LabelCandidate)candidates[index];
                if (!current.Equals(this) && !current.Equals(other) && leftFrame.Contains((int)current.overlapCenter.X(), (int)current.overlapCenter.Y()))
                {
                    blockedLeft = true;
                }
                if (!current.Equals(this) && !current.Equals(other) && rightFrame.Contains((int)current.overlapCenter.X(), (int)current.overlapCenter.Y()))
                {
                    blockedRight = true;
                }
                // Stops early once both sides are occupied.
                if (blockedLeft && blockedRight)
                {
                    return false;
                }
            }
        }
        return true;
    }

    internal int GetMarkerWidth()
    {
        return marker.Height();
    }

    /// <summary>
    /// Needs the marker to be set. Example: a 20 by 20 marker gives a tolerance of 10 and a limit
    /// of 20. With this at (0,0), first at (100,0) and second at (0,100), both distances are 100,
    /// the first-to-second distance of 141.4 is close to 140, and dx1 times dy2 is positive, so the
    /// result is 1. With second at (0,-100) the result is -1.
    /// </summary>
    internal int CompareByMarkerSize(LabelCandidate first, LabelCandidate second)
    {
        int tolerance = (marker.Height() + marker.Width()) / 4;
        double distanceFirst = overlapCenter.DistanceTo(first.overlapCenter);
        double distanceSecond = overlapCenter.DistanceTo(second.overlapCenter);
        // Zero means the two neighbours are not at matching distances. The 1.4 factor below
        // approximates a square's diagonal, so that test checks for a right angle at this point.
        if (!(Math.Abs(distanceFirst - distanceSecond) < 2.0 * (double)tolerance))
        {
            return 0;
        }
        if (Math.Abs(second.overlapCenter.DistanceTo(first.overlapCenter) - 1.4 * distanceFirst) < 2.0 * (double)tolerance)
        {
            double dx1 = first.overlapCenter.X() - overlapCenter.X();
            double dy1 = first.overlapCenter.Y() - overlapCenter.Y();
            double dx2 = second.overlapCenter.X() - overlapCenter.X();
            double dy2 = second.overlapCenter.Y() - overlapCenter.Y();
            // The axis with the larger offset to the first neighbour decides which product gives
            // the sign of the turn.
            if (Math.Abs(dx1) > Math.Abs(dy1))
            {
                if (dx1 * dy2 > 0.0)
                {
                    return 1;
                }
                return -1;
            }
            if (dy1 * dx2 > 0.0)
            {
                return -1;
            }
            return 1;
        }
        return 0;
    }

    internal Point2D GetOverlapCenter()
    {
        return overlapCenter;
    }

    internal Segment GetSecondLabel()
    {
        return secondLabel;
    }

    internal void MarkResolved()
    {
        resolved = true;
    }

    internal int GetMarkerHeight()
    {
        return marker.Width();
    }

    /// <summary>
    /// Runs the same corner test as CompareByMarkerSize, but takes the tolerance from the two
    /// segment lengths, so it needs an instance built from two segments.
    /// </summary>
    internal int CompareByLabelSize(LabelCandidate first, LabelCandidate second)
    {
        int tolerance = (firstLabel.Length() + secondLabel.Length()) / 4;
        double distanceFirst = overlapCenter.DistanceTo(first.overlapCenter);
        double distanceSecond = overlapCenter.DistanceTo(second.overlapCenter);
        if (!(Math.Abs(distanceFirst - distanceSecond) < 2.0 * (double)tolerance))
        {
            return 0;
        }
        if (Math.Abs(second.overlapCenter.DistanceTo(first.overlapCenter) - 1.4 * distanceFirst) < 2.0 * (double)tolerance)
        {
            double dx1 = first.overlapCenter.X() - overlapCenter.X();
            double dy1 = first.overlapCenter.Y() - overlapCenter.Y();
            double dx2 = second.overlapCenter.X() - overlapCenter.X();
            double dy2 = second.overlapCenter.Y() - overlapCenter.Y();
            if (Math.Abs(dx1) > Math.Abs(dy1))
            {
                if (dx1 * dy2 > 0.0)
                {
                    return 1;
                }
                return -1;
            }
            if (dy1 * dx2 > 0.0)
            {
                return -1;
            }
            return 1;
        }
        return 0;
    }
}
