/*
 * Walks a cell store row by row, yielding each record of each non-empty row as a dictionary entry
 * keyed by a linear index computed from the cell address. A negative rowIndex means enumeration
 * has not started; the first MoveNext seeks the first row holding records, later calls step
 * through that row's records, and AdvanceRow then skips missing or empty rows.
 */
using System;
using System.Collections;

internal class MapEnumerator : IDictionaryEnumerator
{
	private int itemIndex;

	private int rowIndex;

	private CellRow rows;

	private CellStore store;

	private MapEnumerator()
	{
		// -1 marks "not started", which MoveNext and Current both test for.
		rowIndex = -1;
	}

	public MapEnumerator(CellStore source)
	{
		rowIndex = -1;
		if (source == null)
		{
			throw new ArgumentNullException(Module.Decode("", 14));
		}
		store = source;
		rows = source.GetRows();
	}

	public bool MoveNext()
	{
		int num = rows.LastIndex;
		// First call: begin at the store's first row and skip rows that are null or report no
		// records.
		if (rowIndex < 0)
		{
			rowIndex = rows.FirstIndex;
			itemIndex = 0;
			if (rowIndex < 0)
			{
				return false;
			}
			if (rowIndex > num)
			{
				return false;
			}
			BinaryTableReader first = rows.Cells.GetAt(rowIndex);
			while (first == null || first.GetRecordLimit() <= 0)
			{
				if (rowIndex > num)
				{
					return false;
				}
				rowIndex++;
				first = rows.Cells.GetAt(rowIndex);
			}
			return true;
		}
		BinaryTableReader row = rows.Cells.GetAt(rowIndex);
		// Ask the row for the offset following the current record; once it reaches the row's
		// limit, move on to the next row.
		itemIndex = row.NextRecordOffset(itemIndex);
		if (itemIndex < row.GetRecordLimit())
		{
			return true;
		}
		return AdvanceRow();
	}

	private bool AdvanceRow()
	{
		int num = rows.LastIndex;
		ItemList2 cells = rows.Cells;
		rowIndex++;
		while (rowIndex <= num)
		{
			BinaryTableReader row = cells.GetAt(rowIndex);
			if (row != null && row.GetRecordLimit() > 0)
			{
				itemIndex = 0;
				return true;
			}
			rowIndex++;
		}
		return false;
	}

	public void Reset()
	{
		// Positions one before the first row so that AdvanceRow's increment starts the search at
		// FirstIndex.
		rowIndex = rows.FirstIndex - 1;
		itemIndex = 0;
		AdvanceRow();
	}

	public object Current
	{
		get
		{
			// Before enumeration starts Current returns null, whereas Entry throws.
			if (rowIndex < 0)
			{
				return null;
			}
			BinaryTableReader row = rows.Cells.GetAt(rowIndex);
			if (row == null)
			{
				return new DictionaryEntry(null, null);
			}
			CellAddress address = (CellAddress)row.GetNode(itemIndex);
			// Both address parts are shifted by one before conversion, so an address of (0, 0) is
			// passed as (1, 1).
			return new DictionaryEntry(CellRange2.ToLinearIndex(address.LeftValue() + 1, address.RightValue() + 1), address);
		}
	}

	DictionaryEntry IDictionaryEnumerator.Entry
	{
		get
		{
			if (rowIndex < 0)
			{
				throw new CryptoException();
			}
			BinaryTableReader row = rows.Cells.GetAt(rowIndex);
			CellAddress address = (CellAddress)row.GetNode(itemIndex);
			return new DictionaryEntry(CellRange2.ToLinearIndex(address.LeftValue() + 1, address.RightValue() + 1), address);
		}
	}

	object IDictionaryEnumerator.Key
	{
		get
		{
			return ((IDictionaryEnumerator)this).Entry.Key;
		}
	}

	object IDictionaryEnumerator.Value
	{
		get
		{
			return ((IDictionaryEnumerator)this).Entry.Value;
		}
	}
}
