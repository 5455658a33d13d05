/*
 * Writes the worksheet into an ItemCollection2 in a fixed record order. A row index is reserved
 * before the cell data and filled with cell offsets after it, and column widths are written as
 * runs of equal column records. It also sets cell values, errors, styles and column widths,
 * creating column or cell records on demand.
 */
using System;
using System.Collections;

internal partial class Worksheet
{
	private void SaveRecords(ItemCollection2 records, bool skipIndex)
	{
		// aqx and aqy are cleared before and after writing, so nothing from an earlier save
		// carries over.
		if (aqx != null)
		{
			aqx.Clear();
			aqy.Clear();
		}

		if (records == null)
			throw new ArgumentNullException(Module.Decode("", 15));

		// Until the sheet is materialized and its views are ready, the records go to b instead.
		if (!IsMaterialized())
		{
			b(records);
			return;
		}

		if (!AreViewsReady())
		{
			b(records);
			return;
		}

		GetBof().CompressionMethod = ZipFileHeader.CompressionMethod2.Buffered;
		records.AddItem((IArchiveWriter)bofRecord);

		LayoutInfo index = null;
		// Rows are indexed in blocks of 32, rounded up, so 70 used rows give 3 blocks.
		int rowCount = base.maxUsedRow - minUsedRow + 1;
		int blockCount = 0;
		if (rowCount > 0)
		{
			blockCount = rowCount / 32;
			if (rowCount % 32 != 0)
				blockCount++;
		}

		if (!skipIndex)
		{
			index = (LayoutInfo)RecordFactory2.Create(RecordKind2.da);
			index.a(new int[blockCount]);
			// Row extents both -1 mark no rows and write 0. Otherwise the first row is stored
			// zero-based and the last as is, so rows 3 to 10 store 2 and 10.
			index.a(base.maxUsedRow == minUsedRow && minUsedRow == -1 ? 0 : minUsedRow - 1);
			index.b(base.maxUsedRow == minUsedRow && minUsedRow == -1 ? 0 : base.maxUsedRow);
			records.AddItem((IArchiveWriter)index);
		}

		base.ownerWorkbook.ff().a(records);
		records.AddItem((IArchiveWriter)Header);

		if (aqv != null)
			aqv.CopyTo(records);

		t(records);
		DefColWidthRecord zoom = (DefColWidthRecord)RecordFactory2.Create(RecordKind2.cc);
		zoom.a((ushort)zoomFactor);
		records.AddItem((IArchiveWriter)zoom);
		WriteColumnInfos(records);
		dataBinding.a(records);

		if (bands != null)
			records.CopyFromList((IList)bands);

		SensorRecord bounds = (SensorRecord)RecordFactory2.Create(RecordKind2.cf);
		bounds.SetLength(base.maxUsedRow == minUsedRow && minUsedRow == -1 ? 0 : base.maxUsedRow);
		// Column extents of int.MaxValue mark no used columns in the same way.
		bounds.SetHigh(maxUsedColumn == minUsedColumn && minUsedColumn == int.MaxValue ? (ushort)0 : (ushort)maxUsedColumn);
		bounds.SetStart(base.maxUsedRow == minUsedRow && minUsedRow == -1 ? 0 : minUsedRow - 1);
		bounds.SetLow(maxUsedColumn == minUsedColumn && minUsedColumn == int.MaxValue ? (ushort)0 : (ushort)(minUsedColumn - 1));
		records.AddItem((IArchiveWriter)bounds);

		ArrayList offsets = new ArrayList();
		// cellStore fills offsets while writing cells; only then can the reserved index record
		// receive them.
		cellStore.a(records, offsets);

		if (!skipIndex)
			index.a(offsets);

		i(records);

		if (deferredList != null)
			records.CopyFromList((IList)deferredList);

		if (columnMap != null)
			columnMap.a(records);

		w(records);
		x(records);
		s(records);

		if (Comments != null)
		{
			// Comments gets 3 when ch() and GetScrollCount() are both 0, 2 when only ch() is 0,
			// and 1 when only the scroll count is 0. Otherwise its value is kept.
			if (ch() == 0 && GetScrollCount() == 0)
				Comments.SetOffset8((ushort)3);
			else if (ch() == 0)
				Comments.SetOffset8((ushort)2);
			else if (GetScrollCount() == 0)
				Comments.SetOffset8((ushort)1);

			records.AddItem((IArchiveWriter)Comments);
		}

		// The row list is rebuilt so dirtyFrames is current before it is copied.
		RebuildRowList();
		records.CopyFromList((IList)dirtyFrames);

		if (Protection != null)
			Protection.a(records);

		records.AddItem((IArchiveWriter)RecordFactory2.Create(RecordKind2.ft));

		if (hyperlinkList != null)
			hyperlinkList.ApplyToEach(records);

		SaveRows(records);
		SaveCellValues(records);
		u(records);
		r(records);
		v(records);
		SaveMerges(records);
		// The ck record is always written last.
		records.AddItem((IArchiveWriter)RecordFactory2.Create(RecordKind2.ck));

		if (aqx != null)
		{
			aqx.Clear();
			aqy.Clear();
		}
	}

