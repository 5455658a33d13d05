/*
 * Represents one finder pattern candidate by a center point, built from either a FinderInfo or the
 * overlap of two bounding boxes, with a flag that marks it as used. HasClearSectors and the two
 * Compare methods test geometric relations between candidates. CompareByModuleSize needs the
 * FinderInfo constructor and CompareByBoundsSize the bounding-box one, since each reads only the
 * fields its constructor sets.
 */
using System;
using System.Collections;
using System.Drawing;

internal class FinderPattern
{
	private FinderInfo finderInfo;

	private bool marked;

	private BoundingBox firstBounds;

	private Point2 infoPoint;

	private Point2 center;

	private BoundingBox secondBounds;

	internal FinderPattern(FinderInfo info)
	{
		this.infoPoint = info.k();
		this.center = this.infoPoint;
		this.finderInfo = info;
	}

	/// <summary>
	/// The center is the middle of the intersection of the two boxes' c() rectangles.
	/// </summary>
	internal FinderPattern(BoundingBox first, BoundingBox second)
	{
		Rectangle rectangle = first.c();
		Rectangle rectangle1 = second.c();
		Rectangle rectangle2 = Rectangle.Intersect(rectangle, rectangle1);
		this.center = new Point2((double)rectangle2.X + (double)rectangle2.Width / 2, (double)rectangle2.Y + (double)rectangle2.Height / 2);
		this.marked = false;
		this.firstBounds = first;
		this.secondBounds = second;
	}

	internal FinderInfo GetFinderInfo()
	{
		return this.finderInfo;
	}

	internal BoundingBox GetFirstBounds()
	{
		return this.firstBounds;
	}

	internal bool IsMarked()
	{
		return this.marked;
	}

	/// <summary>
	/// Builds two quadrilaterals on either side of the segment from this center to other's, each
	/// reaching out perpendicularly by two thirds of its length; e.g. this (0,0) and other (30,0)
	/// give sectors out to y = -20 and y = 20. Returns false once upperSector.a and lowerSector.a
	/// have each been true for some other candidate's center, not necessarily the same one. With
	/// three or fewer candidates it returns true without checking.
	/// </summary>
	internal bool HasClearSectors(FinderPattern other, ArrayList candidates)
	{
		if (candidates.Count <= 3)
		{
			return true;
		}
		double num = this.center.a();
		double num1 = this.center.b();
		double x = other.center.a();
		double y = other.center.b();
		double x1 = (num - x) * 2 / 3;
		double y1 = (num1 - y) * 2 / 3;
		int[] numArray = new int[] { (int)num, (int)x, (int)(x - y1), (int)(num - y1) };
		int[] numArray1 = new int[] { (int)num1, (int)y, (int)(y + x1), (int)(num1 + x1) };
		Polygon upperSector = new Polygon(numArray, numArray1, 4);
		numArray = new int[] { (int)num, (int)x, (int)(x + y1), (int)(num + y1) };
		numArray1 = new int[] { (int)num1, (int)y, (int)(y - x1), (int)(num1 - x1) };
		Polygon lowerSector = new Polygon(numArray, numArray1, 4);
		bool flag = false;
		bool flag1 = false;
		for (int i = 0; i < candidates.Count; i++)
		{
			FinderPattern item = (FinderPattern)candidates[i];
			if (!item.Equals(this) && !item.Equals(other))
			{
				if (!flag && upperSector.a((int)item.center.a(), (int)item.center.b()))
				{
					flag = true;
				}
				if (!flag1 && lowerSector.a((int)item.center.a(), (int)item.center.b()))
				{
					flag1 = true;
				}
				if (!flag)
				{
					continue;
				}
				else if (flag1)
				{
					return false;
				}
			}
		}
		return true;
	}

	internal int GetFirstSize()
	{
		return this.finderInfo.f();
	}

	/// <summary>
	/// Returns 0 unless the a(...) values from this center to first and to second differ by less
	/// than twice the tolerance, and the value between first and second is that close to 1.4 times
	/// the first. Otherwise the sign gives the side second lies on relative to first; e.g. this
	/// (0,0), first (100,0), second (0,100) returns 1.
	/// </summary>
	internal int CompareByModuleSize(FinderPattern first, FinderPattern second)
	{
		// Tolerance is a quarter of the first and second sizes summed, truncated by integer
		// division.
		int num = (this.finderInfo.f() + this.finderInfo.e()) / 4;
		double num1 = this.center.a(first.center);
		double num2 = this.center.a(second.center);
		if (Math.Abs(num1 - num2) >= (double)(2 * num))
		{
			return 0;
		}
		if (Math.Abs(second.center.a(first.center) - 1.4 * num1) >= (double)(2 * num))
		{
			return 0;
		}
		double x = first.center.a() - this.center.a();
		double y = first.center.b() - this.center.b();
		double x1 = second.center.a() - this.center.a();
		double y1 = second.center.b() - this.center.b();
		if (Math.Abs(x) > Math.Abs(y))
		{
			if (x * y1 > 0)
			{
				return 1;
			}
			return -1;
		}
		if (y * x1 > 0)
		{
			return -1;
		}
		return 1;
	}

	internal Point2 GetCenter()
	{
		return this.center;
	}

	internal BoundingBox GetSecondBounds()
	{
		return this.secondBounds;
	}

	internal void MarkAsUsed()
	{
		this.marked = true;
	}

	internal int GetSecondSize()
	{
		return this.finderInfo.e();
	}

	/// <summary>
	/// Same test as CompareByModuleSize, but the tolerance comes from the two bounding boxes' l()
	/// values.
	/// </summary>
	internal int CompareByBoundsSize(FinderPattern first, FinderPattern second)
	{
		int num = (this.firstBounds.l() + this.secondBounds.l()) / 4;
		double num1 = this.center.a(first.center);
		double num2 = this.center.a(second.center);
		if (Math.Abs(num1 - num2) >= (double)(2 * num))
		{
			return 0;
		}
		if (Math.Abs(second.center.a(first.center) - 1.4 * num1) >= (double)(2 * num))
		{
			return 0;
		}
		double x = first.center.a() - this.center.a();
		double y = first.center.b() - this.center.b();
		double x1 = second.center.a() - this.center.a();
		double y1 = second.center.b() - this.center.b();
		if (Math.Abs(x) > Math.Abs(y))
		{
			if (x * y1 > 0)
			{
				return 1;
			}
			return -1;
		}
		if (y * x1 > 0)
		{
			return -1;
		}
		return 1;
	}
}
