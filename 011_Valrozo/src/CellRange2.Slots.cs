using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// The <see cref="CellRange"/> members of <see cref="CellRange2"/> whose piece is lost, in the interface's
/// declaration order (the same slots <see cref="CellFormula"/> passes on to the range it names): a copy of the
/// range, the comment, clearing, the borders of every cell and the outline of the range, the column width, the
/// conditional formats and validation, the address and the whole rows and columns, and the formula forms.
/// </summary>
internal partial class CellRange2
{
	public CellRange Copy()
	{
		this.l();
		return this.engine.GetRangeAccess().GetCellByBounds(this.TopRow(), this.LeftColumn(), this.GetRowStart(), this.GetColumnEnd());
	}

	/// <summary>The comment of the range's first cell, made when it has none.</summary>
	public CommentCore AddComment()
	{
		this.l();
		return this.engine.GetTiles().GetOrCreateTile(this.TopRow(), this.LeftColumn());
	}

	/// <summary>Empties the cells and drops their comments.</summary>
	public void ClearContents()
	{
		this.RecalculateChildren();
	}

	/// <summary>Gives every cell the workbook's default cell format.</summary>
	public void ClearFormats()
	{
		this.l();
		ushort index = (ushort)this.sheet.GetDefaultStyleIndex();
		for (int row = this.TopRow(); row <= this.GetRowStart(); row++)
		{
			for (int column = this.LeftColumn(); column <= this.GetColumnEnd(); column++)
			{
				this.engine.GridCoreAccess().SetStyle(row, column, index);
			}
		}
		if (this.IsSingleCell() && this.cursor != null)
		{
			this.cursor.c(index);
		}
	}

	/// <summary>Thin lines on every edge of every cell.</summary>
	public void ClearComments()
	{
		this.ApplyBorder(BorderStyle.Style1);
	}

	public void ApplyBorder(BorderStyle style)
	{
		this.ApplyBorder(style, Alignment2.Index64);
	}

	/// <summary>Lines of the style and palette colour on every edge of every cell.</summary>
	public void ApplyBorder(BorderStyle style, Alignment2 color)
	{
		this.l();
		for (int row = this.TopRow(); row <= this.GetRowStart(); row++)
		{
			for (int column = this.LeftColumn(); column <= this.GetColumnEnd(); column++)
			{
				CellRange2 cell = this.CellAt(row, column);
				cell.SetStyleBorder(Style.Left2, style, color);
				cell.SetStyleBorder(Style.Top2, style, color);
				cell.SetStyleBorder(Style.Right2, style, color);
				cell.SetStyleBorder(Style.Bottom2, style, color);
			}
		}
	}

	public void ApplyBorder(BorderStyle style, Color color)
	{
		this.ApplyBorder(style, this.sheet.GetLineStyle(color));
	}

	/// <summary>A thin line around the range.</summary>
	public void ClearBorders()
	{
		this.ApplyOutline(BorderStyle.Style1);
	}

	public void ApplyOutline(BorderStyle style)
	{
		this.ApplyOutline(style, Alignment2.Index64);
	}

	/// <summary>Lines of the style and palette colour on the outer edges of the range.</summary>
	public void ApplyOutline(BorderStyle style, Alignment2 color)
	{
		this.l();
		int firstRow = this.TopRow();
		int lastRow = this.GetRowStart();
		int firstColumn = this.LeftColumn();
		int lastColumn = this.GetColumnEnd();
		for (int column = firstColumn; column <= lastColumn; column++)
		{
			this.CellAt(firstRow, column).SetStyleBorder(Style.Top2, style, color);
			this.CellAt(lastRow, column).SetStyleBorder(Style.Bottom2, style, color);
		}
		for (int row = firstRow; row <= lastRow; row++)
		{
			this.CellAt(row, firstColumn).SetStyleBorder(Style.Left2, style, color);
			this.CellAt(row, lastColumn).SetStyleBorder(Style.Right2, style, color);
		}
	}

	public void ApplyOutline(BorderStyle style, Color color)
	{
		this.ApplyOutline(style, this.sheet.GetLineStyle(color));
	}

	/// <summary>Takes the lines off the outer edges of the range.</summary>
	public void ClearOutline()
	{
		this.ApplyOutline(BorderStyle.None, Alignment2.Index64);
	}

	private CellRange2 CellAt(int row, int column)
	{
		return (CellRange2)this.engine.GetRangeAccess().GetCell(row, column);
	}