	internal void WriteColumnInfos(ItemCollection2 records)
	{
		if (records == null)
			throw new ArgumentNullException(Module.Decode("", 15));

		// Columns after the last run get one record up to index 255 with the snapped default width
		// bo() and the default style. With no runs, WriteColumnRuns returns 0, so this record
		// starts at 1.
		int lastColumn = WriteColumnRuns(records);
		if (lastColumn >= 255)
			return;

		CellData info = (CellData)RecordFactory2.Create(RecordKind2.bz);
		info.SetMaxSize((ushort)(lastColumn + 1));
		info.d((ushort)255);
		info.SetSectionIndex((ushort)SnapDown((int)(bo() * 256d)));
		info.e((ushort)base.ownerWorkbook.GetDefaultStyleIndex());
		records.AddItem((IArchiveWriter)info);
	}

	internal void SaveRows(ItemCollection2 records)
	{
		Rows.ApplyTo(records);
	}

	internal void SaveCellValues(ItemCollection2 records)
	{
		if (records == null)
			throw new ArgumentNullException(Module.Decode("", 3));

		if (CellValues == null)
			return;

		for (int index = 0, count = CellValues.Count; index < count; index++)
			CellValues.GetNodeAt(index).Save(records);
	}

	private void SaveMerges(ItemCollection2 records)
	{
		if (records == null)
			throw new ArgumentNullException(Module.Decode("", 12));

		if (Merges == null || Merges.Count == 0)
			return;

		records.Add(((ExtendedRecord2)RecordFactory2.Create(RecordKind2.fd)).Clone());

		for (int index = 0, count = Merges.Count; index < count; index++)
		{
			Entry2 entry = (Entry2)RecordFactory2.Create(RecordKind2.ev);
			Region2 region = Merges[index];
			entry.a(region.Key);
			entry.a(region);
			records.AddItem((IArchiveWriter)entry);
		}
	}

	internal void SaveRecordsWithoutIndex(ItemCollection2 records)
	{
		SaveRecords(records, true);
	}

	/// <summary>
	/// Scans the 256 column slots for runs of adjacent records that CompareTo as equal, and writes
	/// one clone per run with its width snapped down. Equal records at 3, 4 and 5 and a different
	/// one at 6 end a run at 5, and the next scan starts at 6.
	/// </summary>
	internal int WriteColumnRuns(ItemCollection2 records)
	{
		int first = 1;
		int last = 1;
		CellData current = null;
		CellData next = null;

		while (first <= 256)
		{
			while (first <= 256)
			{
				current = cells[first];
				if (current != null)
					break;
				first++;
			}

			if (current == null)
				break;

			last = first;
			do
			{
				last++;
				next = cells[last];
				if (current.CompareTo(next) != 0)
					next = null;
			}
			while (last <= 256 && next != null);

			// The loop stops one past the run, so last steps back to the final equal slot.
			if (next == null)
			{
				last--;
				next = cells[last];
			}

			CellData record = (CellData)current.Clone();
			if (first != last)
				record.d((ushort)next.i());

			record.SetSectionIndex((ushort)SnapDown((int)record.k()));
			records.AddItem((IArchiveWriter)record);
			first = last + 1;
		}

		// Returns the final run's end less one, the zero-based index of the last written column.
		return last - 1;
	}

