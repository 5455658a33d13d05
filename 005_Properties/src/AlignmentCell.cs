/*
 * Holds one alignment grid point: its fixed module-space center, plus the image point located for
 * it later.
 */
using System.Drawing;

internal class AlignmentCell
{
	private Point center;

	private Point2 refinedPoint;

	internal AlignmentCell(Point center)
	{
		this.center = center;
	}

	internal void SetRefinedPoint(Point2 point)
	{
		this.refinedPoint = point;
	}

	internal Point2 GetRefinedPoint()
	{
		return this.refinedPoint;
	}

	internal Point GetCenter()
	{
		return this.center;
	}
}