	/// <summary>The width of every column of the range (<see cref="GetMinimumValue"/> reads it).</summary>
	public void SetMinimumValue(double value)
	{
		this.l();
		for (int column = this.ColumnStart; column <= this.ColumnEnd; column++)
		{
			this.engine.ApplyColumnWidth(column, value);
		}
	}

	/// <summary>The comment of the range's first cell, or null.</summary>
	public CommentCore Comment()
	{
		this.l();
		return this.engine.GetTiles().a(this.TopRow(), this.LeftColumn());
	}

	/// <summary>The conditional formats of the range.</summary>
	public ElementList Elements()
	{
		this.l();
		return new RecordList2(this);
	}

	/// <summary>The number of areas: a cell range is one.</summary>
	public int Count
	{
		get { return this.Count2(); }
	}

	/// <summary>The validation settings of a cell, or those the cells of a larger range share.</summary>
	public IWorksheetProperties Properties()
	{
		this.l();
		if (this.IsSingleCell())
		{
			return new Valrozo.Documents.Xls.WrappedItemProxy(this, this.BuildKey());
		}
		return new CompositeNode2(this);
	}

	public string GetAddress()
	{
		return this.RangeText();
	}

	/// <summary>The rows of the range, across all columns.</summary>
	public CellRange GetEntireRow()
	{
		this.l();
		return this.engine.GetRangeAccess().GetCellByBounds(this.TopRow(), 1, this.GetRowStart(), this.sheet.ColumnCount());
	}

	/// <summary>The columns of the range, down all rows.</summary>
	public CellRange GetEntireColumn()
	{
		this.l();
		return this.engine.GetRangeAccess().GetCellByBounds(1, this.LeftColumn(), this.sheet.RowCount(), this.GetColumnEnd());
	}

	/// <summary>The range grown as long as a cell next to it holds a record: the block of data around it.</summary>
	public CellRange GetCurrentRegion()
	{
		this.l();
		int firstRow = this.TopRow();
		int lastRow = this.GetRowStart();
		int firstColumn = this.LeftColumn();
		int lastColumn = this.GetColumnEnd();
		CellStore store = this.engine.GridCoreAccess();
		bool grown = true;
		while (grown)
		{
			grown = false;
			if (firstRow > 1 && this.HasCellIn(store, firstRow - 1, firstRow - 1, firstColumn - 1, lastColumn + 1))
			{
				firstRow--;
				grown = true;
			}
			if (lastRow < this.sheet.RowCount() && this.HasCellIn(store, lastRow + 1, lastRow + 1, firstColumn - 1, lastColumn + 1))
			{
				lastRow++;
				grown = true;
			}
			if (firstColumn > 1 && this.HasCellIn(store, firstRow - 1, lastRow + 1, firstColumn - 1, firstColumn - 1))
			{
				firstColumn--;
				grown = true;
			}
			if (lastColumn < this.sheet.ColumnCount() && this.HasCellIn(store, firstRow - 1, lastRow + 1, lastColumn + 1, lastColumn + 1))
			{
				lastColumn++;
				grown = true;
			}
		}
		return this.engine.GetRangeAccess().GetCellByBounds(firstRow, firstColumn, lastRow, lastColumn);
	}

	private bool HasCellIn(CellStore store, int firstRow, int lastRow, int firstColumn, int lastColumn)
	{
		for (int row = Math.Max(firstRow, 1); row <= lastRow; row++)
		{
			for (int column = Math.Max(firstColumn, 1); column <= lastColumn; column++)
			{
				CellAddress cell = store.GetCell(row, column);
				if (cell != null && cell.ek() != RecordKind2.Blank)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>The formula of the first cell in R1C1 notation, or null.</summary>
	public string GetFormulaR1C1()
	{
		this.l();
		return this.engine.FormatCell(this.GetFirstRow(), this.FirstColumn(), true);
	}

	public void SetFormulaR1C1(string value)
	{
		this.SetFormula(value, null, true);
	}

	/// <summary>The formula of the cells, or null.</summary>
	public string ToFormulaString()
	{
		return this.GetFormula();
	}

	public string GetFormulaArray()
	{
		return this.GetFormulaText();
	}

	public void SetFormulaArray(string value)
	{
		this.l();
		this.SetArrayFormula(value, false);
	}

	/// <summary>The rich text of the first cell, as its text part writes it.</summary>
	public string GetHtmlText()
	{
		return this.GetOutput().Caption;
	}

	public void SetHtmlText(string value)
	{
		this.GetOutput().Caption = value;
	}

	public bool IsFormulaHidden()
	{
		return this.GetHidden();
	}

	public void SetFormulaHidden(bool value)
	{
		this.SetHidden(value);
	}
}
