/*
 * Collects cells into straight one-cell-wide runs, growing the last run when a new cell extends
 * it, and turns the runs into cell ranges of a Worksheet.
 */
using System;
using System.Collections;
using System.Drawing;

internal class RectangleList
{
	private ArrayList items = new ArrayList();

	public int Count
	{
		get
		{
			return items.Count;
		}
	}

	public Rectangle this[int index]
	{
		get
		{
			return (Rectangle)items[index];
		}
	}

	/// <summary>
	/// Only the last rectangle can grow, and a new point has zero width and height, so a cell in
	/// the same column meets the vertical test first. Example: (5,2) then (6,2) gives rows 5 to 6,
	/// since Bottom 5 plus 1 is 6.
	/// </summary>
	public void AddMergedRectangle(int row, int column)
	{
		int count = this.Count;
		bool addNew = true;
		Rectangle last = Rectangle.Empty;
		if (count > 0)
		{
			last = this[count - 1];
			if (last.Width == 0 && last.Left == column)
			{
				addNew = false;
				if (last.Top - 1 == row)
				{
					last.Height += 1;
					last.Y -= 1;
				}
				else if (last.Bottom + 1 == row)
				{
					last.Height += 1;
				}
				else
				{
					addNew = true;
				}
			}
			else if (last.Height == 0)
			{
				addNew = false;
				if (last.Left - 1 == column)
				{
					last.Width += 1;
					last.X -= 1;
				}
				else if (last.Right + 1 == column)
				{
					last.Width += 1;
				}
				else
				{
					addNew = true;
				}
			}
		}
		if (!addNew)
		{
			// Rectangle is a struct, so the changed copy must be stored back into the list.
			items[count - 1] = last;
		}
		else
		{
			items.Add(CreateEmptyRectangle(row, column));
		}
	}

	public void Clear()
	{
		items.Clear();
	}

	internal static Rectangle CreateEmptyRectangle(int row, int column)
	{
		return Rectangle.FromLTRB(column, row, column, row);
	}

	public CellRange GetDifference(Worksheet sheet)
	{
		if (sheet == null)
		{
			throw new ArgumentNullException("sheet");
		}
		int count = items.Count;
		// No runs give null, one run gives a single range, and more runs give a collection filled
		// through b.
		switch (count)
		{
			case 0:
				return null;
			case 1:
				Rectangle single = this[0];
				return sheet.GetRangeByBounds(single.Top, single.Left, single.Bottom, single.Right);
		}
		IItemCollection ranges = sheet.GetRenderSettings();
		for (int index = 0; index < count; index++)
		{
			Rectangle rectangle = this[index];
			ranges.b(sheet.GetRangeAccess().GetCellByBounds(rectangle.Top, rectangle.Left, rectangle.Bottom, rectangle.Right));
		}
		return ranges;
	}
}
