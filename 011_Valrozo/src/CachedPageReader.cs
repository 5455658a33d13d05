/*
 * Represents one worksheet cell's shared-string entry as an editable buffer. The constructors find
 * the cell by a linear key, which the row/column overload builds with CellRange2.ToLinearIndex;
 * the first two keep a ShallowCopy of the cell's shared string, and the third adopts a given
 * buffer. Reset and Refresh act on the cell only when GetRefCount is zero. Reset prepares the
 * buffer for editing, and Refresh interns the buffer and writes the resulting index back into the
 * cell.
 */
using System;

internal class CachedPageReader : RichTextDocument, EditSession
{
	private long cellKey;
	private Worksheet worksheet;

	IContextProvider IContextProvider.GetOwnerProxy()
	{
		return Context();
	}

	IContextProvider IContextProvider.GetTargetProxy()
	{
		return (IContextProvider)this.GetTargetProxy();
	}

	public CachedPageReader(OwnerContext context, object sheet, long key) : base(context, (object)((Worksheet)sheet).GetWorkbook())
	{
		worksheet = (Worksheet)sheet;
		cellKey = key;
		base.Buffer = worksheet.GetSharedString(cellKey);
		if (base.Buffer != null)
		{
			base.Buffer = base.Buffer.ShallowCopy();
		}
	}

	public CachedPageReader(OwnerContext context, object sheet, int row, int column) : this(context, sheet, CellRange2.ToLinearIndex(column, row))
	{
	}

	public CachedPageReader(OwnerContext context, object sheet, long key, SortedIntMap buffer) : base(context, (object)((Worksheet)sheet).GetWorkbook(), true)
	{
		worksheet = (Worksheet)sheet;
		cellKey = key;
		base.Buffer = buffer;
	}

	public override void Reset()
	{
		// The buffer is prepared only at ref count zero, but base.Reset runs in every case and
		// always after this step.
		if (this.GetRefCount() == 0)
		{
			if (base.Buffer == null)
			{
				base.Buffer = new SortedIntMap();
			}
			else
			{
				DisplayOptions2 options = base.document.GetSharedStrings();
				int styleIndex = worksheet.GetCellStyleIndex(cellKey);
				// A use count of exactly one means only this cell holds the entry, so it is
				// released; with more users the buffer is copied before edits.
				if (options.GetUseCount(styleIndex) == 1)
				{
					options.Release(styleIndex);
				}
				else
				{
					base.Buffer = base.Buffer.ShallowCopy();
				}
			}
		}
		base.Reset();
	}

	public void Dispose()
	{
		GC.SuppressFinalize(this);
	}

	public override void Refresh()
	{
		base.Refresh();
		if (this.GetRefCount() != 0)
		{
			return;
		}
		DisplayOptions2 options = base.document.GetSharedStrings();
		// A buffer with a Count of zero is interned by its Label instead of by the buffer itself.
		object entry = (base.Buffer.Count() > 0) ? (object)base.Buffer : base.Buffer.Label();
		int styleIndex = options.Intern(entry);
		worksheet.ApplyCellEdit(cellKey, styleIndex);
	}

	public override FontItem Caption()
	{
		int styleIndex = worksheet.GetCellByOffset(cellKey).GetStyleIndex();
		// The as-cast yields null when the font entry at the cell's style index is not a FontItem.
		return (object)base.document.GetFonts().GetAt(styleIndex) as FontItem;
	}

	public int ItemCount
	{
		get
		{
			// This returns the cell's style index, the same value Reset looks up.
			return worksheet.GetCellStyleIndex(cellKey);
		}
	}
}
