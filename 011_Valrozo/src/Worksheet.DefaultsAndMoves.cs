using System;
using System.Collections;
using System.Drawing;

/// <summary>Members of <see cref="Worksheet"/> its pieces call and that no piece holds: the defaults taken from the owner, the zoom, and the copy and move of a range of cells.</summary>
internal partial class Worksheet
{
	private int zoom = 100;

	/// <summary>The standard column width, in characters (DEFCOLWIDTH).</summary>
	internal void b(double width)
	{
		this.zoomFactor = width;
	}

	/// <summary>The default row height, in points (DEFAULTROWHEIGHT).</summary>
	internal void c(double height)
	{
		this.Header.SetCurrentIndex((int)Math.Round(height * 20d));
	}

	/// <summary>Whether the used area keeps its empty edge rows and columns (see <see cref="IterateRange"/>).</summary>
	internal void g(bool value)
	{
		this.isEnabled2 = value;
	}

	/// <summary>The zoom of the sheet's window, in percent.</summary>
	internal int gq()
	{
		return this.zoom;
	}

	internal void az(int value)
	{
		this.zoom = value;
	}

	internal void CopyRange(CellRange target, CellRange source, PrintFlags flags, bool rows)
	{
		this.a(target, source, flags, rows, null);
	}

	internal void a(CellRange target, CellRange source, PrintFlags flags, bool rows)
	{
		this.a(target, source, flags, rows, null);
	}

	/// <summary>
	/// Moves the cells of <paramref name="source"/> to the area of its size whose first cell is the first cell of
	/// <paramref name="target"/>: they are copied there, then the source cells outside that area are emptied.
	/// <paramref name="rows"/> tells a shift of rows (the callers that insert and delete rows) from one of columns;
	/// the cells move the same way. <paramref name="before"/> runs first (it empties the rows a deletion removes).
	/// </summary>
	internal void a(CellRange target, CellRange source, PrintFlags flags, bool rows, IRefreshable before)
	{
		if (source == null)
		{
			throw new ArgumentNullException("source");
		}
		if (target == null)
		{
			throw new ArgumentNullException("target");
		}
		this.Refresh();
		if (before != null)
		{
			before.Refresh();
		}
		int top = source.FirstRow();
		int left = source.FirstColumn();
		int bottom = source.GetRowStart();
		int right = source.GetColumnEnd();
		int targetTop = target.FirstRow();
		int targetLeft = target.FirstColumn();
		Worksheet sheet = target.GetWorksheet();
		CellRange area = sheet.GetRangeAccess().GetCellByBounds(targetTop, targetLeft, targetTop + bottom - top, targetLeft + right - left);
		((CellRange2)source).GetWorksheet().ApplyRangeOptions((CellRange2)source, (CellRange2)area, flags);
		Rectangle moved = Rectangle.FromLTRB(targetLeft, targetTop, targetLeft + right - left + 1, targetTop + bottom - top + 1);
		for (int row = top; row <= bottom; row++)
		{
			for (int column = left; column <= right; column++)
			{
				if (sheet == this && moved.Contains(column, row))
				{
					continue;
				}
				this.cellStore.e(row, column);
			}
		}
	}
}

internal partial class Worksheet
{
	/// <summary>A name of the workbook changed (its formula, or its index from the event's first to its second value): the sheet is written again.</summary>
	private void OnValueChanged(object sender, TileEventArgs e)
	{
		this.MarkModified();
	}
}

internal partial class Worksheet
{
	/// <summary>Fits the height of a row to its cells.</summary>
	internal void ae(int row) { this.ApplyFrameHeight(row); }

	/// <summary>Fits the width of a column to its cells.</summary>

	/// <summary>Whether the cell holds a record.</summary>
	internal bool d(int row, int column) { return this.HasCell(row, column); }
}

internal partial class Worksheet
{
	/// <summary>The number of SELECTION records the window needs: one a pane (PANE splits it in two or four).</summary>
	private int GetFrameCount()
	{
		if (this.Comments == null)
		{
			return 1;
		}
		bool columns = this.Comments.GetOffset0() != 0;
		bool rows = this.Comments.GetOffset2() != 0;
		return columns && rows ? 4 : (columns || rows ? 2 : 1);
	}
}

internal partial class Worksheet
{
	/// <summary>All the cells of the sheet as one range.</summary>
}

internal partial class Worksheet
{
	/// <summary>All the cells of the sheet, in which an address is resolved (<see cref="CellRange2.GetRange"/>).</summary>
	internal CellRange2 GetCells() { return (CellRange2)this.GetAllCells(); }
}

internal partial class Worksheet
{
	/// <summary>The range an address or a formula of areas gives on the sheet.</summary>
	internal CellRange ParseRange(string text) { return this.ParseExpression(text); }

	/// <summary>Whether the sheet holds shapes (pictures, charts, controls) to draw.</summary>
	internal bool gk() { return this.GetShapes().Count > 0; }

	/// <summary>The size of the text of the range's first cell in its font (points), turned by its format's rotation.</summary>
	internal SizeF a(CellRange range, bool vertical, bool wrap)
	{
		long key = CellRange2.ToLinearIndex(range.FirstColumn(), range.FirstRow());
		return this.MeasureCellContent(key, vertical, new RichTextDocument(this.Owner(), this, false, true), wrap);
	}
}

internal partial class Worksheet
{
	/// <summary>Empties every cell of the used area (values, formulas and comments); the cells keep their formats (<c>XlsWorksheet.ClearData</c>).</summary>
	internal void ClearData()
	{
		this.Refresh();
		CellRange2 used = this.UsedRange() as CellRange2;
		if (used != null && used.FirstRow() > 0 && used.FirstColumn() > 0)
		{
			used.ClearContents();
		}
		this.ClearIndex();
	}
}
