using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// The parts of <see cref="Worksheet"/> whose declarations are lost: the used bounds, the name and positions,
/// the workbook under the names the files use for it, and the short names callers use for members that stand
/// in the other pieces under readable names.
/// </summary>
internal partial class Worksheet
{
	/// <summary>How a column of values is typed when a range is read into a table.</summary>
	internal enum CellKind
	{
		General,
		Text,
		Date,
		Time,
		Other = General
	}

	/// <summary>The used area: first row, first column and last column (1-based); the last row is <see cref="SheetBase.maxUsedRow"/>.</summary>
	private int minUsedRow = -1;
	private int minUsedColumn = int.MaxValue;
	private int maxUsedColumn = int.MaxValue;

	private string name;
	private int tabIndex;
	private int sheetIndex;
	private bool selected;
	private SerializationContext sheetFormat;
	private ChangeHandler renamed;
	private LookupTable spansByKey;
	private LookupTable spansByPosition;
	private HyperlinkCollection hyperlinkList;
	private EntryCollection aqv;
	private EntryCollection entryCollection;
	private ZipFileHeader bofRecord;
	private int boundIndex = -1;

	#region Used area

	private int firstUsedRow
	{
		get { return this.minUsedRow; }
		set { this.minUsedRow = value; }
	}

	private int lastUsedRow
	{
		get { return base.maxUsedRow; }
		set { base.maxUsedRow = value; }
	}

	private int firstUsedColumn
	{
		get { return this.minUsedColumn; }
		set { this.minUsedColumn = value; }
	}

	private int lastUsedColumn
	{
		get { return this.maxUsedColumn; }
		set { this.maxUsedColumn = value; }
	}

	internal int UsedFirstRow() { return this.minUsedRow; }
	internal int UsedLastRow() { return base.maxUsedRow; }
	internal int UsedFirstColumn() { return this.minUsedColumn; }
	internal int UsedLastColumn() { return this.maxUsedColumn; }
	internal void ay(int row) { this.minUsedRow = row; }
	internal void aw(int row) { base.maxUsedRow = row; }
	internal void ax(int column) { this.minUsedColumn = column; }
	internal void @as(int column) { this.maxUsedColumn = column; }

	internal int GetFirstRow() { this.Refresh(); return this.minUsedRow; }
	internal int GetLastRow() { this.Refresh(); return base.maxUsedRow; }
	internal int GetFirstColumn() { this.Refresh(); return this.minUsedColumn; }
	internal int GetLastColumn() { this.Refresh(); return this.maxUsedColumn; }
	internal int FirstColumn() { return this.GetFirstColumn(); }
	internal int LastColumn() { return this.GetLastColumn(); }
	internal void SetFirstColumn(int column) { this.minUsedColumn = column; }
	internal void SetLastColumn(int column) { this.maxUsedColumn = column; }

	/// <summary>The used area as a range; the whole first cell when the sheet is empty.</summary>
	internal CellRange a6()
	{
		this.Refresh();
		if (this.minUsedRow < 0 || this.minUsedColumn == int.MaxValue)
		{
			return this.GetRangeAccess().GetCellByBounds(1, 1, 1, 1);
		}
		return this.GetRangeAccess().GetCellByBounds(this.minUsedRow, this.minUsedColumn, base.maxUsedRow, this.maxUsedColumn);
	}

	internal CellRange UsedRange() { return this.a6(); }
	internal CellRange GetUsedRange() { return this.a6(); }

	/// <summary>The range of the whole sheet.</summary>
	internal CellRange GetAllCells()
	{
		this.EnsureActiveRegion(1, 1, base.ownerWorkbook.RowCount(), base.ownerWorkbook.ColumnCount());
		return this.activeRegion;
	}

