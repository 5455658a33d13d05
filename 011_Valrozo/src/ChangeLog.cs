using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// The merged areas of a worksheet (MERGEDCELLS records). Areas are kept 0-based, with the last row and
/// column included: <c>Rectangle.FromLTRB(firstColumn, firstRow, lastColumn, lastRow)</c>.
/// </summary>
internal class ChangeLog : ProxyWrapper, IValueConverter
{
	/// <summary>Areas one MERGEDCELLS record holds at most ([MS-XLS] 2.4.168).</summary>
	private const int AreasPerRecord = 1026;

	private Worksheet sheet;
	private List<Rectangle> ranges;

	internal ChangeLog(OwnerContext owner, Worksheet sheet)
		: base(owner, sheet)
	{
		this.sheet = sheet;
		this.ranges = new List<Rectangle>();
	}

	/// <summary>A copy for another sheet.</summary>
	public object Convert(object sheet)
	{
		ChangeLog copy = new ChangeLog(this.Owner(), (Worksheet)sheet);
		copy.ranges.AddRange(this.ranges);
		return copy;
	}

	private static bool Intersects(Rectangle a, Rectangle b)
	{
		return a.Left <= b.Right && b.Left <= a.Right && a.Top <= b.Bottom && b.Top <= a.Bottom;
	}

	private static bool Contains(Rectangle outer, Rectangle inner)
	{
		return outer.Left <= inner.Left && inner.Right <= outer.Right && outer.Top <= inner.Top && inner.Bottom <= outer.Bottom;
	}

	private static Rectangle ToRectangle(RectangleTable.RectangleEntry entry)
	{
		return Rectangle.FromLTRB(entry.Left, entry.Top, entry.Right, entry.Bottom);
	}

	private static RectangleTable.RectangleEntry ToEntry(Rectangle area)
	{
		return new RectangleTable.RectangleEntry(area.Top, area.Bottom, area.Left, area.Right);
	}

	internal int GetCount()
	{
		return this.ranges.Count;
	}

	internal List<Rectangle> GetRanges()
	{
		return this.ranges;
	}

	internal Rectangle GetBounds(int index)
	{
		return this.ranges[index];
	}

	internal void Reset()
	{
		this.ranges.Clear();
	}

	/// <summary>Merges an area, given 1-based from the first to the last row and column.</summary>
	internal void a(int firstRow, int lastRow, int firstColumn, int lastColumn, Toggle mode)
	{
		Rectangle area = Rectangle.FromLTRB(firstColumn - 1, firstRow - 1, lastColumn - 1, lastRow - 1);
		this.Clear(area);
		this.ranges.Add(area);
	}

	/// <summary>Takes the areas of a MERGEDCELLS record read from a file.</summary>
	internal void a(RectangleTable record)
	{
		RectangleTable.RectangleEntry[] entries = record.GetEntries();
		if (entries == null)
		{
			return;
		}
		for (int i = 0; i < entries.Length; i++)
		{
			this.ranges.Add(ChangeLog.ToRectangle(entries[i]));
		}
	}

	/// <summary>Adds the MERGEDCELLS records for saving.</summary>
	internal void a(ItemCollection2 records)
	{
		for (int start = 0; start < this.ranges.Count; start += ChangeLog.AreasPerRecord)
		{
			int count = Math.Min(ChangeLog.AreasPerRecord, this.ranges.Count - start);
			RectangleTable.RectangleEntry[] entries = new RectangleTable.RectangleEntry[count];
			for (int i = 0; i < count; i++)
			{
				entries[i] = ChangeLog.ToEntry(this.ranges[start + i]);
			}
			RectangleTable record = (RectangleTable)RecordFactory2.Create(RecordKind2.dj);
			record.SetEntries(entries);
			records.AddItem((IArchiveWriter)record);
		}
	}

	/// <summary>The merged area a cell lies in, or the cell itself.</summary>
	internal Rectangle FindBounds(Rectangle cell)
	{
		for (int i = 0; i < this.ranges.Count; i++)
		{
			if (ChangeLog.Contains(this.ranges[i], cell))
			{
				return this.ranges[i];
			}
		}
		return cell;
	}

