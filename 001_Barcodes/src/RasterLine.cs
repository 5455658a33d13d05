/*
 * Models a line y = slope * x + intercept over a raster of width size, where a raster position p
 * maps to x = (p - offset) / scale. Its methods compare two such lines by evaluating both at the
 * raster midpoint, relating their distance to spacing. IsSimilar tests near-duplicates, TryMerge
 * counts how many spacings separate two lines and stores that count in both, and DrawTo projects
 * the line's ends into an Edge. The orientation, taken from the segment's angle, decides which
 * axis is rows and which side a following line must lie on.
 */
using System;

internal class RasterLine
{
	private int orientation;

	private int spacing;

	private double offset;

	private double slope;

	private Segment segment;

	private int size;

	private double scale;

	private int group;

	private int index;

	internal double Weight;

	private ScanSource marker;

	private double intercept;

	internal RasterLine(double slope, double intercept, double scale, double offset)
	{
		this.slope = slope;
		this.intercept = intercept;
		this.scale = scale;
		this.offset = offset;
	}

	internal RasterLine(Segment segment, int size, int index, int group, double slope, double intercept, int spacing, double scale, double offset, ScanSource marker)
	{
		this.segment = segment;
		orientation = segment.Angle();
		this.size = size;
		this.index = index;
		this.group = group;
		this.slope = slope;
		this.intercept = intercept;
		this.spacing = spacing;
		this.scale = scale;
		this.offset = offset;
		this.marker = marker;
	}

	/// <summary>
	/// Returns -1 on rejection. With a known index it returns 0 when the distance is within 3/4 to
	/// 4/3 of (index + 1) steps. With index -1 it returns the step count.
	/// </summary>
	private int GetIndexDistance(RasterLine other)
	{
		// Integer division, so an odd size of 7 gives 3.
		double center = size / 2;
		double x = (center - offset) / scale;
		double y = slope * x + intercept;
		double otherX = (center - other.offset) / other.scale;
		double otherY = other.slope * otherX + other.intercept;
		Point2D point = new Point2D(x, y);
		Point2D otherPoint = new Point2D(otherX, otherY);
		double distance = point.DistanceTo(otherPoint);
		// Spacing times cosine of the line's angle is the step along the measured distance.
		double length = Math.Sqrt(slope * slope + 1.0);
		double cosine = 1.0 / length;
		int result = 0;
		double expected = Math.Abs(spacing * cosine);
		if (index != -1)
		{
			expected *= index + 1;
			if (distance < expected * 3.0 / 4.0 || distance > expected * 4.0 / 3.0)
			{
				return -1;
			}
		}
		else
		{
			// Truncates ratio minus 0.5, so a ratio of 2.6 gives 2 and 2.4 gives 1. Only counts 1
			// to 30 are kept.
			result = (int)(distance / (spacing * cosine) - 0.5);
			if (result < 1 || result > 30)
			{
				result = -1;
			}
		}
		// For 90 and 180 the other line must not lie above this one; for 270 and 360 it must not
		// lie below.
		if (orientation == 90 && otherY < y)
		{
			return -1;
		}
		if (orientation == 270 && y < otherY)
		{
			return -1;
		}
		if (orientation == 180 && otherY < y)
		{
			return -1;
		}
		if (orientation == 360 && y < otherY)
		{
			return -1;
		}
		return result;
	}

	internal void DrawTo(Edge edge, int offsetX, int offsetY)
	{
		// Ends sit at raster positions 0.5 and size + 0.5.
		double startX = (0.5 - offset) / scale;
		double startY = slope * startX + intercept;
		double endX = (size + 0.5 - offset) / scale;
		double endY = slope * endX + intercept;
		double rowStart;
		double columnStart;
		double rowEnd;
		double columnEnd;
		if (orientation == 90 || orientation == 270)
		{
			rowStart = startX;
			columnStart = startY;
			rowEnd = endX;
			columnEnd = endY;
		}
		else
		{
			rowStart = startY;
			columnStart = startX;
			rowEnd = endY;
			columnEnd = endX;
		}
		edge.SetTop(rowStart + offsetY);
		edge.SetLeft(columnStart + offsetX);
		edge.SetBottom(rowEnd + offsetY);
		edge.SetRight(columnEnd + offsetX);
	}

	internal bool IsSimilar(RasterLine other)
	{
		if (orientation != other.orientation)
		{
			return false;
		}
		if (size != other.size)
		{
			return false;
		}
		if (index != other.index)
		{
			return false;
		}
		if (group != other.group)
		{
			return false;
		}
		if (GetSourceId() != other.GetSourceId())
		{
			return false;
		}
		// Integer arithmetic: spacing 10 allows other spacings from 7 to 13.
		if (Math.Abs(other.spacing) < Math.Abs(spacing * 3 / 4))
		{
			return false;
		}
		if (Math.Abs(other.spacing) > Math.Abs(spacing * 4 / 3))
		{
			return false;
		}
		double center = size / 2;
		double x = (center - offset) / scale;
		double y = slope * x + intercept;
		double otherX = (center - other.offset) / other.scale;
		double otherY = other.slope * otherX + other.intercept;
		// Midpoints must differ by less than spacing / 2 on both axes, truncated, so 5 for spacing
		// 10.
		if (!(Math.Abs(x - otherX) < Math.Abs(spacing / 2)))
		{
			return false;
		}
		if (!(Math.Abs(y - otherY) < Math.Abs(spacing / 2)))
		{
			return false;
		}
		return true;
	}

	internal double GetOffset()
	{
		return offset;
	}

	internal ScanSource GetMarker()
	{
		return marker;
	}

	internal int GetSourceId()
	{
		return segment.Threshold();
	}

	internal double GetIntercept()
	{
		return intercept;
	}

	internal double GetSlope()
	{
		return slope;
	}

	internal bool TryMerge(RasterLine other)
	{
		if (orientation != other.orientation)
		{
			return false;
		}
		if (size != other.size)
		{
			return false;
		}
		if (index == other.index)
		{
			return GetIndexDistance(other) == 0;
		}
		int previousIndex = index;
		int otherPreviousIndex = other.index;
		// Clearing both indexes makes GetIndexDistance take the counting branch. On failure the
		// old values are restored, so a rejected merge leaves both lines unchanged.
		index = -1;
		other.index = -1;
		int distance = GetIndexDistance(other);
		if (distance == -1)
		{
			index = previousIndex;
			other.index = otherPreviousIndex;
			return false;
		}
		index = distance;
		other.index = distance;
		return true;
	}

	internal int GetGroup()
	{
		return group;
	}

	internal int GetSize()
	{
		return size;
	}

	internal double GetScale()
	{
		return scale;
	}

	internal int GetIndex()
	{
		return index;
	}
}
