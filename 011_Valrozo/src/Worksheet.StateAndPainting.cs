/*
 * Worksheet loading and lifecycle: records read from a stored workbook arrive one at a time in
 * AddNode, which routes them into the cells column array, merges, pending and deferred lists and a
 * shared keptRecords list. For several record kinds it also remembers their first position in
 * index fields that start at -1. Refresh later builds the sheet's views from those positions once
 * and marks the sheet ready; most operations call it before touching cellStore. ClearState resets
 * the remembered positions for a new load, and ReleaseResources clears the sheet's collections and
 * ends with Dispose.
 */
using System;
using System.Collections;
using System.Drawing;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
	/// <summary>
	/// Stores a column record in cells, resetting its style to the workbook default first when
	/// restyle is set. When b() equals i() the record itself goes into cells[b()+1]; otherwise one
	/// clone per value from b() to i() is stored at cells[value+1] with b and d set to that value,
	/// so each slot owns its own copy. For b() 2 and i() 4, slots 3, 4 and 5 are filled.
	/// </summary>
	internal void SplitRange(CellData cell, bool restyle)
	{
		if (cell == null)
		{
			throw new ArgumentNullException(Module.Decode("14181", 1));
		}
		if (restyle)
		{
			cell.e((ushort)base.ownerWorkbook.GetDefaultStyleIndex());
		}
		cell.c((ushort)SnapUp((int)cell.k()));
		cell.d();
		if (cell.b() == cell.i())
		{
			cells[cell.b() + 1] = cell;
			return;
		}
		for (int num = cell.b(); num <= cell.i(); num++)
		{
			CellData val = (CellData)cell.Clone();
			val.b((ushort)num);
			val.d((ushort)num);
			cells[num + 1] = val;
		}
	}

	/// <summary>
	/// Returns at once when AreViewsReady or IsMaterializing reports true, so repeated calls cost
	/// little; t(true) and t(false) bracket the work. With an XML part only its comments part is
	/// loaded; otherwise, unless the sheet is modified, the buffer is flushed and the scroll, sort
	/// and sorter state are built before the views.
	/// </summary>
	internal override void Refresh()
	{
		if (AreViewsReady() || IsMaterializing())
		{
			return;
		}
		base.t(true);
		if (xmlPart != null)
		{
			xmlPart.LoadCommentsPart(this);
		}
		else if (!IsModified())
		{
			int num = FirstMatchIndex();
			FlushBuffer();
			CreateScrollState(num);
			EnsureSortState(anchorIndex);
			ResetSorter(lastNodeIndex);
			// A position of -1 means AddNode has not seen that record kind since the last
			// ClearState, so no view is built for it.
			if (lastCellIndex >= 0)
			{
				RefreshIndexes(lastCellIndex);
			}
			if (lastColumnIndex >= 0)
			{
				CreateHeaderView(lastColumnIndex);
			}
			if (lastRowIndex >= 0)
			{
				CreateView(lastRowIndex);
			}
		}
		// w and v are set in every branch, even when a modified sheet skipped building its views.
		base.w(true);
		base.v(true);
		base.t(false);
	}

	/// <summary>
	/// After the base state is applied, the rows collection receives maxUsedRow through g.
	/// </summary>
	internal override void ApplyState(SensorRecord state)
	{
		base.ApplyState(state);
		cellStore.GetRows().g(base.maxUsedRow);
	}

	/// <summary>
	/// A null entry throws and an entry whose b() is null is ignored; Merges is created on first
	/// use before the region from b() is passed to GetOrAddRegion.
	/// </summary>
	private void RouteEntry(Entry2 entry)
	{
		if (entry == null)
		{
			throw new ArgumentNullException(Module.Decode("14181", 6));
		}
		if (entry.b() == null)
		{
			return;
		}
		if (Merges == null)
		{
			Merges = new RegionCollection(h7(), this);
		}
		Merges.GetOrAddRegion(entry.b());
	}

	/// <summary>
	/// Only index 1 combined with one of the listed record kinds is handled here; every other case
	/// goes to the base class. A handled record is read into cellStore by the four-argument a,
	/// unless h7().f() holds, no writer is given and the three-argument a returns true. The index
	/// is returned unchanged either way.
	/// </summary>
	internal override int ResolveIndex(RecordReader reader, int index, ControlSite site, bool append, Hashtable map, IBlockWriter writer)
	{
		RecordKind2 kind = reader.PeekRecord();
		if (index != 1)
		{
			return base.ResolveIndex(reader, index, site, append, map, writer);
		}
		switch (kind)
		{
		case RecordKind2.Merged:
		case RecordKind2.@do:
		case RecordKind2.dn:
		case RecordKind2.e2:
		case RecordKind2.Protected:
		case RecordKind2.g:
		case RecordKind2.Dirty:
		case RecordKind2.Locked:
		case RecordKind2.Linked:
		case RecordKind2.fi:
		case RecordKind2.e0:
		case RecordKind2.a:
		case RecordKind2.Ephemeral:
			break;
		default:
			return base.ResolveIndex(reader, index, site, append, map, writer);
		}
		if (h7().f() && writer == null && cellStore.a(activeLayout, reader, append, map))
		{
			return index;
		}
		cellStore.a(reader, append, map, writer);
		return index;
	}

	/// <summary>
	/// Reads one field from text at start into range and returns the next scan position. Without
	/// the '"' qualifier the field runs to the next separator or to the end of text, and the
	/// returned position is the separator's last character: for ab,cd with ',' from 0 the value is
	/// ab and 2 is returned.
	/// </summary>
	private int ParseQuotedField(CellRange range, string text, string separator, char qualifier, int start)
	{
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("14211", 7));
		}
		if (text == null)
		{
			throw new ArgumentNullException(Module.Decode("14211", 7));
		}
		if (separator == null)
		{
			throw new ArgumentNullException(Module.Decode("14211", 7));
		}
		int length = text.Length;
		int separatorLength = separator.Length;
		string value;
		if (qualifier != '"')
		{
			int end = text.IndexOf(separator, start);
			if (end == -1)
			{
				end = length;
			}
			value = text.Substring(start, end - start);
			start = end + separatorLength - 1;
		}
		else
		{
			// In the qualified case the search for the closing token starts after the opening
			// character; when the characters at end and end+1 are equal the pair is passed over
			// and the search resumes at end+2. If no token is found, the field runs to the end of
			// text.
			int end = text.IndexOf(Module.Decode("14170", 7), start + 1);
			while (true)
			{
				if (end == -1)
				{
					end = length;
				}
				if (end + 1 >= length || text[end] != text[end + 1])
				{
					break;
				}
				end = text.IndexOf(Module.Decode("14170", 7), end + 2);
			}
			// The value leaves out the opening character at start and the one at end, and the
			// returned position is end plus the separator length, one further along than the
			// unqualified branch returns.
			value = text.Substring(start + 1, end - start - 1).Replace(Module.Decode("14227", 7), Module.Decode("14227", 7));
			start = end + separatorLength;
		}
		range.SetValueText(value);
		return start;
	}

	/// <summary>
	/// With c4() set, Merged records go through ApplyStyles even on a modified sheet; after that, a
	/// modified sheet ignores the record. Kinds listed in handlerTable are queued in PendingEdits
	/// and still dispatched below, and cell addresses being remapped get SetChecksum with the
	/// ResolveIndex result for their ShortValue and map.
	/// </summary>
	internal override void AddNode(RecordBase2 record, bool remap, Hashtable map)
	{
		if (base.ownerWorkbook.c4() && record.ek() == RecordKind2.Merged)
		{
			ApplyStyles((CellBuffer)record);
		}
		if (IsModified())
		{
			return;
		}
		if (InteropHelpers.IndexOfCoderId(handlerTable, record.ek()) >= 0)
		{
			PendingEdits().Add(record);
		}
		CellAddress address = record as CellAddress;
		if (address != null && remap)
		{
			address.SetChecksum((ushort)ResolveIndex((int)address.ShortValue(), map));
		}
		// The eh, b0, ci, c7 and b4 cases share recordKept: only the first of them to arrive is
		// appended to keptRecords, and each kind's index field is set once, at its first arrival,
		// to keptRecords.Count-1 for Refresh to use.
		switch (record.ek())
		{
		case RecordKind2.dq:
			RegisterSpan(record as TextRecord);
			return;
		case RecordKind2.e7:
			dirtyFrames.Add(record);
			return;
		case RecordKind2.dz:
			Comments = (IndexBlock)record;
			return;
		case RecordKind2.b8:
			DeferredList().Add(record);
			return;
		case RecordKind2.cc:
		{
			DefColWidthRecord zoom = (DefColWidthRecord)record;
			// The zoom factor is replaced only when a() differs from 8, and the new value is first
			// passed through the workbook's b.
			if (zoom.a() != 8)
			{
				zoomFactor = base.ownerWorkbook.b((double)zoom.a());
			}
			return;
		}
		case RecordKind2.bz:
			SplitRange((CellData)record, remap);
			return;
		case RecordKind2.fe:
			e().Add(record);
			return;
		case RecordKind2.eh:
			if (!base.recordKept)
			{
				base.recordKept = true;
				base.keptRecords.Add(record);
			}
			if (anchorIndex < 0)
			{
				anchorIndex = base.keptRecords.Count - 1;
			}
			return;
		case RecordKind2.dj:
			GetRangeMap().a((RectangleTable)record);
			return;
		case RecordKind2.b0:
			if (!base.recordKept)
			{
				base.recordKept = true;
				base.keptRecords.Add(record);
			}
			if (lastCellIndex < 0)
			{
				lastCellIndex = base.keptRecords.Count - 1;
			}
			return;
		case RecordKind2.ci:
		{
			if (!base.recordKept)
			{
				base.recordKept = true;
				base.keptRecords.Add(record);
			}
			RecordHeader header = (RecordHeader)record;
			// Headers of kind ci are stored with Hidden cleared.
			header.Hidden = false;
			if (lastColumnIndex < 0)
			{
				lastColumnIndex = base.keptRecords.Count - 1;
			}
			return;
		}
		case RecordKind2.c7:
			if (!base.recordKept)
			{
				base.recordKept = true;
				base.keptRecords.Add(record);
			}
			if (lastNodeIndex < 0)
			{
				lastNodeIndex = base.keptRecords.Count - 1;
			}
			return;
		case RecordKind2.e0:
			WriteRows((Header)record, remap);
			return;
		case RecordKind2.da:
			activeLayout = (LayoutInfo)record;
			return;
		case RecordKind2.b4:
			if (!base.recordKept)
			{
				base.recordKept = true;
				base.keptRecords.Add(record);
			}
			if (lastRowIndex < 0)
			{
				lastRowIndex = base.keptRecords.Count - 1;
			}
			return;
		case RecordKind2.ev:
			RouteEntry((Entry2)record);
			return;
		}
	}

	internal void WriteRows(Header header, bool restyle)
	{
		if (header == null)
		{
			throw new ArgumentNullException(Module.Decode("14272", 19));
		}
		if (restyle)
		{
			header.e((ushort)base.ownerWorkbook.GetDefaultStyleIndex());
			header.g(false);
		}
		GetSnapshot((int)header.q(), true).a(header, h9().f());
		int num = header.q() + 1;
		if (num < UsedFirstRow())
		{
			ay(num);
		}
		if (num > UsedLastRow())
		{
			aw(num);
		}
		if (UsedFirstColumn() == int.MaxValue)
		{
			ax(0);
		}
		if (UsedLastColumn() == int.MaxValue)
		{
			@as(1);
		}
	}

	/// <summary>
	/// Does nothing unless a1() returns SerializationContext.Long; otherwise passes the workbook's
	/// package to a.
	/// </summary>
	internal void Reset2()
	{
		if (a1() != SerializationContext.Long)
		{
			return;
		}
		DocumentPackage package = base.ownerWorkbook.GetPackage();
		a(package);
	}

	/// <summary>
	/// Calls Reset3 on every existing cell in area, returning early when cellStore.aa() is false.
	/// Bounds run inclusively from Top+1 to Bottom+1 and from Left+1 to Right+1, where Rectangle's
	/// Bottom and Right are Y+Height and X+Width, so a rectangle at 0,0 sized 2 by 2 visits rows
	/// and columns 1 to 3.
	/// </summary>
	private void PaintCells(Rectangle area)
	{
		Refresh();
		if (!cellStore.aa())
		{
			return;
		}
		int top = area.Top + 1;
		int left = area.Left + 1;
		int bottom = area.Bottom + 1;
		int right = area.Right + 1;
		for (int row = top; row <= bottom; row++)
		{
			for (int column = left; column <= right; column++)
			{
				CellRange2 cell = cellStore.f(row, column);
				if (cell != null)
				{
					cell.Reset3();
				}
			}
		}
	}

	/// <summary>
	/// Passes the value to the workbook's a as a double and returns that result.
	/// </summary>
	internal double ToPixels(int value)
	{
		return base.ownerWorkbook.a((double)value);
	}

	/// <summary>
	/// Clears the entries and deferred lists when they exist and sets four remembered record
	/// positions back to -1, so the next AddNode pass records first arrivals again.
	/// </summary>
	internal override void ClearState(ControlSite site, bool disposing)
	{
		base.ClearState(site, disposing);
		if (entries != null)
		{
			entries.Clear();
		}
		if (deferredList != null)
		{
			deferredList.Clear();
		}
		lastColumnIndex = -1;
		lastCellIndex = -1;
		anchorIndex = -1;
		lastNodeIndex = -1;
	}

	/// <summary>
	/// This event and the next are raised only with a handler attached, each with an ErrorDetail
	/// carrying the index, the value and a label.
	/// </summary>
	internal void OnValueChanged(int index, double value)
	{
		if (Resized != null)
		{
			ErrorDetail val = new ErrorDetail(index, value, Module.Decode("14293", 18));
			Resized.Invoke(this, val);
		}
	}

	internal void OnScaleChanged(int index, double value)
	{
		if (Scrolled != null)
		{
			ErrorDetail val = new ErrorDetail(index, value, Module.Decode("14315", 4));
			Scrolled.Invoke(this, val);
		}
	}

	internal void Restart()
	{
		Refresh();
		cellStore.ResetIndex();
	}

	/// <summary>
	/// Refreshes, clears cell values and rows, removes the sheet from the workbook's worksheets
	/// through d with gt(), clears shapes and calls Dispose last.
	/// </summary>
	internal void ReleaseResources()
	{
		Refresh();
		if (CellValues != null)
		{
			CellValues.Clear();
		}
		if (Rows != null)
		{
			Rows.Clear();
		}
		base.ownerWorkbook.GetWorksheets().d(gt());
		Shapes.Clear();
		Dispose();
	}
}