	/// <summary>Merges the area of a range.</summary>
	internal void Register(CellRange range, Toggle mode)
	{
		this.a(range.FirstRow(), range.GetRowStart(), range.FirstColumn(), range.GetColumnEnd(), mode);
	}

	internal RectangleTable.RectangleEntry b(Rectangle cell) { return this.FindEntry(cell); }

	/// <summary>The merged area a cell lies in, or null.</summary>
	internal RectangleTable.RectangleEntry FindEntry(Rectangle cell)
	{
		for (int i = 0; i < this.ranges.Count; i++)
		{
			if (ChangeLog.Contains(this.ranges[i], cell))
			{
				return ChangeLog.ToEntry(this.ranges[i]);
			}
		}
		return null;
	}

	/// <summary>The cell format of each merged area: that of its first cell.</summary>
	internal IList<CellFormat5> GetFormats()
	{
		List<CellFormat5> formats = new List<CellFormat5>(this.ranges.Count);
		for (int i = 0; i < this.ranges.Count; i++)
		{
			formats.Add(this.GetFormat(this.ranges[i]));
		}
		return formats;
	}

	internal CellFormat5 a(RectangleTable.RectangleEntry entry)
	{
		return this.GetFormat(ChangeLog.ToRectangle(entry));
	}

	private CellFormat5 GetFormat(Rectangle area)
	{
		long key = CellRange2.ToLinearIndex(area.Left + 1, area.Top + 1);
		return this.sheet.GetWorkbook().GetCellFormats().a(this.sheet.GridCoreAccess().GetStyleIndex(key));
	}

	/// <summary>Unmerges the areas that meet the given area.</summary>
	internal void Clear(Rectangle area)
	{
		this.ranges.RemoveAll(delegate(Rectangle r) { return ChangeLog.Intersects(r, area); });
	}

	/// <summary>The merged areas inside a range, or meeting it when <paramref name="meeting"/>.</summary>
	internal List<RectangleTable.RectangleEntry> Collect(CellRange2 range, bool meeting)
	{
		List<RectangleTable.RectangleEntry> result = new List<RectangleTable.RectangleEntry>();
		this.Collect(range, meeting, result);
		return result;
	}

	internal void a(CellRange range, List<RectangleTable.RectangleEntry> result)
	{
		this.Collect(range, true, result);
	}

	private void Collect(CellRange range, bool meeting, List<RectangleTable.RectangleEntry> result)
	{
		Rectangle area = Rectangle.FromLTRB(range.FirstColumn() - 1, range.FirstRow() - 1, range.GetColumnEnd() - 1, range.GetRowStart() - 1);
		for (int i = 0; i < this.ranges.Count; i++)
		{
			Rectangle r = this.ranges[i];
			if (meeting ? ChangeLog.Intersects(r, area) : ChangeLog.Contains(area, r))
			{
				result.Add(ChangeLog.ToEntry(r));
			}
		}
	}

	/// <summary>Merges areas moved by an offset.</summary>
	internal void AddShifted(List<RectangleTable.RectangleEntry> entries, int rowOffset, int columnOffset)
	{
		for (int i = 0; i < entries.Count; i++)
		{
			Rectangle r = ChangeLog.ToRectangle(entries[i]);
			r.Offset(columnOffset, rowOffset);
			if (r.Left >= 0 && r.Top >= 0)
			{
				this.ranges.Add(r);
			}
		}
	}

	/// <summary>Copies the merged areas of one range of the sheet to another.</summary>
	internal void CopyWithin(CellRange2 target, CellRange2 source, bool meeting)
	{
		List<RectangleTable.RectangleEntry> entries = this.Collect(source, meeting);
		this.Clear(Rectangle.FromLTRB(target.FirstColumn() - 1, target.FirstRow() - 1, target.GetColumnEnd() - 1, target.GetRowStart() - 1));
		this.AddShifted(entries, target.FirstRow() - source.FirstRow(), target.FirstColumn() - source.FirstColumn());
	}