	internal override void i(ItemCollection2 records)
	{
		if (records == null)
			throw new ArgumentNullException(Module.Decode("", 7));

		base.i(records);

		// aqy's items follow the base records unless Owner().h() has TextAlignment.c set.
		if ((Owner().h() & TextAlignment.c) == TextAlignment.c)
			return;

		if (aqy == null)
			return;

		records.AddFromCollection(aqy.l());
	}

	internal void SetActiveCell(CellRange range)
	{
		if (range == null)
			throw new ArgumentNullException(Module.Decode("", 4));

		Refresh();
		GetOwner2().c(range);
		RebuildRowList();

		// The selection frame is the dirtyFrames entry whose h() equals the Comments offset, or 0
		// when there are no Comments.
		int pane = Comments != null ? Comments.GetOffset8() : 0;
		ColumnWidth selection = null;
		for (int index = 0, count = dirtyFrames.Count; index < count; index++)
		{
			ColumnWidth candidate = dirtyFrames[index] as ColumnWidth;
			if (candidate.h() == pane)
			{
				selection = candidate;
				break;
			}
		}

		// The active cell is stored zero-based, as both the position and a one-cell span.
		int column = range.FirstColumn() - 1;
		int row = range.FirstRow() - 1;
		selection.c((ushort)column);
		selection.b((ushort)row);
		ColumnWidth.RangeSpan span = new ColumnWidth.RangeSpan((ushort)row, (ushort)row, (byte)column, (byte)column);
		selection.a(0, span);
	}

	private void FillRegionFormula(StoredRecord region)
	{
		Refresh();
		// One numeric token is made at the region's top-left, and each cell gets its own clone.
		FormulaToken token = CellRecordFactory.Instance.CreateWithKind(TokenKind3.Numeric, region.Depth(), region.Top());
		int lastColumn = region.Offset();
		int lastRow = region.Weight();
		int firstColumn = region.Depth();
		int firstRow = region.Top();

		for (int column = firstColumn; column <= lastColumn; column++)
		{
			for (int row = firstRow; row <= lastRow; row++)
			{
				// Region coordinates are zero-based, while the store key and GetCell take
				// one-based numbers.
				long key = CellRange2.ToLinearIndex(row + 1, column + 1);
				CellBuffer buffer = (CellBuffer)RecordFactory2.Create(RecordKind2.Merged);
				((DataRecordBase)buffer).LeftValue(column);
				((DataRecordBase)buffer).RightValue(row);
				buffer.e(true);
				buffer.d(true);
				buffer.Entries(new FormulaToken[] { (FormulaToken)token.Clone() });
				cellStore.c(key, (CellAddress)buffer);
				((CellRange2)GetRangeAccess().GetCell(column + 1, row + 1)).CommitLayout();
			}
		}

		// Widening by both corners puts the whole region inside the used bounds.
		ExpandBounds(firstColumn + 1, firstRow + 1);
		ExpandBounds(lastColumn + 1, lastRow + 1);
	}

	internal void SetBlank(int row, int column)
	{
		CreateBlankCell(row, column);
	}

	private void CreateBlankCell(int row, int column)
	{
		int index = ResolveIndex(row, column);
		RecordBase2 record = ApplyCellStyle(RecordKind2.g, row, column, index);
		// AssignRecord takes the column before the row.
		AssignRecord(column, row, record);
	}

	internal void SetBoolean(int row, int column, bool value)
	{
		int index = ResolveIndex(row, column);
		ArrayValue cell = (ArrayValue)ApplyCellStyle(RecordKind2.Linked, row, column, index);
		// The same record kind holds booleans with a(false) and error codes with a(true), as in
		// SetError.
		cell.a(false);
		cell.a((byte)(value ? 1 : 0));
		AssignRecord(column, row, (RecordBase2)cell);
	}

