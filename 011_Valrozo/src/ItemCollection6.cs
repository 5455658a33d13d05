/*
 * Keeps an ordered list of RangeReference items, each keyed by the first row and first column of
 * its area, and converts them to and from one RangeListRecord. Items added through AppendItem or
 * InsertItem are checked against that key and skipped if already present; the other add paths do
 * no such check. BuildRangeList gathers each item's range entry for WriteTo and SaveTo, and both
 * write nothing when the list is empty. The Document2 ancestor found at construction, and found
 * again by Convert, supplies the column limit that LoadFrom checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal class ItemCollection6 : ObservableList, IHorizontalPageBreakList, IArchiveWriter
{
	/// <summary>
	/// Nearest Document2 ancestor, set by InitializeDocument; LoadFrom reads its column count.
	/// </summary>
	private Document2 document;

	public ItemCollection6(OwnerContext owner, object tag)
		: base(owner, tag)
	{
		this.InitializeDocument();
	}

	public void AppendItem(RangeReference item)
	{
		if (item == null)
		{
			throw new ArgumentNullException("value");
		}
		// A duplicate is an item whose area has the same first row and first column; it is dropped
		// silently rather than raising an error.
		if (this.IndexOfArea(item.Area()) >= 0)
		{
			return;
		}
		base.List.Add(item);
	}

	internal RangeReference ItemAt(int index)
	{
		return (RangeReference)base.List[index];
	}

	public RangeReference CreateItemFor(CellRange range)
	{
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("⁐猒敢ᘠ秦湡Ɒ", 4));
		}
		// Only single-cell ranges are accepted, and unlike AppendItem no duplicate check is made
		// before adding.
		if (!((CellRange2)range).IsSingleCell())
		{
			throw new ArgumentException(Module.Decode("⁐猒敢ᘠ秦湡Ɒ樒堔牡捯ᐰ", 4));
		}
		RangeReference item = new RangeReference(base.GetOwner(), this, range);
		base.List.Add(item);
		return item;
	}

	public RangeReference CreateItem(int first, int last, int stride)
	{
		// Added without a duplicate check, so two items may end up sharing a key.
		RangeReference item = new RangeReference(base.GetOwner(), this, first, last, stride);
		base.List.Add(item);
		return item;
	}

	public void RebuildItems()
	{
		List<RangeReference> removed = new List<RangeReference>();
		IEnumerator enumerator = base.List.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				RangeReference item = (RangeReference)enumerator.Current;
				// The limits come from the workbook reached through the tag, not from the cached
				// document field.
				Document2 current = ((CellBuilder)base.GetTag()).ai().GetWorkbook();
				RangeListRecord.RangeEntry range = item.Range();
				// Items starting past RowCount are queued for removal; with RowCount 100, an item
				// with FirstIndex 101 is removed and one with 100 stays.
				if (range.FirstIndex() > current.RowCount())
				{
					removed.Add(item);
					continue;
				}
				// LastIndex and Stride are clamped to the last column index; with ColumnCount 256,
				// a value of 300 becomes 255.
				if (range.LastIndex() > current.ColumnCount() - 1)
				{
					range.LastIndex((ushort)(current.ColumnCount() - 1));
				}
				if (range.Stride() > current.ColumnCount() - 1)
				{
					range.Stride((ushort)(current.ColumnCount() - 1));
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		// Removal happens only after enumeration ends, so the list is not changed while it is
		// being walked.
		foreach (RangeReference removedItem in removed)
		{
			base.List.Remove(removedItem);
		}
	}

	public override object Convert(object owner)
	{
		// The copy belongs to a new owner, so its document is looked up again; this throws if the
		// new owner has no Document2 ancestor.
		ItemCollection6 copy = (ItemCollection6)base.Convert(owner);
		copy.InitializeDocument();
		return copy;
	}

	public int WriteTo(BinaryWriter writer, BinaryAccessor accessor, IStreamWriter streamWriter, int offset)
	{
		// Writes 0 bytes when there are no items; otherwise returns what the record's own WriteTo
		// reports.
		RangeListRecord record = this.BuildRangeList();
		if (record == null)
		{
			return 0;
		}
		return record.WriteTo(writer, accessor, streamWriter, offset);
	}

	private void InitializeDocument()
	{
		this.document = base.FindAncestor(typeof(Document2)) as Document2;
		// Without a Document2 ancestor the collection cannot check column limits, so construction
		// and Convert fail here.
		if (this.document == null)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("丠品搡ᠢ簤Ů汾敾頀⤂搄笆堈挊獌", 2));
		}
	}

	/// <summary>
	/// Matches on first row alone and returns the earliest such item, or null.
	/// </summary>
	public RangeReference FindItemByKey(int key)
	{
		int count = this.Count;
		for (int i = 0; i < count; i++)
		{
			RangeReference item = this[i];
			if (item.Area().FirstRow() == key)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// Linear scan returning the index of the first item whose area shares both first row and first
	/// column with the given area, or -1.
	/// </summary>
	private int IndexOfArea(CellRange area)
	{
		int key = area.FirstRow();
		int column = area.FirstColumn();
		int count = this.Count;
		for (int i = 0; i < count; i++)
		{
			CellRange itemArea = this[i].Area();
			if (itemArea.FirstRow() == key && itemArea.FirstColumn() == column)
			{
				return i;
			}
		}
		return -1;
	}

	public int SetContext(SerializationContext context)
	{
		int count = this.Count;
		if (count <= 0)
		{
			return -4;
		}
		// For 3 items this gives 6 * 3 + 2 = 20; an empty list gives -4.
		return 6 * count + 2;
	}

	public void LoadFrom(RangeListRecord record)
	{
		if (record == null)
		{
			throw new ArgumentNullException(Module.Decode("", 12));
		}
		RangeListRecord.RangeEntry[] ranges = record.Ranges();
		for (int i = 0; i < ranges.Length; i++)
		{
			RangeListRecord.RangeEntry range = ranges[i];
			// Entries reaching to or past the document's column count are skipped; with 256
			// columns, a LastIndex of 256 is dropped and 255 is kept.
			if (range.LastIndex() >= this.document.ColumnCount())
			{
				continue;
			}
			RangeReference item = new RangeReference(base.GetOwner(), this, range);
			base.List.Add(item);
		}
	}

	private RangeListRecord BuildRangeList()
	{
		// Returns null for an empty list so callers can skip writing; otherwise the entries follow
		// list order.
		int count = this.Count;
		if (count == 0)
		{
			return null;
		}
		RangeListRecord.RangeEntry[] ranges = new RangeListRecord.RangeEntry[count];
		ArrayList items = base.InnerList;
		for (int i = 0; i < count; i++)
		{
			RangeReference item = items[i] as RangeReference;
			ranges[i] = item.Range();
		}
		RangeListRecord record = (RangeListRecord)RecordFactory2.Create(RecordKind2.c8);
		record.Ranges(ranges);
		return record;
	}

	/// <summary>
	/// Removes the first item with the same first row and first column and returns it, or returns
	/// null when nothing matched.
	/// </summary>
	public RangeReference RemoveByKey(CellRange area)
	{
		RangeReference item = null;
		int index = this.IndexOfArea(area);
		if (index >= 0)
		{
			item = (RangeReference)base.List[index];
			base.List.RemoveAt(index);
		}
		return item;
	}

	public void SaveTo(ItemCollection2 target)
	{
		if (target == null)
		{
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		RangeListRecord record = this.BuildRangeList();
		if (record == null)
		{
			return;
		}
		// The target receives nothing when the list is empty.
		target.AddItem((IArchiveWriter)record);
	}

	public RangeReference this[int index]
	{
		get
		{
			return (RangeReference)base.List[index];
		}
	}

	public RangeReference FindItem(CellRange area)
	{
		int index = this.IndexOfArea(area);
		if (index < 0)
		{
			return null;
		}
		return base.List[index] as RangeReference;
	}

	public int CountActive()
	{
		int count = 0;
		foreach (RangeReference item in base.List)
		{
			if (item.GetTargetProxy() == NodeKind.b)
			{
				count++;
			}
		}
		return count;
	}

	public bool IsFixedSize()
	{
		return false;
	}

	/// <summary>
	/// The explicit IArchiveWriter members forward to the public ones: not fixed size, base offset
	/// 0, anchor -1 and kind RecordKind2.fu.
	/// </summary>
	bool IArchiveWriter.a()
	{
		return this.IsFixedSize();
	}

	public int BaseOffset()
	{
		return 0;
	}

	int IArchiveWriter.b()
	{
		return this.BaseOffset();
	}

	public long GetAnchor()
	{
		return -1L;
	}

	/// <summary>
	/// The offset is not stored, so GetAnchor keeps returning -1.
	/// </summary>
	public void SetOffset(long offset)
	{
	}

	public RecordKind2 GetRecordKind()
	{
		return RecordKind2.fu;
	}

	long IArchiveWriter.c()
	{
		return this.GetAnchor();
	}

	RecordKind2 IArchiveWriter.d()
	{
		return this.GetRecordKind();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	/// <summary>
	/// Inserts at the given position unless an item with the same first row and first column
	/// exists, in which case nothing changes.
	/// </summary>
	internal void InsertItem(int index, RangeReference item)
	{
		if (item == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (this.IndexOfArea(item.Area()) >= 0)
		{
			return;
		}
		base.List.Insert(index, item);
	}

	internal void RemoveItem(RangeReference item)
	{
		base.List.Remove(item);
	}
}