	/// <summary>Rows <paramref name="start"/> (1-based) and the <paramref name="count"/> after were deleted.</summary>
	internal void a(int start, int count)
	{
		this.Remove(start - 1, count, true);
	}

	/// <summary>Columns were deleted.</summary>
	internal void c(int start, int count)
	{
		this.Remove(start - 1, count, false);
	}

	/// <summary>Columns were inserted before <paramref name="index"/>.</summary>
	internal void b(int index, int count)
	{
		this.Insert(index - 1, count, false);
	}

	/// <summary>Rows were inserted before <paramref name="index"/>.</summary>
	internal void e(int index, int count)
	{
		this.Insert(index - 1, count, true);
	}

	private void Insert(int index, int count, bool rows)
	{
		for (int i = 0; i < this.ranges.Count; i++)
		{
			Rectangle r = this.ranges[i];
			int first = rows ? r.Top : r.Left;
			int last = rows ? r.Bottom : r.Right;
			if (first >= index)
			{
				first += count;
				last += count;
			}
			else if (last >= index)
			{
				last += count;
			}
			this.ranges[i] = rows ? Rectangle.FromLTRB(r.Left, first, r.Right, last) : Rectangle.FromLTRB(first, r.Top, last, r.Bottom);
		}
	}

	private void Remove(int index, int count, bool rows)
	{
		for (int i = this.ranges.Count - 1; i >= 0; i--)
		{
			Rectangle r = this.ranges[i];
			int first = rows ? r.Top : r.Left;
			int last = rows ? r.Bottom : r.Right;
			if (!ChangeLog.Delete(ref first, ref last, index, count))
			{
				this.ranges.RemoveAt(i);
				continue;
			}
			this.ranges[i] = rows ? Rectangle.FromLTRB(r.Left, first, r.Right, last) : Rectangle.FromLTRB(first, r.Top, last, r.Bottom);
		}
	}

	/// <summary>The span <paramref name="first"/>..<paramref name="last"/> after <paramref name="count"/> rows or columns from <paramref name="index"/> were deleted; false when none of it is left.</summary>
	private static bool Delete(ref int first, ref int last, int index, int count)
	{
		int end = index + count - 1;
		first = first < index ? first : (first > end ? first - count : index);
		last = last < index ? last : (last > end ? last - count : index - 1);
		return last >= first;
	}

	/// <summary>An area (0-based) after rows were inserted or deleted at <paramref name="index"/> (0-based); null when it is gone or pushed off the sheet.</summary>
	internal static RectangleTable.RectangleEntry a(RectangleTable.RectangleEntry entry, int index, bool delete, int count, Document2 document)
	{
		return ChangeLog.Shift(entry, index, delete, count, true, document.RowCount() - 1);
	}

	/// <summary>An area (0-based) after columns were inserted or deleted.</summary>
	internal static RectangleTable.RectangleEntry b(RectangleTable.RectangleEntry entry, int index, bool delete, int count, Document2 document)
	{
		return ChangeLog.Shift(entry, index, delete, count, false, document.ColumnCount() - 1);
	}

	private static RectangleTable.RectangleEntry Shift(RectangleTable.RectangleEntry entry, int index, bool delete, int count, bool rows, int limit)
	{
		Rectangle r = entry.ToRectangle();
		int first = rows ? r.Top : r.Left;
		int last = rows ? r.Bottom : r.Right;
		if (delete)
		{
			if (!ChangeLog.Delete(ref first, ref last, index, count))
			{
				return null;
			}
		}
		else
		{
			if (first >= index)
			{
				first += count;
			}
			if (last >= index)
			{
				last += count;
			}
			if (first > limit)
			{
				return null;
			}
			last = Math.Min(last, limit);
		}
		return rows ? new RectangleTable.RectangleEntry(first, last, r.Left, r.Right) : new RectangleTable.RectangleEntry(r.Top, r.Bottom, first, last);
	}
}
