/*
 * Removes blocks of used columns or rows by moving the cells after them back, exports a cell range
 * to a DataTable, builds sheet views from the kept records starting at an index, and searches the
 * used range by flag, number, date, time span or text. The multi-result searches call Refresh,
 * query cellStore and convert through ToCellArray. The single-result forms pass firstOnly and
 * return the first element or null.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Valrozo.Documents.Xls;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
	internal void InvalidateRow(int start)
	{
		InvalidateRange(start, 1);
	}

	/// <summary>
	/// Works on columns. start is checked against the workbook column count, and the block covers
	/// columns start through start + count - 1 over the used rows.
	/// </summary>
	internal void InvalidateRange(int start, int count)
	{
		Refresh();
		if (start < 1 || start > base.ownerWorkbook.ColumnCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡덣씥컧묩볫듭럯", 5));
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡덣씥컧묩볫듭럯", 5));
		}
		// Clamps the block to the sheet width; for example, start 250, count 10 and 256 columns
		// give count 6.
		if (start + count > base.ownerWorkbook.ColumnCount())
		{
			count = base.ownerWorkbook.ColumnCount() - start;
		}
		if (count == 0)
		{
			return;
		}
		// The used extents are captured before anything moves, so the shift and the final layout
		// step use the sheet's original bounds.
		int num = minUsedRow;
		int br = base.maxUsedRow;
		int num2 = minUsedColumn;
		int num3 = maxUsedColumn;
		if (num > 0)
		{
			CellRange2 obj = (CellRange2)(object)GetRangeAccess().GetCellByBounds(num, start, br, start + count - 1);
			// Removal throws XlsInvalidRangeException unless HasNoEntries reports true for the
			// block.
			if (!obj.HasNoEntries())
			{
				throw new XlsInvalidRangeException();
			}
			// Rectangle coordinates are zero-based, hence the minus one on the one-based column
			// and used-row numbers.
			Rectangle[] rectangles = new Rectangle[1]
			{
				Rectangle.FromLTRB(start - 1, UsedFirstRow() - 1, start + count - 1, UsedLastRow() - 1)
			};
			Rows.RemoveMatching(rectangles);
			if (CellValues != null)
			{
				CellValues.ApplyRegions(rectangles);
			}
			// Columns right of the block are moved left to begin at start; start 2, count 3 and
			// last used column 10 copy columns 5 to 10 onto column 2.
			if (start < num3)
			{
				num2 = start + count;
				if (num2 <= num3)
				{
					CellRange source = GetRangeAccess().GetCellByBounds(num, num2, br, num3);
					CellRange target = GetRangeAccess().GetCell(num, start);
					a(target, source, PrintFlags.Wrap | PrintFlags.Values2 | PrintFlags.Merged, false);
				}
			}
			if (Protection != null)
			{
				Protection.c(start, count);
			}
		}
		base.ownerWorkbook.GetNames().b(start, gh(), count);
		ShiftCells(start, count, Tier.Standard);
		gy().a(start, count, false, true);
		// Nothing more happens when the used range ends before start. Otherwise only used columns
		// count: start 8, count 5 and last used column 10 pass 3 to InsertColumns.
		if (a6().GetColumnEnd() < start)
		{
			return;
		}
		count = Math.Min(count, num3 - start + 1);
		InsertColumns(true, count);
	}

	internal void InvalidateColumn(int start)
	{
		InvalidateColumnRange(start, 1);
	}

	/// <summary>
	/// Works on rows. The check keeps start + count - 1 within the row count, so with 65536 rows
	/// and count 10 the largest start is 65527.
	/// </summary>
	internal void InvalidateColumnRange(int start, int count)
	{
		Refresh();
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡뜣", 9));
		}
		if (start < 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡덣씥컧묩볫듭럯", 9));
		}
		if (start > base.ownerWorkbook.RowCount() - count + 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡럣딥귧듅딣팥", 9));
		}
		// FirstIndex and LastIndex are zero-based, hence the plus one; empty column extents fall
		// back to column 1.
		CellRow row = cellStore.GetRows();
		int first = row.FirstIndex + 1;
		int last = row.LastIndex + 1;
		int left = minUsedColumn;
		if (left <= 0)
		{
			left = 1;
		}
		int right = maxUsedColumn;
		if (right <= 0)
		{
			right = 1;
		}
		if (first > 0)
		{
			_ = (CellRange2)(object)GetRangeAccess().GetCellByBounds(start, left, start + count - 1, right);
			// first is reused as the first row below the removed block, which is the block moved
			// up to start.
			first = start + count;
			Rectangle[] rectangles = new Rectangle[1]
			{
				Rectangle.FromLTRB(UsedFirstColumn() - 1, start - 1, UsedLastColumn() - 1, start + count - 2)
			};
			Rows.RemoveMatching(rectangles);
			if (first <= last)
			{
				CellRange source = GetRangeAccess().GetCellByBounds(first, left, last, right);
				CellRange target = GetRangeAccess().GetCell(start, left);
				IRefreshable callback = new RefreshCallback(this, start, count);
				a(target, source, PrintFlags.Wrap | PrintFlags.Merged, true, callback);
			}
			if (Protection != null)
			{
				Protection.a(start, count);
			}
		}
		base.ownerWorkbook.GetNames().a(start, gh(), count);
		gy().a(start, count, true, true);
		// Only used rows from start on count: last used row 20, start 18 and count 5 give 3.
		int num = Math.Min(last - start + 1, count);
		if (num > 0)
		{
			UpdateLayout(true, num);
		}
	}

	/// <summary>
	/// Detaches this sheet's handler a from the named style's changed event, only when the workbook
	/// has that style.
	/// </summary>
	internal void WireHandlers()
	{
		if (base.ownerWorkbook.GetStyles().ContainsStyle(Module.Decode("쬹뺣늋", 2)))
		{
			((object)base.ownerWorkbook.GetStyles().e(Module.Decode("쬹뺣늋", 2)).e5() as ItemWrapper3).RemoveChanged(new EventHandler(a));
		}
	}

	/// <summary>
	/// value is in 1/256 units. It is divided by 256, passed through the workbook conversion and
	/// scaled back, and the cast truncates; 2560 goes in as 10.0.
	/// </summary>
	internal int SnapDown(int value)
	{
		return (int)(base.ownerWorkbook.b((double)value / 256.0) * 256.0);
	}

	internal int SnapUp(int value)
	{
		double width = base.ownerWorkbook.e((double)value / 256.0);
		return (int)(base.ownerWorkbook.a(width) * 256.0);
	}

	internal DataTable ToDataTable(CellRange range, CellFlags options)
	{
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡벣", 13));
		}
		// With flag a the header row is left out here and BuildDataTable adds it back, so a range
		// over rows 1 to 10 gives 9 data rows with a header and 10 without.
		int num = ((options & CellFlags.a) != 0) ? 0 : 1;
		int dy = range.FirstRow();
		int bp = range.FirstColumn();
		// A first row or column of 0 yields null instead of a table.
		if (dy == 0)
		{
			return null;
		}
		if (bp == 0)
		{
			return null;
		}
		return BuildDataTable(dy, bp, range.GetRowStart() - dy + num, range.GetColumnEnd() - bp + 1, options);
	}

	internal DataTable BuildDataTable(int firstRow, int firstColumn, int rowCount, int columnCount, CellFlags options)
	{
		if (firstRow < 1 || firstRow > base.ownerWorkbook.RowCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡벣", 17));
		}
		if (firstColumn < 1 || firstColumn > base.ownerWorkbook.ColumnCount())
		{
			throw new ArgumentOutOfRangeException(Module.Decode("쬍빏몑낓륕댗밙뵛됝럟뚡", 17));
		}
		Refresh();
		// Flag a takes column names from the first row and starts data one row lower. Spilled goes
		// to ResolveValue, d enables typed columns and c goes to GetCellKind.
		bool flag = (options & CellFlags.a) != 0;
		bool flag2 = (options & CellFlags.Spilled) != 0;
		bool flag3 = (options & CellFlags.d) != 0;
		bool flag4 = (options & CellFlags.c) != 0;
		DataTable dataTable = new DataTable(gh());
		columnCount = Math.Min(columnCount, base.ownerWorkbook.ColumnCount() - firstColumn + 1);
		rowCount = Math.Min(rowCount + (flag ? 1 : 0), base.ownerWorkbook.RowCount() - firstRow + (flag ? 2 : 1));
		// Typed columns keep their kind so every row converts the same way. Untyped columns stay
		// string and use Weekday.Tuesday.
		Weekday[] array = flag3 ? new Weekday[columnCount] : null;
		int dataRow = flag ? (firstRow + 1) : firstRow;
		for (int i = 0; i < columnCount; i++)
		{
			DataColumn dataColumn = new DataColumn();
			Type type = typeof(string);
			if (flag3)
			{
				Level level = GetCellKind(dataRow, firstColumn + i, flag4);
				Weekday kind = ClassifyCell(level, dataRow, firstColumn + i, rowCount, options);
				type = GetClrType(kind);
				array[i] = kind;
			}
			dataColumn.DataType = type;
			if (flag)
			{
				// Header names come from GetNumberFormat of that column's first-row cell.
				dataColumn.ColumnName = GetRangeAccess().GetCell(firstRow, firstColumn + i).GetNumberFormat();
			}
			dataTable.Columns.Add(dataColumn);
		}
		firstRow = dataRow;
		// The header row was counted in rowCount for the clamp, so it is removed before the data
		// rows are read.
		if (flag)
		{
			rowCount--;
		}
		for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			DataRow row = dataTable.NewRow();
			for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
			{
				Weekday kind2 = (array != null) ? array[columnIndex] : Weekday.Tuesday;
				row[columnIndex] = ResolveValue(firstRow + rowIndex, firstColumn + columnIndex, kind2, flag2);
			}
			dataTable.Rows.Add(row);
		}
		return dataTable;
	}

	/// <summary>
	/// Returns what ff().a gives for the position of the first kept record whose ek() is in
	/// DisplayOptions.DefaultKeys, or 0 if there is none.
	/// </summary>
	internal int FirstMatchIndex()
	{
		int i = 0;
		int count = base.keptRecords.Count;
		while (i < count)
		{
			RecordBase2 record = base.keptRecords[i];
			if (Array.IndexOf<RecordKind2>(DisplayOptions.DefaultKeys, record.ek()) != -1)
			{
				return base.ownerWorkbook.ff().a((IList)base.keptRecords, i);
			}
			i++;
		}
		return 0;
	}

	/// <summary>
	/// Groups the records from index: each b0 collects the s records after it and is queued through
	/// QueueChange when the next b0 or the end arrives, and any other kind stops the scan. For
	/// example, b0, s, s, b0, s gives groups of two and one, and s records before the first b0 join
	/// the first group.
	/// </summary>
	internal void RefreshIndexes(int index)
	{
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ہڛࡏ؉ג֕яОюϙЇΙψɇƏŹÛ", 14));
		}
		bool scanning = true;
		ItemHandle current = null;
		ArrayList arrayList = new ArrayList();
		while (scanning)
		{
			RecordBase2 record = base.keptRecords[index];
			switch (record.ek())
			{
			case RecordKind2.b0:
				if (current != null)
				{
					QueueChange(current, (IList)arrayList);
					arrayList.Clear();
				}
				current = (ItemHandle)(object)record;
				break;
			case RecordKind2.s:
				arrayList.Add(record);
				break;
			default:
				scanning = false;
				break;
			}
			index++;
		}
		if (current != null)
		{
			QueueChange(current, (IList)arrayList);
		}
	}

	internal void CreateView(int index)
	{
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ہڛࡏ؉ג֕яОяϙύ͑́˃ǅŧ", 10));
		}
		aqv = new EntryCollection((IList)base.keptRecords, index);
	}

	internal void CreateHeaderView(int index)
	{
		if (index >= 0)
		{
			CellValues = new NodeCollection3(h7(), (object)this, base.keptRecords, ref index);
			return;
		}
		throw new ArgumentOutOfRangeException(Module.Decode("ڟ֙΍ʉǋó", 11));
	}

	internal void ResetSorter(int index)
	{
		// A negative index is ignored here, while the sibling methods throw.
		if (index >= 0)
		{
			CreateCellEditor().Clear();
			CreateCellEditor().a((IList)base.keptRecords, index);
		}
	}

	internal void CreateScrollState(int index)
	{
		if (index < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ڟ֙΍ʉǋœêǡš", 19));
		}
		int count = base.keptRecords.Count;
		// Header is rebuilt from the first eq or cd record at or after index; if there is none,
		// Header keeps its value.
		for (int i = index; i < count; i++)
		{
			RecordKind2 kind = base.keptRecords[i].ek();
			if (kind == RecordKind2.eq || kind == RecordKind2.cd)
			{
				Header = new CellBuilder(h7(), (object)this, base.keptRecords, i);
				return;
			}
		}
	}

	internal void EnsureSortState(int index)
	{
		if (index >= 0)
		{
			if (columnMap == null)
			{
				columnMap = new ColumnMap(h7(), this);
			}
			columnMap.a((IList)base.keptRecords, index);
		}
	}

	private CellRange[] FindRangesByName(string name)
	{
		Refresh();
		IDictionary names = base.ownerWorkbook.GetSharedStrings().BuildNameMap(name);
		return ToCellArray(cellStore.b(names));
	}

	internal CellRange[] GetRangesByFlags(CellRange range, byte flags, bool exact, bool firstOnly)
	{
		if (range != null)
		{
			Refresh();
			return ToCellArray(cellStore.a(range, flags, exact, firstOnly));
		}
		throw new ArgumentNullException(Module.Decode("ڏҗԟؕԓΙˑ", 15));
	}

	internal CellRange[] GetRangesAt(CellRange range, double value, EntryFlags options, bool firstOnly)
	{
		if (range != null)
		{
			Refresh();
			return ToCellArray(cellStore.a(range, value, options, firstOnly));
		}
		throw new ArgumentNullException(Module.Decode("ڏҗԟؕԓΙˑ", 3));
	}

	internal CellRange[] GetRangesByText(CellRange range, string text, EntryFlags options, bool firstOnly)
	{
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("ڏҗԟؕԓΙˑ", 5));
		}
		// Empty text returns null before Refresh runs.
		if (text == null || text.Length == 0)
		{
			return null;
		}
		Refresh();
		return ToCellArray(cellStore.a(range, text, options, firstOnly));
	}

	internal CellRange[] GetCurrentRanges(bool selected)
	{
		CellRange range = a6();
		// selected maps to flag 1 and otherwise to 0, searched over a6() with no exact match and
		// all results.
		byte flag = 0;
		if (selected)
		{
			flag = 1;
		}
		return GetRangesByFlags(range, flag, false, false);
	}

	internal CellRange[] GetRangesOnDate(DateTime date)
	{
		// The date becomes an Excel serial number so it can be compared with stored numbers.
		double value = InteropHelpers.ToExcelDate(date);
		return GetRangesAtValue(value, EntryFlags.d | EntryFlags.e);
	}

	internal CellRange[] GetRangesForSpan(TimeSpan span)
	{
		double totalDays = span.TotalDays;
		return GetRangesAtValue(totalDays, EntryFlags.d | EntryFlags.e);
	}

	internal CellRange[] GetRangesAtValue(double value, EntryFlags options)
	{
		bool num = (options & EntryFlags.d) == EntryFlags.d;
		bool flag = (options & EntryFlags.e) == EntryFlags.e;
		// Flag d or e is required, or an ArgumentException is thrown.
		if (num || flag)
		{
			return GetRangesAt(a6(), value, options, false);
		}
		throw new ArgumentException(Module.Decode("ڏҗԟؕԓΙːʆӆҐ", 14), Module.Decode("ڏҗԟؕԓΙːʆӆҐ", 14));
	}

	internal CellRange[] GetRangesByPattern(string text, EntryFlags options)
	{
		if (text == null || text.Length == 0)
		{
			return null;
		}
		return GetRangesByText(a6(), text, options, false);
	}

	internal CellRange GetCurrentRange(bool selected)
	{
		CellRange range = a6();
		byte flag = 0;
		if (selected)
		{
			flag = 1;
		}
		CellRange[] array = GetRangesByFlags(range, flag, false, true);
		if (array == null)
		{
			return null;
		}
		return array[0];
	}

	internal CellRange FindRangeOn(DateTime date)
	{
		double value = InteropHelpers.ToExcelDate(date);
		// Only flag e is used, and the search stops at the first match.
		CellRange[] array = GetRangesAt(a6(), value, EntryFlags.e, true);
		if (array == null)
		{
			return null;
		}
		return array[0];
	}

	internal CellRange FindRangeFor(TimeSpan span)
	{
		// Days plus hundredths of a second over 8,640,000 per day, so sub-hundredth milliseconds
		// are dropped. 1 day 6 hours gives 1 + 2,160,000 / 8,640,000 = 1.25.
		double value = (double)span.Days + (double)(span.Hours * 360000 + span.Minutes * 6000 + span.Seconds * 100 + span.Milliseconds / 10) / 8.64E+06;
		CellRange[] array = GetRangesAt(a6(), value, EntryFlags.e, true);
		if (array == null)
		{
			return null;
		}
		return array[0];
	}

	internal CellRange FindRangeAt(double value, EntryFlags options)
	{
		CellRange[] array = GetRangesAt(a6(), value, options, true);
		if (array == null)
		{
			return null;
		}
		return array[0];
	}

	internal CellRange FindRangeByText(string text, EntryFlags options)
	{
		CellRange[] array = GetRangesByText(a6(), text, options, true);
		if (array == null)
		{
			return null;
		}
		return array[0];
	}
}
