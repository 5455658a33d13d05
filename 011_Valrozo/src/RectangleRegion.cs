/*
 * Keeps a set of rectangles as a region. An added rectangle joins a stored one when they share a
 * full edge and lie one unit apart; otherwise it is stored as is. Coverage checks split a
 * rectangle against stored ones and recurse on the uncovered pieces. Exclusion cuts stored
 * rectangles around an area and merges the leftover pieces back in. Most operations reach the list
 * through the virtual GetRectangles, while Clear, Clone, Offset and IntersectWith read the field
 * directly.
 */
using System;
using System.Collections;
using System.Drawing;

internal class RectangleRegion
{
	private const int MaxSplitPieces = 4;

	private ArrayList rectangles;

	public RectangleRegion()
		: this(new ArrayList())
	{
	}

	public RectangleRegion(ArrayList rectangles)
	{
		this.rectangles = new ArrayList();
		this.rectangles = rectangles;
	}

	public void AddRectangles(IList list)
	{
		if (list == null)
		{
			return;
		}
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			Rectangle rectangle = (Rectangle)list[i];
			MergeRectangle(rectangle);
		}
	}

	public void AddRectanglesFrom(CellRange range)
	{
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("3A025E9D800D5BCE16C15FBA884E53DB5360DCE546DB4FC50FBC6C4A5829A50EAF0360C0729455AC06C0D8BC8861F96433C202EB586EE6708825CE49C9EA36FE9712410EEFBFFA0A65F78A9E687C3CE959F871D4CA22DAEC43E9C18CC2", 9));
		}
		Rectangle[] regions = ((IWorkbookReader)(object)range).GetRegions();
		int count = regions.Length;
		for (int i = 0; i < count; i++)
		{
			MergeRectangle(regions[i]);
		}
	}

	/// <summary>
	/// Only the first stored rectangle that TryMerge accepts absorbs the new one, and the grown
	/// rectangle is not merged again with its neighbours. With no match, or for an exact duplicate,
	/// the rectangle is appended.
	/// </summary>
	public void MergeRectangle(Rectangle rectangle)
	{
		ArrayList list = GetRectangles();
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			Rectangle existing = (Rectangle)list[i];
			if (TryMerge(ref existing, rectangle))
			{
				list[i] = existing;
				return;
			}
		}
		list.Add(rectangle);
	}

	public void AddRectangleList(IList list)
	{
		if (list == null)
		{
			return;
		}
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			Rectangle rectangle = (Rectangle)list[i];
			MergeRectangle(rectangle);
		}
	}

	/// <summary>
	/// With equal Left and Right, other directly below or above joins vertically; failing that,
	/// equal Top and Bottom allow a horizontal join. Only target changes, through the ref.
	/// </summary>
	private bool TryMerge(ref Rectangle target, Rectangle other)
	{
		bool sameColumns = target.Left == other.Left && target.Right == other.Right;
		bool merged = false;
		if (sameColumns)
		{
			if (target.Bottom == other.Top - 1)
			{
				// Example: target Y=0, Height=5 and other Top=6, Bottom=10 give Height = 10 - 0 =
				// 10.
				target.Height = other.Bottom - target.Top;
				merged = true;
			}
			else if (other.Bottom == target.Top - 1)
			{
				// Here target.Top - other.Bottom is 1, so the new height is the two heights plus
				// that one-unit gap.
				target.Height = target.Top - other.Bottom + target.Height + other.Height;
				target.Y = other.Y;
				merged = true;
			}
		}
		if (merged)
		{
			return true;
		}
		if (target.Top != other.Top || target.Bottom != other.Bottom)
		{
			return false;
		}
		if (target.Right == other.Left - 1)
		{
			target.Width = other.Right - target.Left;
			return true;
		}
		if (other.Right == target.Left - 1)
		{
			target.Width = target.Left - other.Right + target.Width + other.Width;
			target.X = other.X;
			return true;
		}
		return false;
	}

	public void Clear()
	{
		rectangles.Clear();
	}

	/// <summary>
	/// MemberwiseClone copies the field reference, so a fresh list keeps the copy's rectangles
	/// apart from the original's.
	/// </summary>
	public RectangleRegion Clone()
	{
		RectangleRegion copy = (RectangleRegion)MemberwiseClone();
		copy.rectangles = new ArrayList();
		int count = rectangles.Count;
		for (int i = 0; i < count; i++)
		{
			copy.rectangles.Add(rectangles[i]);
		}
		return copy;
	}

	public bool IntersectsAll(IList list)
	{
		return IntersectsAllListFrom(list, 0);
	}

	public bool Intersects(Rectangle rectangle)
	{
		return IntersectsFrom(rectangle, 0);
	}

	public bool IntersectsAllInArray(Rectangle[] array)
	{
		return IntersectsAllFrom(array, 0);
	}

	/// <summary>
	/// A null or empty array gives true, and a negative start index becomes 0; the first rectangle
	/// that fails IntersectsFrom ends the loop with false.
	/// </summary>
	public bool IntersectsAllFrom(Rectangle[] array, int startIndex)
	{
		if (array == null)
		{
			return true;
		}
		int count = array.Length;
		if (count == 0)
		{
			return true;
		}
		if (startIndex < 0)
		{
			startIndex = 0;
		}
		for (int i = 0; i < count; i++)
		{
			if (!IntersectsFrom(array[i], startIndex))
			{
				return false;
			}
		}
		return true;
	}

	public bool IntersectsAllListFrom(IList list, int startIndex)
	{
		if (list == null)
		{
			return true;
		}
		int count = list.Count;
		if (count == 0)
		{
			return true;
		}
		if (startIndex < 0)
		{
			startIndex = 0;
		}
		for (int i = 0; i < count; i++)
		{
			if (!IntersectsFrom((Rectangle)list[i], startIndex))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// True when the rectangle is fully covered by stored rectangles from startIndex on. The first
	/// stored rectangle it overlaps splits it, and each uncovered piece is checked again from that
	/// same index. An empty remainder means covered, and no overlap at all gives false.
	/// </summary>
	public bool IntersectsFrom(Rectangle rectangle, int startIndex)
	{
		ArrayList list = GetRectangles();
		int count = list.Count;
		for (int i = startIndex; i < count; i++)
		{
			Rectangle existing = (Rectangle)list[i];
			IList remainder = Split(rectangle, existing);
			if (remainder != null)
			{
				return IntersectsAllListFrom(remainder, i);
			}
		}
		return false;
	}

	/// <summary>
	/// Split returns null only when there is no overlap, so this counts the stored rectangles that
	/// overlap the given one.
	/// </summary>
	public int CountDisjoint(Rectangle rectangle)
	{
		ArrayList list = GetRectangles();
		int result = 0;
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			Rectangle existing = (Rectangle)list[i];
			if (Split(rectangle, existing) != null)
			{
				result++;
			}
		}
		return result;
	}

	/// <summary>
	/// Overlaps are taken before the optional cut, so they come from the unchanged list. Each is
	/// shifted and merged into a new region, and null is returned when nothing overlaps.
	/// </summary>
	public RectangleRegion IntersectWith(Rectangle area, bool exclude, int offsetY, int offsetX)
	{
		RectangleRegion result = new RectangleRegion();
		int count = rectangles.Count;
		for (int i = 0; i < count; i++)
		{
			Rectangle existing = (Rectangle)rectangles[i];
			if (!InteropHelpers.RectanglesOverlap(existing, area))
			{
				continue;
			}
			int left = Math.Max(existing.X, area.X);
			int top = Math.Max(existing.Y, area.Y);
			int right = Math.Min(existing.Right, area.Right);
			int bottom = Math.Min(existing.Bottom, area.Bottom);
			Rectangle common = Rectangle.FromLTRB(left, top, right, bottom);
			common.Offset(offsetX, offsetY);
			result.MergeRectangle(common);
		}
		if (exclude)
		{
			ExcludeRectangle(area);
		}
		if (result.rectangles.Count > 0)
		{
			return result;
		}
		return null;
	}

	internal void Offset(int offsetY, int offsetX)
	{
		int count = rectangles.Count;
		for (int i = 0; i < count; i++)
		{
			Rectangle rectangle = (Rectangle)rectangles[i];
			rectangle.Offset(offsetX, offsetY);
			// Rectangle is a struct, so the shifted copy must be stored back.
			rectangles[i] = rectangle;
		}
	}

	/// <summary>
	/// Each overlapping rectangle is swapped to the end of the live part, and i steps back so the
	/// element swapped in is checked too. The tail is then removed in one call, and the uncovered
	/// pieces are merged back. Returns the number of untouched rectangles.
	/// </summary>
	private int ExcludeRectangle(Rectangle area)
	{
		ArrayList list = GetRectangles();
		int removed = 0;
		int originalCount = list.Count;
		ArrayList pieces = null;
		int remaining = originalCount;
		for (int i = 0; i < remaining; i++)
		{
			Rectangle existing = (Rectangle)list[i];
			if (!InteropHelpers.RectanglesOverlap(existing, area))
			{
				continue;
			}
			int last = remaining - 1;
			object swap = list[last];
			list[last] = list[i];
			list[i] = swap;
			removed++;
			remaining--;
			i--;
			IList split = Split(existing, area);
			if (split == null)
			{
				continue;
			}
			if (pieces != null)
			{
				pieces.AddRange(split);
			}
			else
			{
				pieces = new ArrayList(split);
			}
		}
		if (removed > 0)
		{
			list.RemoveRange(originalCount - removed, removed);
		}
		if (pieces != null)
		{
			AddRectangleList(pieces);
		}
		return remaining;
	}

	/// <summary>
	/// Each array rectangle is cut out of the region; nothing is added.
	/// </summary>
	public void AddRectangleArray(Rectangle[] array)
	{
		if (array == null)
		{
			return;
		}
		int count = array.Length;
		for (int i = 0; i < count; i++)
		{
			Rectangle rectangle = array[i];
			ExcludeRectangle(rectangle);
		}
	}

	/// <summary>
	/// Null when the two do not overlap; otherwise up to four pieces of source lying outside cut.
	/// Example: source LTRB(0,0,10,10) and cut LTRB(3,3,5,5) give (0,0,10,2), (0,6,10,10),
	/// (0,3,2,5) and (6,3,10,5). An empty list means cut covers source.
	/// </summary>
	private IList Split(Rectangle source, Rectangle cut)
	{
		if (!InteropHelpers.RectanglesOverlap(cut, source))
		{
			return null;
		}
		// cut is a copy, so Intersect only narrows the local value to the overlap.
		cut.Intersect(source);
		ArrayList pieces = new ArrayList(MaxSplitPieces);
		if (source.Top < cut.Top)
		{
			Rectangle above = Rectangle.FromLTRB(source.Left, source.Top, source.Right, cut.Top - 1);
			pieces.Add(above);
		}
		if (source.Bottom > cut.Bottom)
		{
			Rectangle below = Rectangle.FromLTRB(source.Left, cut.Bottom + 1, source.Right, source.Bottom);
			pieces.Add(below);
		}
		if (source.Left < cut.Left)
		{
			Rectangle leftPart = Rectangle.FromLTRB(source.Left, cut.Top, cut.Left - 1, cut.Bottom);
			pieces.Add(leftPart);
		}
		if (source.Right > cut.Right)
		{
			Rectangle rightPart = Rectangle.FromLTRB(cut.Right + 1, cut.Top, source.Right, cut.Bottom);
			pieces.Add(rightPart);
		}
		return pieces;
	}

	public virtual ArrayList GetRectangles()
	{
		return rectangles;
	}

	public virtual void SetRectangles(ArrayList value)
	{
		rectangles = value;
	}
}