	/// <summary>Whether no cell of the row, in the used columns, holds a value.</summary>
	private bool HasFreeRow(int row)
	{
		if (this.minUsedColumn == int.MaxValue)
		{
			return true;
		}
		for (int column = this.minUsedColumn; column <= this.maxUsedColumn; column++)
		{
			if ((int)this.ComputeSpan(row, column, false) != 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>Whether a row may be dropped at the bottom of the sheet: it holds no cell but blank default cells.</summary>
	private bool CanMoveRowTo(int row)
	{
		if (row < this.minUsedRow || row > base.maxUsedRow || this.minUsedColumn == int.MaxValue)
		{
			return true;
		}
		int defaultStyle = base.ownerWorkbook.GetDefaultStyleIndex();
		for (int column = this.minUsedColumn; column <= this.maxUsedColumn; column++)
		{
			long key = CellRange2.ToLinearIndex(column, row);
			if (!this.cellStore.i(key))
			{
				continue;
			}
			CellAddress address = this.cellStore.l(key);
			if (address.ek() != RecordKind2.Blank)
			{
				return false;
			}
			int style = address.ShortValue();
			if (style != defaultStyle && style != 0)
			{
				return false;
			}
		}
		return true;
	}

	internal bool IsRowEmpty(int row, bool ignoreBlank)
	{
		if (ignoreBlank)
		{
			return this.CanMoveRowTo(row);
		}
		return this.HasFreeRow(row);
	}

	#endregion

	#region Workbook

	private Document2 workbook
	{
		get { return base.ownerWorkbook; }
	}

	private Document2 Book
	{
		get { return base.ownerWorkbook; }
	}

	private Document2 Parameters
	{
		get { return base.ownerWorkbook; }
	}

	private Document2 Settings
	{
		get { return base.ownerWorkbook; }
	}

	private Document2 document
	{
		get { return base.ownerWorkbook; }
	}

	internal new Document2 Workbook
	{
		get { return base.ownerWorkbook; }
	}

	internal Document2 GetWorkbook() { return base.ownerWorkbook; }
	internal Document2 GetDocument() { return base.ownerWorkbook; }
	internal Document2 GetParentWorkbook() { return base.ownerWorkbook; }
	internal OwnerContext GetOwner() { return this.Owner(); }
	internal OwnerContext GetEnvironment() { return this.Owner(); }

	/// <summary>The file format of the sheet's cell records.</summary>
	internal SerializationContext a1()
	{
		return this.sheetFormat;
	}

	/// <summary>Takes the file format of the workbook the sheet was moved into.</summary>
	internal void a(SerializationContext format)
	{
		this.Refresh();
		this.sheetFormat = format;
	}

	#endregion

	#region Name and positions

	public string GetName()
	{
		return this.name;
	}

	public string gh() { return this.GetName(); }
	internal string GetSheetName() { return this.GetName(); }

	public void SetName(string value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		if (value == this.name)
		{
			return;
		}
		string previous = this.name;
		this.name = value;
		if (previous != null && this.renamed != null)
		{
			this.renamed(this, new ErrorDetail(previous, value, Module.Decode("", 4)));
		}
	}

	public void en(string value) { this.SetName(value); }

	public void AddChanged(ChangeHandler handler)
	{
		this.renamed = (ChangeHandler)Delegate.Combine(this.renamed, handler);
	}

	public void RemoveChanged(ChangeHandler handler)
	{
		this.renamed = (ChangeHandler)Delegate.Remove(this.renamed, handler);
	}

	public void el(ChangeHandler handler) { this.AddChanged(handler); }
	public void em(ChangeHandler handler) { this.RemoveChanged(handler); }

	/// <summary>Tab position among all sheets.</summary>
	public int eo()
	{
		return this.tabIndex;
	}

	public void ep(int value)
	{
		this.tabIndex = value;
	}

	int IRangeSource.GetIndex() { return this.eo(); }
	void IRangeSource.SetIndex(int value) { this.ep(value); }
	internal int GetSheetIndex() { return this.eo(); }

	/// <summary>Position among the worksheets.</summary>
	internal int gt()
	{
		return this.sheetIndex;
	}

	internal void at(int value)
	{
		this.sheetIndex = value;
	}

	/// <summary>Moves the sheet to a tab position.</summary>
	internal void ag(int position)
	{
		base.ownerWorkbook.GetSheets().Resize(this.eo(), position);
	}

	/// <summary>Whether the sheet's tab is selected.</summary>
	internal bool ek()
	{
		return this.selected;
	}

	internal void i(bool value)
	{
		this.selected = value;
	}

	#endregion

	#region Parts

	/// <summary>The NOTE records by their object id.</summary>
	private LookupTable aqx
	{
		get { return this.spansByKey; }
	}

	/// <summary>The NOTE records by their cell, in cell order.</summary>
	private LookupTable aqy
	{
		get { return this.spansByPosition; }
	}

	private LookupTable primaryCache
	{
		get { return this.spansByKey; }
		set { this.spansByKey = value; }
	}

	private LookupTable secondaryCache
	{
		get { return this.spansByPosition; }
		set { this.spansByPosition = value; }
	}

	private LookupTable rangeCache
	{
		get { return this.spansByPosition; }
	}

	private EntryCollection linkedEntries
	{
		get { return this.entryCollection; }
		set { this.entryCollection = value; }
	}

	internal ChangeLog GetChangeLog()
	{
		return this.GetRangeMap();
	}

	internal void ApplyOptions(ItemCollection2 records, bool skipIndex)
	{
		this.SaveRecords(records, skipIndex);
	}

	#endregion

	/// <summary>The vertical page breaks, which the page setup holds.</summary>
	internal PageBreakList GetPageBreaks() { return this.Header.b6(); }

	/// <summary>The used area as the row and column shifts read it: first and last used column, first used row, used rows.</summary>
	private int minColumn { get { return this.minUsedColumn; } }
	private int maxColumn { get { return this.maxUsedColumn; } }
	private int minRow { get { return this.minUsedRow; } }
	private int rowCount { get { return base.maxUsedRow - this.minUsedRow + 1; } }

	internal int MaxColumn() { return base.ownerWorkbook.MaxColumn(); }
}
