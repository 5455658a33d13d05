/*
 * Models a vertical band by its Top and a Height that both the constructor and the setter keep
 * non-negative. Union merges two bands into the smallest band covering both, but only when
 * Overlaps finds they intersect.
 */
using System;
using System.Drawing;
internal class Region
{
	private float height;

	private float top;

	public Region()
	{
	}

	public Region(float top, float height)
	{
		if (height < 0f)
		{
			throw new ArgumentOutOfRangeException("height");
		}
		Top = top;
		Height = height;
	}

	public bool Overlaps(Region region)
	{
		if (region == null)
		{
			throw new ArgumentNullException("region");
		}
		// Both bands get the same horizontal span, so only their vertical extents decide.
		// IntersectsWith compares strictly, so bands that merely touch, or a band of zero height,
		// do not count as overlapping.
		RectangleF rect = new RectangleF(0f, Top, 1f, Height);
		RectangleF rect2 = new RectangleF(0f, region.Top, 1f, region.Height);
		return rect.IntersectsWith(rect2);
	}

	public static Region Union(Region region1, Region region2)
	{
		if (region1 == null)
		{
			throw new ArgumentNullException("region1");
		}
		if (region2 == null)
		{
			throw new ArgumentNullException("region2");
		}
		if (!region1.Overlaps(region2))
		{
			throw new ArgumentException();
		}
		Region region = new Region();
		float num = Math.Min(region1.Top, region2.Top);
		// For bands with Top 0, Height 10 and Top 5, Height 10, the result has Top 0 and Height
		// max(10, 15) − 0 = 15.
		float height = Math.Max((float)(region1.Top + region1.Height), (float)(region2.Top + region2.Height)) - num;
		region.Top = num;
		region.Height = height;
		return region;
	}

	/// <summary>
	/// The end of the band: Top plus Height.
	/// </summary>
	public float Bottom()
	{
		return Top + Height;
	}
	public float Height
	{
		get
		{
			return height;
		}
		set
		{
			if (value < 0f)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			height = value;
		}
	}

	public float Top
	{
		get
		{
			return top;
		}
		set
		{
			top = value;
		}
	}
}
