/*
 * Checks and reads or writes per-cell properties of a range. Most checks scan rows from
 * GetFirstRow to GetRowStart and columns from FirstColumn to GetColumnEnd, returning false at the
 * first cell that fails. Getters of one value answer for a single cell and return a fixed value
 * for wider ranges. Setters on wider ranges recurse over GetCellList. The bound setters check
 * against sheet size and notify only when the value changes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

internal partial class CellRange2
{
	/// <summary>
	/// Every cell's label, fetched through engine.GetRangeByPoint, must be non-null.
	/// </summary>
	public bool HasContent2()
	{
		l();
		int lastRow = GetRowStart();
		for (int row = GetFirstRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = FirstColumn(); column <= lastColumn; column++)
			{
				if (engine.GetRangeByPoint(row, column).ReadLabel() == null)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Every cell's measure must be a number, not NaN, and the named style must class it as Blank
	/// or d.
	/// </summary>
	public bool HasValidValues()
	{
		l();
		int lastRow = GetRowStart();
		for (int row = GetFirstRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = FirstColumn(); column <= lastColumn; column++)
			{
				double value = engine.GetMeasure(row, column);
				if (double.IsNaN(value))
				{
					return false;
				}
				Level level = GetNamedStyle().GetValue(value);
				if (level != Level.Blank && level != Level.d)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Requires a single cell whose state is ExportState.f and whose output is ready. GetOutput
	/// creates the writer on first use.
	/// </summary>
	public bool IsUniform()
	{
		l();
		if (!IsSingleCell())
		{
			return false;
		}
		if (!HasFlaggedCells())
		{
			return false;
		}
		return GetOutput().IsReady;
	}

	/// <summary>
	/// The same scan as HasUnsetCells, AllBordered and HasMergedCells, but each cell's ComputeSpan
	/// state must be ExportState.f.
	/// </summary>
	public bool HasFlaggedCells()
	{
		l();
		int num2;
		for (int num = GetFirstRow(); num <= GetRowStart(); num++)
		{
			for (num2 = FirstColumn(); num2 <= GetColumnEnd(); num2++)
			{
				if (engine.ComputeSpan(num, num2, false) != Worksheet.ExportState.f)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// True when the cursor reports cz(), or when the style index is neither 0 nor the sheet
	/// default.
	/// </summary>
	public bool IsLocked()
	{
		l();
		bool locked = cursor != null && cursor.cz();
		int index = fn();
		bool differs = index != 0 && index != sheet.GetDefaultStyleIndex();
		return locked || differs;
	}

	public Stage GetAlignment()
	{
		l();
		if (IsSingleCell())
		{
			return LayoutView().Dock();
		}
		// A wider range returns Stage.a instead of a combined value.
		return Stage.a;
	}

	public void SetAlignment(Stage A_0)
	{
		l();
		if (IsSingleCell())
		{
			LayoutView().Dock(A_0);
			return;
		}
		ArrayList arrayList = GetCellList();
		for (int num2 = 0; num2 < arrayList.Count; num2++)
		{
			(arrayList[num2] as CellRange).SetAlignment(A_0);
		}
	}

	public HyperlinkCollection GetStyle()
	{
		HyperlinkCollection vg = engine.GetCellEditor();
		return vg.GetInRange((CellRange)this);
	}

	/// <summary>
	/// Looks up the region entry for the range's rectangles and returns CellFormat3.e when none is
	/// found.
	/// </summary>
	public CellFormat3 GetFormat()
	{
		RegionCollection aur = engine.GetFocusRing();
		System.Drawing.Rectangle[] array = GetRegions();
		Region2 abi = aur.FindRegion(array);
		if (abi == null)
		{
			return CellFormat3.e;
		}
		return abi.Key;
	}

	public void GetRectangles(CellFormat3 A_0)
	{
		RegionCollection vq = engine.GetFocusRing();
		// Converts to zero-based edges: rows 2–3 and columns 1–4 give FromLTRB(0, 1, 3, 2).
		System.Drawing.Rectangle rectangle = System.Drawing.Rectangle.FromLTRB(FirstColumn() - 1, GetFirstRow() - 1, GetColumnEnd() - 1, GetRowStart() - 1);
		// CellFormat3.e clears the rectangle through ApplyToRegions. Any other value registers a
		// Region2 keyed by A_0.
		if (A_0 == CellFormat3.e)
		{
			System.Drawing.Rectangle[] rects = new System.Drawing.Rectangle[] { rectangle };
			vq.ApplyToRegions(rects);
			return;
		}
		Region2 abi = new Region2(rectangle, A_0);
		vq.GetOrAddRegion(abi);
	}

	public int GetLineWidth()
	{
		l();
		if (IsSingleCell())
		{
			return LayoutView().Priority();
		}
		// int.MinValue marks a range of more than one cell.
		return int.MinValue;
	}

	public void SetLineWidth(int A_0)
	{
		l();
		if (IsSingleCell())
		{
			// A_0 is narrowed to ushort, so only values in 0..65535 are stored unchanged.
			LayoutView().Priority((ushort)A_0);
			return;
		}
		ArrayList arrayList = GetCellList();
		for (int num2 = 0; num2 < arrayList.Count; num2++)
		{
			(arrayList[num2] as CellRange).SetLineWidth(A_0);
		}
	}

	public SymbolEntry GetNamedStyle()
	{
		// Follows the cell's style index to its format record, then uses that record's fw() to
		// pick the number format.
		int fw = sheet.d(fn()).fw();
		return sheet.GetNumberFormats().a(fw);
	}

	internal Worksheet GetCellStore()
	{
		return engine;
	}

	public bool HasUnsetCells()
	{
		l();
		int lastRow = GetRowStart();
		for (int row = GetFirstRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = FirstColumn(); column <= lastColumn; column++)
			{
				if (engine.ComputeSpan(row, column, false) != Worksheet.ExportState.d)
				{
					return false;
				}
			}
		}
		return true;
	}

	public bool AllBordered()
	{
		l();
		int lastRow = GetRowStart();
		for (int row = GetFirstRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = FirstColumn(); column <= lastColumn; column++)
			{
				if (engine.ComputeSpan(row, column, false) != Worksheet.ExportState.b)
				{
					return false;
				}
			}
		}
		return true;
	}

	public bool HasMergedCells()
	{
		l();
		int lastRow = GetRowStart();
		for (int row = GetFirstRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = FirstColumn(); column <= lastColumn; column++)
			{
				if (engine.ComputeSpan(row, column, false) != Worksheet.ExportState.c)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// For one column, the answer is whether that column record's h() is non-zero, and false when
	/// there is no record. For several columns, each column of the top row is checked on its own
	/// through a one-cell range.
	/// </summary>
	public bool HasUsedStyles()
	{
		l();
		int first = LeftColumn();
		int last = GetColumnEnd();
		if (first == last)
		{
			CellData q = engine.GetColumns2()[first];
			if (q != null)
			{
				return q.h() != 0;
			}
			return false;
		}
		int row = TopRow();
		for (int column = first; column <= last; column++)
		{
			if (!GetCell(row, column).HasUsedStyles())
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Works the same way for rows, reading the handle that engine.GetColumnInfo returns for the
	/// single row.
	/// </summary>
	public bool HasShadedItems()
	{
		l();
		int first = TopRow();
		int last = GetRowStart();
		if (first == last)
		{
			CellHandle handle = engine.GetColumnInfo(first);
			if (handle != null)
			{
				return handle.SectionIndex() != 0;
			}
			return false;
		}
		int column = LeftColumn();
		for (int row = first; row <= last; row++)
		{
			if (!GetCell(row, column).HasShadedItems())
			{
				return false;
			}
		}
		return true;
	}

	public bool IsEditable()
	{
		l();
		// The range is editable unless every cell is unset and the range is not locked.
		return !HasUnsetCells() || IsLocked();
	}

	public bool IsSameRange()
	{
		l();
		// Corners are turned into zero-based points. A single cell only needs some entry to cover
		// it; a wider range needs both corners to map to the same entry.
		Rectangle rectangle = new Rectangle(LeftColumn() - 1, TopRow() - 1, 0, 0);
		if (IsSingleCell())
		{
			return engine.GetRangeMap().b(rectangle) != null;
		}
		Rectangle rectangle2 = new Rectangle(GetColumnEnd() - 1, GetRowStart() - 1, 0, 0);
		RectangleTable.RectangleEntry qz2 = engine.GetRangeMap().b(rectangle);
		RectangleTable.RectangleEntry qz = engine.GetRangeMap().b(rectangle2);
		if (qz2 == null)
		{
			return false;
		}
		return qz2.Equals(qz);
	}

	/// <summary>
	/// A single cell needs equal column bounds and equal row bounds.
	/// </summary>
	internal bool IsSingleCell()
	{
		if (ColumnStart == ColumnEnd)
		{
			return RowEnd == RowStart;
		}
		return false;
	}

	public System.Nullable<bool> GetFlag()
	{
		return engine.GetFilterState(this);
	}

	public void SetFlag(System.Nullable<bool> A_0)
	{
		engine.ApplyOptions(this, A_0);
	}

	public CellRange GetCell(int row, int column)
	{
		l();
		CheckRange(row, column);
		return engine.GetCell(column, row);
	}

	public void SetCell(int row, int column, CellRange value)
	{
		l();
		CheckRange(row, column);
		engine.AssignValue(column, row, (CellRange2)(object)value);
		ey();
	}

	public CellRange GetCellByName(string name)
	{
		return ResolveRange(name, false);
	}

	public CellRange GetCellByBounds(int row, int column, int lastRow, int lastColumn)
	{
		l();
		// The rows are resolved first, and the column calls then receive the new row values, so
		// this order changes the result.
		row = ResolveMax(row, column, lastColumn);
		lastRow = ResolveMax(lastRow, column, lastColumn);
		column = ResolveMin(column, row, lastRow);
		lastColumn = ResolveMin(lastColumn, row, lastRow);
		CheckRange(row, column);
		CheckRange(lastRow, lastColumn);
		// A range with matching corners comes back as a single cell.
		if (row == lastRow && column == lastColumn)
		{
			return GetCell(row, column);
		}
		return ColumnStore().a(GetSheetObject(), column, row, lastColumn, lastRow);
	}

	public CellRange ResolveRange(string name, bool asRange)
	{
		int row;
		int column;
		int lastRow;
		int lastColumn;
		l();
		// A sheet qualifier that names the current sheet falls through to the local lookups below.
		string sheetName = SplitSheetReference(ref name);
		if (sheetName != null && engine.gh() != sheetName)
		{
			return FindNamedItem(sheetName).GetRangeAccess().GetCellByName(name);
		}
		// Names are tried in order: workbook names first, then engine names, and only then address
		// parsing.
		CellFormula hz = sheet.GetNames().d(name);
		if (hz != null)
		{
			return hz.GetReferencedRange();
		}
		hz = engine.GetThemeColors().d(name);
		if (hz != null)
		{
			return hz.GetReferencedRange();
		}
		// Uppercasing comes after the name lookups, so those lookups receive the text as given.
		name = name.ToUpper();
		if (asRange)
		{
			return ParseRange(name);
		}
		// ParseAddress returns 1 for one cell and 2 for an area. Anything else throws
		// ArgumentException.
		switch (ParseAddress(name, f0(), out row, out column, out lastRow, out lastColumn))
		{
			case 1:
				return GetCell(row, column);
			case 2:
				return GetCellByBounds(row, column, lastRow, lastColumn);
		}
		throw new ArgumentException();
	}

	[DebuggerStepThrough]
	public int GetColumnEnd()
	{
		return ColumnEnd;
	}

	public void SetColumnEnd(int value)
	{
		// The column must be in 1..ColumnCount. Column setters call OnCleared, and only when the
		// value changes.
		if (value < 1 || value > sheet.ColumnCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ydedc`,nghuqm$ok *", 2));
		}
		if (value == GetColumnEnd())
		{
			return;
		}
		ColumnEnd = value;
		OnCleared();
	}

	[DebuggerStepThrough]
	public int GetColumnStart()
	{
		return ColumnStart;
	}

	public void SetColumnStart(int value)
	{
		if (value < 1 || value > sheet.ColumnCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ydedc`,nghuqm$ok *", 5));
		}
		if (value == ColumnStart)
		{
			return;
		}
		ColumnStart = value;
		OnCleared();
	}

	[DebuggerStepThrough]
	public int GetRowStart()
	{
		return RowStart;
	}

	public void SetRowStart(int value)
	{
		// The row must be in 1..RowCount. Row setters call OnIdle, and only when the value
		// changes.
		if (value < 1 || value > sheet.RowCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ydedc`,nghuqm$ok *", 7));
		}
		if (value == GetRowStart())
		{
			return;
		}
		RowStart = value;
		OnIdle();
	}

	[DebuggerStepThrough]
	public int GetRowEnd()
	{
		return RowEnd;
	}

	public void SetRowEnd(int value)
	{
		if (value < 1 || value > sheet.RowCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ydedc`,nghuqm$ok *", 3));
		}
		if (value == RowEnd)
		{
			return;
		}
		RowEnd = value;
		OnIdle();
	}

	public CellRange GetActiveCell()
	{
		l();
		RectangleTable.RectangleEntry qz = a();
		if (qz == null)
		{
			return null;
		}
		// The entry is zero-based, so each edge is shifted by one to 1-based.
		return engine.GetRangeByBounds(qz.Top + 1, qz.Left + 1, qz.Bottom + 1, qz.Right + 1);
	}

	/// <summary>
	/// Returns the first cell's measure when every cell holds exactly that value. It returns NaN if
	/// the first value is NaN or any cell differs, so cells 2, 2, 3 give NaN.
	/// </summary>
	public double GetAverageValue()
	{
		l();
		double value = engine.GetMeasure(GetFirstRow(), FirstColumn());
		if (double.IsNaN(value))
		{
			return value;
		}
		int lastRow = GetRowStart();
		for (int row = GetFirstRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = FirstColumn(); column <= lastColumn; column++)
			{
				if (value != engine.GetMeasure(row, column))
				{
					return double.NaN;
				}
			}
		}
		return value;
	}

	public void FillValue(double value)
	{
		l();
		if (IsSingleCell())
		{
			a(value);
			ey();
			return;
		}
		// A wider range clears its mapped entries once, then fills each cell as a single cell.
		ClearMappedEntries();
		int lastRow = GetRowStart();
		for (int row = TopRow(); row <= lastRow; row++)
		{
			int lastColumn = GetColumnEnd();
			for (int column = LeftColumn(); column <= lastColumn; column++)
			{
				GetCell(row, column).FillValue(value);
			}
		}
	}

	public string GetDisplayText()
	{
		l();
		if (IsSingleCell())
		{
			return GetSourceText();
		}
		// A wider range returns what FindCommonValue finds across its cells.
		return FindCommonValue((IList)GetCellList());
	}
}
