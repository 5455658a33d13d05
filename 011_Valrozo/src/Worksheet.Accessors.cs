/*
 * Holds a worksheet's accessors and index-maintenance helpers: most members call Refresh first and
 * then read or write one of the sheet's collections, creating some of them on first use. Token
 * arrays are copied or shifted for reuse at another position. Property and index changes flow to
 * cellStore and, when present, CellValues, Rows and each row of the row collection. Cell handles
 * are moved to new section indexes through a dictionary or an array map. The scroll getters and
 * setters read and write ushort slots on Comments. Range helpers convert between zero-based stored
 * rectangles and one-based CellRange positions.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using System.Drawing;
using System.Windows.Forms;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
	/// <summary>
	/// Returns a new array of the same length and never alters the input. When both offsets are
	/// zero each token is only cloned; otherwise each is shifted by the offsets in base.Context,
	/// e.g. (1, 0) moves every token down one row.
	/// </summary>
	internal FormulaToken[] CloneItems(FormulaToken[] tokens, int rowOffset, int columnOffset)
	{
		int num2 = 6;
		if (tokens == null)
		{
			throw new ArgumentNullException(Module.Decode("乐䧃塅將", num2));
		}
		Refresh();
		bool shift;
		// Shifting is needed when either offset is non-zero, so (0, 3) still shifts.
		if (rowOffset != 0)
		{
			shift = true;
		}
		else
		{
			shift = columnOffset != 0;
		}
		FormulaToken[] result = new FormulaToken[tokens.Length];
		for (int num = 0, count = tokens.Length; num < count; num++)
		{
			if (!shift)
			{
				result[num] = (FormulaToken)tokens[num].Clone();
			}
			else
			{
				result[num] = tokens[num].Shift(rowOffset, columnOffset, base.Context);
			}
		}
		return result;
	}

	/// <summary>
	/// Draws the cellStore overlay first and the base overlay after it, so the base drawing paints
	/// on top.
	/// </summary>
	internal override void DrawOverlay(int column, int row, Rectangle bounds, int flags, Rectangle clip)
	{
		Refresh();
		cellStore.DrawOverlay(column, row, bounds, flags, clip);
		base.DrawOverlay(column, row, bounds, flags, clip);
	}

	/// <summary>
	/// Remaps every handle whose index is found in the map, not only those at the default index.
	/// </summary>
	private void MapSelection(ICollection handles, Worksheet source, Dictionary<int, int> indexMap)
	{
		MapSelectionWithin(handles, source, indexMap, true);
	}

	/// <summary>
	/// Rewrites each non-null handle's section index through indexMap. When mapAll is false, only
	/// handles whose mapped index equals the context's default index are changed.
	/// </summary>
	private void MapSelectionWithin(ICollection handles, Worksheet source, Dictionary<int, int> indexMap, bool mapAll)
	{
		int num2 = 16;
		if (handles == null)
		{
			throw new ArgumentNullException(Module.Decode("", num2));
		}
		// Handles from a sheet in the same workbook (same reference) are left as they are, since
		// their indexes already belong to this workbook.
		if ((object)source.GetWorkbook() == GetWorkbook())
		{
			return;
		}
		// The source sheet is loaded before any handle's index is read.
		source.EnsureLoaded();
		int defaultIndex = base.Context.GetDefaultIndex();
		foreach (CellHandle handle in handles)
		{
			if (handle == null)
			{
				continue;
			}
			int newEl = handle.SectionIndex();
			// The Dictionary indexer throws KeyNotFoundException when a handle's index has no
			// entry; nothing is skipped here.
			newEl = indexMap[newEl];
			if (mapAll || newEl == defaultIndex)
			{
				// The cast to ushort keeps only the low 16 bits, so 65536 would be stored as 0.
				handle.SetLevel((ushort)newEl);
			}
		}
	}

	/// <summary>
	/// Unlike AddProperties, there is no null check here, and CellValues is not updated.
	/// </summary>
	internal void ResetProperties(IDictionary properties)
	{
		Refresh();
		cellStore.ResetProperties(properties);
	}

	internal void AddProperties(IDictionary properties)
	{
		int num2 = 6;
		if (properties == null)
		{
			throw new ArgumentNullException(Module.Decode("䵎子妒媔簖", num2));
		}
		Refresh();
		cellStore.AddProperties(base.Context, properties);
		// CellValues may not exist yet; it is updated only once it has been created.
		if (CellValues != null)
		{
			CellValues.ApplyDictionary(properties);
		}
	}

	internal void ResetIndexes(int[] indexes)
	{
		int num2 = 6;
		if (indexes == null)
		{
			throw new ArgumentNullException(Module.Decode("乐䧃塅將", num2));
		}
		Refresh();
		cellStore.ResetIndexes(base.Context, indexes);
		if (CellValues != null)
		{
			CellValues.ScanIndices(indexes);
		}
	}

	/// <summary>
	/// Unlike MapSelectionWithin, a handle whose index is not a key in indexMap is skipped instead
	/// of throwing.
	/// </summary>
	private void CopyMappedValues(ICollection handles, IDictionary indexMap)
	{
		foreach (CellHandle handle in handles)
		{
			if (handle == null)
			{
				continue;
			}
			int newEl = handle.SectionIndex();
			if (!indexMap.Contains(newEl))
			{
				continue;
			}
			newEl = (int)indexMap[newEl];
			handle.SetLevel((ushort)newEl);
		}
	}

	/// <summary>
	/// indexMap is indexed by the old section index: with {0, 2, 1}, a handle at 1 moves to 2 and
	/// one at 2 moves to 1. An old index outside the array throws IndexOutOfRangeException.
	/// </summary>
	private void RemapIndexes(ICollection handles, int[] indexMap)
	{
		int num3 = 11;
		if (handles == null)
		{
			throw new ArgumentNullException(Module.Decode("散㥝⬋斯⩥", num3));
		}
		foreach (CellHandle handle in handles)
		{
			if (handle == null)
			{
				continue;
			}
			int newEl = handle.SectionIndex();
			newEl = indexMap[newEl];
			handle.SetLevel((ushort)newEl);
		}
	}

	/// <summary>
	/// Sends the same index array to cellStore, CellValues, Rows and every row of the row
	/// collection. Unlike most members here, it does not call Refresh first.
	/// </summary>
	public override void InsertIndexes(int[] indexes)
	{
		cellStore.InsertIndexes(indexes);
		if (CellValues != null)
		{
			CellValues.ApplyIndices(indexes);
		}
		if (Rows != null)
		{
			Rows.ApplyIndices(indexes);
		}
		IRowCollection rows = GetRowCollection();
		for (int num = 0, rows_Count = rows.Count; num < rows_Count; num++)
		{
			((SheetBase)(rows.Row(num) as ChartSeries)).InsertIndexes(indexes);
		}
	}

	internal void AppendItems(ArrayList items)
	{
		int num = 13;
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("丆袖子", num));
		}
		Refresh();
		cellStore.AppendItems(items);
	}

	internal override void RemoveIndexes(int[] indexes)
	{
		// Handles in cells are remapped first, while they still carry their old indexes, and
		// cellStore removes the entries after that.
		RemapIndexes((ICollection)cells, indexes);
		cellStore.RemoveIndexes(indexes);
	}

	/// <summary>
	/// Gives the extent of a rotated size along one axis. Angles 0, 90 and 180 return a side
	/// directly. Other angles return cos(a)·width + sin(a)·height, where the vertical case uses 90
	/// − a.
	/// </summary>
	private float MeasureRotated(SizeF size, int angle, bool vertical)
	{
		if (angle == 0)
		{
			if (vertical)
			{
				return size.Height;
			}
			return size.Width;
		}
		if (angle == 90 || angle == 180)
		{
			if (vertical)
			{
				return size.Width;
			}
			return size.Height;
		}
		// Angles above 90 are folded down by 90, so 120 is measured like 30.
		if (angle > 90)
		{
			angle -= 90;
		}
		if (vertical)
		{
			angle = 90 - angle;
		}
		// 0.01745329 is π/180 and converts degrees to radians. For a 100×20 size at 30°
		// horizontally this gives 86.6 + 10 = 96.6; vertically the angle becomes 60°, giving 50 +
		// 17.3 = 67.3.
		float num = (float)Math.Sin((double)(0.01745329f * angle)) * size.Height;
		float num2 = (float)Math.Cos((double)(0.01745329f * angle)) * size.Width;
		return num2 + num;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal int MinScrollOffset()
	{
		Refresh();
		// int.MinValue is returned when Comments is absent, so callers can tell "no value" apart
		// from 0.
		if (Comments == null)
		{
			return int.MinValue;
		}
		return Comments.GetOffset8();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetScrollOffsetX(int value)
	{
		Refresh();
		if (Comments == null)
		{
			InitializeStyles();
		}
		// The value is cast to ushort, so only 0 to 65535 is kept unchanged.
		Comments.SetOffset8((ushort)value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	private ArrayList PendingEdits()
	{
		Refresh();
		// The list is created the first time it is requested, so callers never receive null.
		if (entries == null)
		{
			entries = new ArrayList();
		}
		return entries;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal DataBinding DataBinding()
	{
		Refresh();
		return dataBinding;
	}

	[System.Runtime.CompilerServices.SpecialName]
	[System.Diagnostics.DebuggerStepThrough]
	internal CellStore GridCoreAccess()
	{
		Refresh();
		return cellStore;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange[] GetRowRanges()
	{
		// Each call rebuilds the array from GetAllCells; nothing is cached.
		return GetAllCells().GetCells();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellData[] GetColumns2()
	{
		Refresh();
		return cells;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange[] GetColumnRanges()
	{
		return GetAllCells().GetColumnRanges();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal KeyedItemList GetSortState()
	{
		Refresh();
		return Rows;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal IEntryLookup CellCollectionAccess()
	{
		Refresh();
		if (entryCollection == null)
		{
			entryCollection = new EntryCollection();
		}
		return entryCollection;
	}

	[System.Runtime.CompilerServices.SpecialName]
	private ArrayList DeferredList()
	{
		Refresh();
		if (deferredList == null)
		{
			deferredList = new ArrayList();
		}
		return deferredList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal int GetCurrentIndex()
	{
		Refresh();
		return Header.GetCurrentIndex();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetCurrentIndex(int value)
	{
		Refresh();
		Header.SetCurrentIndex(value);
		Header.SetIndexDirty(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsLocked()
	{
		Refresh();
		return isLocked;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetLocked(bool value)
	{
		Refresh();
		// Setting the same value does not call MarkModified.
		if (isLocked == value)
		{
			return;
		}
		MarkModified();
		isLocked = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal NodeCollection3 GetHitTester()
	{
		Refresh();
		if (CellValues == null)
		{
			CellValues = new NodeCollection3(Owner(), this);
		}
		return CellValues;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal RegionCollection GetFocusRing()
	{
		Refresh();
		return Merges;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal int GetScrollMin()
	{
		Refresh();
		if (Comments == null)
		{
			return int.MinValue;
		}
		return Comments.GetOffset6();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetScrollOffsetY(int value)
	{
		Refresh();
		if (Comments == null)
		{
			InitializeStyles();
		}
		Comments.SetOffset6((ushort)value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal int GetScrollMax()
	{
		Refresh();
		if (Comments == null)
		{
			return int.MinValue;
		}
		return Comments.GetOffset4();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetScrollExtentX(int value)
	{
		Refresh();
		if (Comments == null)
		{
			InitializeStyles();
		}
		Comments.SetOffset4((ushort)value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool HasRangeItems()
	{
		// Does not call Refresh, unlike GetCellRanges, which reads the same Protection count.
		if (Protection != null)
		{
			return Protection.GetCount() > 0;
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal int GetScrollCount()
	{
		Refresh();
		// Returns 0 rather than int.MinValue when Comments is absent, unlike the other scroll
		// getters.
		if (Comments == null)
		{
			return 0;
		}
		return Comments.GetOffset2();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetScrollExtentY(int value)
	{
		Refresh();
		if (Comments == null)
		{
			InitializeStyles();
		}
		Comments.SetOffset2((ushort)value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal ItemCollection6 GetClipper()
	{
		Refresh();
		return Header.GetItems();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal HyperlinkCollection GetCellEditor()
	{
		return CreateCellEditor();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal EntryCollection GetCellCollection()
	{
		Refresh();
		return entryCollection;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal NodeCollection3 GetHitTesterValue()
	{
		return CellValues;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal HyperlinkCollection CreateCellEditor()
	{
		Refresh();
		if (hyperlinkList == null)
		{
			hyperlinkList = new HyperlinkCollection(Owner(), this);
		}
		return hyperlinkList;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellStyle GetCellStyle()
	{
		return cellStyle;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal EntryCollection2 GetThemePalette()
	{
		return Shapes;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal ColumnMap GetToolTip()
	{
		return columnMap;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsSelectionActive()
	{
		Refresh();
		return GetSelectionState().IsActive();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetSelectionActive(bool value)
	{
		Refresh();
		GetSelectionState().SetActive(value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsUnbounded()
	{
		Refresh();
		return boundIndex == -1;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsSelectionEmpty()
	{
		return GetSelectionState().IsEmpty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsSelectionFull()
	{
		Refresh();
		return GetSelectionState().IsFull();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetSelectionFlag(bool value)
	{
		Refresh();
		GetSelectionState().SetFlag(value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsSelectionLocked()
	{
		Refresh();
		return GetSelectionState().IsLocked();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetSelectionLock(bool value)
	{
		Refresh();
		GetSelectionState().SetLocked(value);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal bool IsEnabled()
	{
		Refresh();
		return isEnabled;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void SetEnabled(bool value)
	{
		Refresh();
		// The filters are reset on every call, even when the value does not change.
		filters.Reset();
		isEnabled = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange FindRange(string reference, bool strict)
	{
		return GetRangeAccess().ResolveRange(reference, strict);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange FindRangeByName(string reference)
	{
		return FindRange(reference, false);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange GetRangeByBounds(int firstRow, int firstColumn, int lastRow, int lastColumn)
	{
		return GetRangeAccess().GetCellByBounds(firstRow, firstColumn, lastRow, lastColumn);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange GetRangeByPoint(int row, int column)
	{
		return GetRangeAccess().GetCell(row, column);
	}

	/// <summary>
	/// Creates cellStyle without calling Refresh, whereas GetCellStyle can return null.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal IBinaryList GetStyler()
	{
		if (cellStyle == null)
		{
			cellStyle = new CellStyle();
		}
		return cellStyle;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal ChangeLog GetRangeMap()
	{
		Refresh();
		if (Protection == null)
		{
			Protection = new ChangeLog(Owner(), this);
		}
		return Protection;
	}

	/// <summary>
	/// Returns null, not an empty array, when Protection is absent or holds no ranges.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange[] GetCellRanges()
	{
		Refresh();
		int num = Protection != null ? Protection.GetCount() : 0;
		CellRange[] result = num > 0 ? new CellRange[num] : null;
		if (result != null)
		{
			List<Rectangle> list = Protection.GetRanges();
			for (int num4 = 0; num4 < num; num4++)
			{
				Rectangle rectangle = list[num4];
				// Stored rectangles are zero-based, so every edge is moved up by one. Rectangle(0,
				// 0, 2, 3) becomes the arguments 1, 1, 3, 4.
				result[num4] = GetOwner2().CreateRange(this, rectangle.X + 1, rectangle.Y + 1, rectangle.Right + 1, rectangle.Bottom + 1);
			}
		}
		return result;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal IPairHandler GetScrollState()
	{
		Refresh();
		if (dragState == null)
		{
			CreateHelper();
		}
		return dragState;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal IRowSet GetThemeColors()
	{
		return Shapes;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellBuilder GetClipperAccess()
	{
		Refresh();
		return Header;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override PageSetup GetGridModel()
	{
		Refresh();
		return Header;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal IndexBlock GetSizeTable()
	{
		Refresh();
		return Comments;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange GetLastRange()
	{
		Refresh();
		// Both scroll values are one position lower than CellRange positions, so 1 is added to
		// each. If Comments is absent, int.MinValue + 1 is passed.
		return GetOwner2().CreateRange(this, GetScrollMin() + 1, GetScrollMax() + 1);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal void RestoreRange(CellRange range)
	{
		// Subtracts 1 from the range's first row and first column to return to the zero-based
		// stored form before writing.
		Refresh();
		SetScrollExtentX(range.FirstRow() - 1);
		SetScrollOffsetY(range.FirstColumn() - 1);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal ColumnMap GetToolTipHost()
	{
		// Created on first use without Refresh; GetToolTip returns the field even while it is
		// still null.
		if (columnMap == null)
		{
			columnMap = new ColumnMap(Owner(), this);
		}
		return columnMap;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange GetCurrentRange()
	{
		return GetAllCells();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal string BuildTitle()
	{
		int num = 11;
		Refresh();
		// The sheet name is placed between the same Module.Decode result on both sides.
		return Module.Decode("灞奵", num) + GetName().Replace(Module.Decode("灞奵", num), Module.Decode("灞奵", num)) + Module.Decode("灞奵", num);
	}

	[System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerStepThrough]
	internal CellRange GetRangeAccess()
	{
		return GetAllCells();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal RecordFactory GetChrome()
	{
		return GridCoreAccess().GetRecordFactory();
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal GridAxis GetPrinter()
	{
		if (pageCursor == null)
		{
			// Created once; row heights come from GetRowHeightInPixels through the SizeProvider
			// delegate.
			pageCursor = new GridAxis(new GridAxis.SizeProvider(GetRowHeightInPixels));
		}
		return pageCursor;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal CellRange[] GetRangeIndexes()
	{
		return GetAllCells().GetRows();
	}
}
