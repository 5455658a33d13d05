/*
 * Gives a rectangular cell range its address strings, grouping-level changes, style and format
 * assignment, and checks for whether all its cells agree. Bounds come from TopRow, LeftColumn,
 * GetRowStart and GetColumnEnd, and most public members call l() first. A multi-cell range passes
 * each change on to every CellRange in the cached list from GetCellList. A single cell works on
 * its own record and cursor. Setters that change how a value is shown first save GetCurrentState,
 * then re-run ApplyValue on the value text, then call RefreshState with the saved state.
 */
using System;
using System.Collections;
using System.Drawing;
using Valrozo.Documents.Xls;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
	/// <summary>
	/// Widens the engine's used extents to take in this range. A first row of -1, or a first or
	/// last column of int.MaxValue, counts as unset and is overwritten.
	/// </summary>
	private void PushBoundsToGrid()
	{
		if (this.engine.UsedFirstRow() > this.TopRow() || this.engine.UsedFirstRow() == -1)
		{
			this.engine.ay(this.TopRow());
		}
		if (this.engine.UsedLastRow() < this.GetRowStart())
		{
			this.engine.aw(this.GetRowStart());
		}
		if (this.engine.UsedFirstColumn() > this.LeftColumn() || this.engine.UsedFirstColumn() == int.MaxValue)
		{
			this.engine.ax(this.LeftColumn());
		}
		if (this.engine.UsedLastColumn() < this.GetColumnEnd() || this.engine.UsedLastColumn() == int.MaxValue)
		{
			this.engine.@as(this.GetColumnEnd());
		}
	}

	/// <summary>
	/// Each item is cast to CellRange, so an item of any other type throws InvalidCastException.
	/// </summary>
	internal static void ApplyFlagToItems(IList items, bool flag)
	{
		int i = 0;
		int count = items.Count;
		while (i < count)
		{
			((CellRange)items[i]).SetHidden(flag);
			i++;
		}
	}

	public void SetIndentLevel(int level)
	{
		if (!this.IsSingleCell())
		{
			throw new CryptoException();
		}
		if (level < 0)
		{
			throw new ArgumentOutOfRangeException("A_0", level, "valor de color fuera de rango");
		}
		CellFormat5 format = this.sheet.GetCellFormats().a(level);
		if ((int)format.GetTarget().@as() != 0)
		{
			format = format.Derive();
		}
		else
		{
			format = format.f(this.sheet.GetCellFormats().a((int)this.fn()));
		}
		level = format.GetIndex();
		this.engine.GridCoreAccess().b(this.GetFirstRow(), this.FirstColumn(), level);
		if (this.cursor != null)
		{
			this.cursor.c(level);
		}
	}

	/// <summary>
	/// For example, first=5 and second=2 become first=2 and second=5.
	/// </summary>
	private void SwapBounds(ref int first, ref int second)
	{
		int num = second;
		second = first;
		first = num;
	}

	/// <summary>
	/// ValueKind.Integer walks rows TopRow..GetRowStart through GetItemAt; any other kind walks
	/// columns through GetOrCreateCell. Returns this so calls can be chained, as GetCellAt does.
	/// </summary>
	internal CellRange2 ApplyToEachCell(ValueKind kind, bool increase, bool flag)
	{
		if (increase)
		{
			// Extents are widened only when increasing, so the engine's used area covers every
			// index about to be changed.
			this.PushBoundsToGrid();
		}
		int first;
		int last;
		CellRange2.CellSelector selector;
		if (kind == ValueKind.Integer)
		{
			first = this.TopRow();
			last = this.GetRowStart();
			selector = new CellRange2.CellSelector(this.GetItemAt);
		}
		else
		{
			first = this.LeftColumn();
			last = this.GetColumnEnd();
			selector = new CellRange2.CellSelector(this.GetOrCreateCell);
		}
		for (int index = first; index <= last; index++)
		{
			CellHandle handle = selector(index);
			if (increase)
			{
				// Section index is capped at 7 when increasing and floored at 0 when decreasing.
				// An index of 7 stays 7, and 0 stays 0.
				if (handle.SectionIndex() < 7)
				{
					handle.SetSectionIndex((ushort)(handle.SectionIndex() + 1));
				}
			}
			else if (handle.SectionIndex() > 0)
			{
				handle.SetSectionIndex((ushort)(handle.SectionIndex() - 1));
			}
			// Reaching level 0 always unhides. When increasing, a nonzero level takes its hidden
			// state from flag.
			if (handle.SectionIndex() == 0)
			{
				handle.SetHidden(false);
			}
			else if (increase && (handle.SectionIndex() >= 1 || flag))
			{
				handle.SetHidden(flag);
			}
			// Runs once per visited index, not once per call.
			if (increase && flag)
			{
				this.ApplyDefault(kind);
			}
			else
			{
				this.ApplyPlain(kind);
			}
		}
		return this;
	}

	/// <summary>
	/// Takes the first case that applies: a boolean from AllCellsSatisfy, then the average, then
	/// bx(). Returns null when none applies.
	/// </summary>
	private object ResolveCellValue()
	{
		if (this.AllBordered())
		{
			return this.AllCellsSatisfy();
		}
		if (this.HasValidValues())
		{
			return this.GetAverageValue();
		}
		if (this.HasNumericValue())
		{
			return this.bx();
		}
		return null;
	}

	/// <summary>
	/// Parsing happens only when the sheet's e3() is true. Otherwise the result matches a failed
	/// TryParse: DateTime.MinValue and false.
	/// </summary>
	private bool TryParseDate(string text, out DateTime value)
	{
		bool result;
		if (this.sheet.e3())
		{
			result = DateTime.TryParse(text, out value);
		}
		else
		{
			value = DateTime.MinValue;
			result = false;
		}
		return result;
	}

	/// <summary>
	/// A null or empty table is a no-op. If AllSatisfy rejects the keys, XlsInvalidRangeException
	/// is thrown before anything is repainted.
	/// </summary>
	private void ClearMappedEntries()
	{
		Hashtable hashtable = this.e8();
		if (hashtable == null || hashtable.Count == 0)
		{
			return;
		}
		ICollection keys = hashtable.Keys;
		if (!this.AllSatisfy(keys))
		{
			throw new XlsInvalidRangeException(Excepts.MERGING_INTERSECT);
		}
		this.engine.PaintItems(keys, false);
	}

	/// <summary>
	/// Decreases the level of every row or column in the range without hiding anything, and returns
	/// this range.
	/// </summary>
	public CellRange GetCellAt(ValueKind kind)
	{
		this.l();
		return this.ApplyToEachCell(kind, false, false);
	}

	public void InvalidateRegion()
	{
		this.l();
		// Each bound is shifted down by one, so rows 2–4 and columns 2–4 give (1,1)-(3,3). A
		// single cell yields width and height 0.
		Rectangle r = Rectangle.FromLTRB(this.LeftColumn() - 1, this.TopRow() - 1, this.GetColumnEnd() - 1, this.GetRowStart() - 1);
		this.engine.GetRangeMap().Clear(r);
	}

	/// <summary>
	/// Does nothing unless ff() is a CellBuffer, and only then is a null array rejected. The tokens
	/// are written back only when the parser reports a change.
	/// </summary>
	public void ApplyFormatIndexes(int[] indexes)
	{
		CellBuffer buffer = this.ff() as CellBuffer;
		if (buffer != null)
		{
			if (indexes == null)
			{
				throw new ArgumentNullException(nameof(indexes));
			}
			FormulaToken[] array = buffer.j();
			if (this.sheet.GetParser().b(array, indexes))
			{
				buffer.a(array);
			}
		}
	}

	/// <summary>
	/// fb() runs after all four bounds are set.
	/// </summary>
	public void SetBounds(int top, int left, int bottom, int right)
	{
		this.g(top);
		this.l(left);
		this.SetRowStart(bottom);
		this.SetColumnEnd(right);
		this.fb();
	}

	/// <summary>
	/// When a cursor exists, ff() must yield a CellAddress, or the cast throws.
	/// </summary>
	public void CommitLayout()
	{
		if (this.cursor != null)
		{
			CellAddress address = (CellAddress)this.ff();
			this.cursor.c((int)address.ShortValue());
		}
	}

	/// <summary>
	/// Stores the source's top row and left column minus one. The checksum is copied only when mode
	/// is -1.
	/// </summary>
	private void CopyAnchorTo(CellAddress target, CellRange2 source, int mode)
	{
		target.LeftValue(source.TopRow() - 1);
		target.RightValue(source.LeftColumn() - 1);
		if (mode == -1)
		{
			target.SetChecksum(source.fn());
		}
	}

	/// <summary>
	/// State is read before the value is reapplied, so RefreshState can compare against the earlier
	/// kind.
	/// </summary>
	internal void OnContentChanged(object sender, EventArgs e)
	{
		CellRange2.CellKind state = this.GetCurrentState();
		string text = this.GetValueText();
		this.ApplyValue(text, text);
		this.RefreshState(state);
	}

	public string SheetQualifiedAddress()
	{
		this.l();
		return this.engine.BuildTitle() + '.' + this.FormatAddress();
	}

	public string SheetQualifiedRange()
	{
		return this.engine.BuildTitle() + '.' + this.RangeText();
	}

	/// <summary>
	/// A single cell returns one address; a larger range joins its top-left and bottom-right
	/// corners with a colon.
	/// </summary>
	public string RangeText()
	{
		string text = string.Empty;
		string text2 = Handle(this.LeftColumn(), this.TopRow());
		if (this.IsSingleCell())
		{
			return text + text2;
		}
		string text3 = Handle(this.GetColumnEnd(), this.GetRowStart());
		return text + text2 + ':' + text3;
	}

	public string FormatAddress()
	{
		this.l();
		return FormatRangeAddress(this.TopRow(), this.LeftColumn(), this.GetRowStart(), this.GetColumnEnd());
	}

	public string SheetQualifiedCorner()
	{
		this.l();
		return this.engine.BuildTitle() + '.' + this.CornerAddress();
	}

	public string CornerAddress()
	{
		this.l();
		// Rows 3–5 and columns 2–4 give "R3C2:R5C4".
		string text = string.Format("R{0}C{1}", this.GetFirstRow(), this.FirstColumn());
		if (!this.IsSingleCell())
		{
			text = text + ':' + string.Format("R{0}C{1}", this.GetRowStart(), this.GetColumnEnd());
		}
		return text;
	}

	private OwnerContext ColumnStore()
	{
		return this.engine.h9();
	}

	public OwnerContext RowStore()
	{
		return this.engine.h7();
	}

	public bool HasNoEntries()
	{
		return this.CollectCells(null);
	}

	/// <summary>
	/// Scans in row-major order and returns false at the first cell the engine reports as having no
	/// value.
	/// </summary>
	public bool AllCellsSatisfy()
	{
		this.l();
		int row = this.GetFirstRow();
		int lastRow = this.GetRowStart();
		while (row <= lastRow)
		{
			int column = this.FirstColumn();
			int lastColumn = this.GetColumnEnd();
			while (column <= lastColumn)
			{
				if (!this.engine.HasValue(row, column))
				{
					return false;
				}
				column++;
			}
			row++;
		}
		return true;
	}

	public void SetVisible(bool visible)
	{
		this.l();
		// Runs first, so an intersecting merge throws before any cell's visibility changes.
		this.ClearMappedEntries();
		if (this.IsSingleCell())
		{
			this.i(visible);
			this.ey();
			return;
		}
		ArrayList arrayList = this.GetCellList();
		int i = 0;
		int count = arrayList.Count;
		while (i < count)
		{
			(arrayList[i] as CellRange).SetVisible(visible);
			i++;
		}
	}

	public BorderSetCore Format()
	{
		this.l();
		return this.LayoutView().Handle();
	}

	/// <summary>
	/// Returns the position of the current name in CellStyle3.Names as a ChartElement, or null if
	/// the name is not in the list.
	/// </summary>
	public ChartElement? AlignmentIndex()
	{
		string name = this.GetItemName();
		int index = Array.IndexOf<string>(CellStyle3.Names, name);
		return index < 0 ? null : new ChartElement?((ChartElement)index);
	}

	/// <summary>
	/// value must be non-null, or .Value throws InvalidOperationException, and its index must fall
	/// inside Names.
	/// </summary>
	public void AlignmentIndex(ChartElement? value)
	{
		string name = CellStyle3.Names[(int)value.Value];
		this.SetItemName(name);
	}

	/// <summary>
	/// Returns -1 for any range of more than one cell.
	/// </summary>
	internal long CellKey()
	{
		if (this.IsSingleCell())
		{
			return ToLinearIndex(this.LeftColumn(), this.TopRow());
		}
		return -1L;
	}

	internal string CellKeyText()
	{
		if (this.IsSingleCell())
		{
			return FormatAddress(this.LeftColumn(), this.TopRow());
		}
		return null;
	}

	/// <summary>
	/// The list is built at most once, while cacheLoaded is false. A null cache after that throws.
	/// Callers get a fresh array, not the cache.
	/// </summary>
	public CellRange[] GetCells()
	{
		this.l();
		if (this.cellCache == null && !this.cacheLoaded)
		{
			this.BuildCellList();
		}
		if (this.cellCache == null)
		{
			throw new ArgumentNullException();
		}
		return (CellRange[])this.cellCache.ToArray(typeof(CellRange));
	}

	/// <summary>
	/// Counts the cells: rows 2–4 by columns 1–3 gives 3 × 3 = 9.
	/// </summary>
	public int Version()
	{
		return (this.GetRowStart() - this.TopRow() + 1) * (this.GetColumnEnd() - this.LeftColumn() + 1);
	}

	internal ArrayList GetCellList()
	{
		this.l();
		if (this.cellCache == null && !this.cacheLoaded)
		{
			this.BuildCellList();
		}
		if (this.cellCache == null)
		{
			throw new ArgumentNullException();
		}
		return this.cellCache;
	}

	/// <summary>
	/// A multi-cell range gets a new ItemGroup on every call. A single cell creates its cursor
	/// lazily through SyncCursor.
	/// </summary>
	public CellView LayoutView()
	{
		this.l();
		if (!this.IsSingleCell())
		{
			return new ItemGroup(this);
		}
		if (this.cursor == null)
		{
			this.SyncCursor();
		}
		return this.cursor;
	}

	public void ApplyLayout(CellView view)
	{
		this.l();
		if (this.IsSingleCell())
		{
			this.ey();
			CellRange2.CellKind state = this.GetCurrentState();
			ushort num;
			// An ItemEditor supplies its format index directly. Any other view is resolved by
			// title, and a null view falls back to the first style name.
			if (view is ItemEditor)
			{
				num = (ushort)(view as ItemEditor).Resume().GetIndex();
			}
			else
			{
				string name = view == null ? CellStyle3.Names[0] : view.Title();
				CellStyle3 style = (CellStyle3)this.sheet.GetStyles().e(name);
				num = (ushort)style.Resume().GetIndex();
			}
			this.a(num);
			RecordBase2 record = this.ff();
			// The value text is re-applied only when there is no record or the record kind is
			// Merged.
			if (record == null || record.ek() == RecordKind2.Merged)
			{
				string text = this.GetValueText();
				this.ApplyValue(text, text);
			}
			this.RefreshState(state);
			return;
		}
		ArrayList arrayList = this.GetCellList();
		int i = 0;
		int count = arrayList.Count;
		while (i < count)
		{
			(arrayList[i] as CellRange).ApplyLayout(view);
			i++;
		}
	}

	public string GetItemName()
	{
		this.l();
		if (this.IsSingleCell())
		{
			return this.GetFormatCode();
		}
		return GetCommonName(this.GetCellList());
	}

	public void SetItemName(string name)
	{
		this.l();
		if (this.IsSingleCell())
		{
			CellRange2.CellKind state = this.GetCurrentState();
			if (name == null)
			{
				name = CellStyle3.Names[0];
			}
			this.f(name);
			string text = this.GetValueText();
			this.ApplyValue(text, text);
			this.RefreshState(state);
			this.ey();
			return;
		}
		ArrayList arrayList = this.GetCellList();
		int i = 0;
		int count = arrayList.Count;
		while (i < count)
		{
			(arrayList[i] as CellRange).SetItemName(name);
			i++;
		}
	}

	/// <summary>
	/// Falls back to CellKind.Integer when the cell has no record.
	/// </summary>
	internal CellRange2.CellKind GetCurrentState()
	{
		if (this.ff() != null)
		{
			return (CellRange2.CellKind)this.ff().ek();
		}
		return CellRange2.CellKind.Integer;
	}

	public int FirstColumn()
	{
		this.l();
		return this.LeftColumn();
	}

	/// <summary>
	/// A single column reads its column data, with 0 when none exists. Otherwise it compares the
	/// top-row cells of every column and returns -1 on the first mismatch.
	/// </summary>
	public int FindFirstMatchIndex()
	{
		this.l();
		int firstColumn = this.LeftColumn();
		int lastColumn = this.GetColumnEnd();
		if (firstColumn == lastColumn)
		{
			CellData data = this.engine.GetColumns2()[firstColumn];
			if (data == null)
			{
				return 0;
			}
			return data.h();
		}
		int row = this.TopRow();
		int first = this.GetCell(row, firstColumn).FindFirstMatchIndex();
		for (int column = firstColumn + 1; column <= lastColumn; column++)
		{
			if (first != this.GetCell(row, column).FindFirstMatchIndex())
			{
				return -1;
			}
		}
		return first;
	}

	public CellRange[] GetColumnRanges()
	{
		this.l();
		// Column 0, or a left column past ColumnCount, yields an empty array. Otherwise there is
		// one full-height range per column.
		if (this.LeftColumn() == 0)
		{
			return new CellRange[0];
		}
		if (this.LeftColumn() > this.sheet.ColumnCount())
		{
			return new CellRange[0];
		}
		CellRange[] array = new CellRange[this.GetColumnEnd() - this.LeftColumn() + 1];
		for (int column = this.LeftColumn(); column <= this.GetColumnEnd(); column++)
		{
			array[column - this.LeftColumn()] = this.engine.GetRangeAccess().GetCellByBounds(this.TopRow(), column, this.GetRowStart(), column);
		}
		return array;
	}

	/// <summary>
	/// Returns the scale shared by every column from ColumnStart to ColumnEnd, or double.MinValue
	/// as soon as any column differs.
	/// </summary>
	public double GetMinimumValue()
	{
		this.l();
		double result = double.MinValue;
		if (this.ColumnStart == this.ColumnEnd)
		{
			return this.engine.GetScale(this.ColumnStart);
		}
		result = this.engine.GetScale(this.ColumnStart);
		int num = this.ColumnStart + 1;
		while (num <= this.ColumnEnd)
		{
			if (result != this.engine.GetScale(num))
			{
				return double.MinValue;
			}
			num++;
		}
		return result;
	}
}