	internal void ApplyColumnWidth(int column, double width)
	{
		if (column < 1 || column > base.ownerWorkbook.ColumnCount())
			throw new ArgumentOutOfRangeException(Module.Decode("", 3), column, Module.Decode("", 3));

		// An unchanged width returns before any column record is created.
		if (GetScale(column) == width)
			return;

		CellData info = cells[column];
		// A missing record is created for this column alone, at zero-based position column - 1,
		// with the default style and width.
		if (info == null)
		{
			info = (CellData)RecordFactory2.Create(RecordKind2.bz);
			ushort position = (ushort)(column - 1);
			info.d(position);
			info.SetMaxSize(position);
			info.e((ushort)base.ownerWorkbook.GetDefaultStyleIndex());
			info.SetSectionIndex((ushort)(Owner().p() * 256d));
			cells[column] = info;
		}

		if (width != 0d)
		{
			// Widths are stored in 1/256 units, so 8.43 becomes 2158 after truncation. A width of
			// 0 hides the column instead.
			info.SetSectionIndex((ushort)(width * 256d));
			SetMinimumColumn(column);
			OnValueChanged(column, width);
		}
		else
		{
			info.SetHidden(true);
		}

		go();
	}

	internal void ApplyColumnWidthPixels(int column, int pixels)
	{
		Refresh();
		double width = ToPixels(pixels);
		ApplyColumnWidth(column, width);
	}

	internal void SetColumnStyle(int column, CellView style)
	{
		// Passing cells as IList selects the overload that treats a null slot as missing.
		ApplyStyleRange(column, column, style, (IList)cells, new CellFactory(CreateCellAt), false);
		SetMinimumRow(column);
	}

	internal void SetColumnsStyle(int first, int last, CellView style)
	{
		Refresh();
		ushort key = (ushort)ResolveKey(style);

		for (int column = first; column <= last; column++)
		{
			CellHandle handle = cells[column];
			if (handle == null)
				handle = CreateCellAt(column);
			handle.SetLevel(key);
		}

		SetMinimumColumn(first);
		SetMinimumColumn(last);
	}

	private int ApplyStyleRange(int first, int last, CellView style, IDictionary handles, CellFactory factory, bool force)
	{
		Refresh();
		int key = ResolveKey(style);

		for (int index = first; index <= last; index++)
		{
			// Missing handles come from factory, so every index from first to last ends up with
			// the style key.
			CellHandle handle = handles.Contains(index) ? (CellHandle)handles[index] : factory(index);
			handle.SetLevel((ushort)key);
		}

		return key;
	}

	private int ApplyStyleRange(int first, int last, CellView style, IList handles, CellFactory factory, bool force)
	{
		Refresh();
		int key = ResolveKey(style);

		for (int index = first; index <= last; index++)
		{
			CellHandle handle = handles[index] != null ? (CellHandle)handles[index] : factory(index);
			handle.SetLevel((ushort)key);
		}

		return key;
	}

	internal void SetRowStyle(int row, CellView style)
	{
		ushort key = (ushort)ResolveKey(style);
		SetMinimumRow(row);
		// SetMinimumRow gets the one-based row, and GetSnapshot gets it zero-based.
		row--;
		GetSnapshot(row, true).c(key);
	}

	internal void SetRowsStyle(int first, int last, CellView style)
	{
		ushort key = (ushort)ResolveKey(style);
		SetMinimumRow(first);
		SetMinimumRow(last);
		first--;
		last--;

		for (int row = first; row <= last; row++)
			GetSnapshot(row, true).c(key);
	}

	internal void SetErrorValue(int row, int column, string text)
	{
		// Only text starting with '#' is accepted as an error value.
		if (text == null || text.Length == 0 || text[0] != '#')
			throw new ArgumentOutOfRangeException(Module.Decode("", 16));

		SetError(row, column, text, false);
	}

	internal void SetError(int row, int column, string text, bool allowText)
	{
		// Text not found in the error table throws unless allowText is set; with allowText it is
		// stored as a text cell.
		object code = ExcelReferenceParser.e()[text];
		if (code == null)
		{
			if (!allowText)
				throw new ArgumentOutOfRangeException(Module.Decode("", 5));

			StoreTextCell(row, column, text);
			return;
		}

		int index = ResolveIndex(row, column);
		ArrayValue cell = (ArrayValue)ApplyCellStyle(RecordKind2.Linked, row, column, index);
		cell.a(true);
		cell.a((byte)(int)code);
		AssignRecord(column, row, (RecordBase2)cell);
	}

	internal void SetCellText(int row, int column, string text)
	{
		SetCellText(row, column, text, false);
	}
}
