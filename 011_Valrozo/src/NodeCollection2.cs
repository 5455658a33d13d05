/*
 * Keeps an ordered list of Worksheet items owned by a Document2 found among its ancestors, plus a
 * Hashtable from sheet name to sheet. The insert, remove and set hooks and a name-change handler
 * keep that table in step while it is enabled. AddNode and InsertNode hand each new sheet to the
 * document's sheet collection before adding it here. Cloning and copying build style, name,
 * external and sheet mapping tables and pass them to Worksheet.CopyFrom. Searches visit sheets in
 * list order, either merging every result (Select methods) or stopping at the first hit (First
 * methods). Removal and moves update positions both here and in the document's sheet collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal partial class NodeCollection2 : ObservableList, IOwnedCollection, IValueConverter, IEnumerable
{
	/// <summary>
	/// The owning document, found by ancestor search in the constructor. Construction throws when
	/// there is none, so this is non-null afterwards.
	/// </summary>
	private Document2 document;
	/// <summary>
	/// When true, name lookups use nameIndex. When false, they scan the list and the index is kept
	/// empty. It starts as true.
	/// </summary>
	private bool nameIndexEnabled;
	/// <summary>
	/// Maps each sheet's gh() name to the sheet. It is updated only while nameIndexEnabled is true.
	/// </summary>
	private Hashtable nameIndex;

	/// <summary>
	/// Throws ArgumentNullException when no Document2 ancestor exists. It then hands OnItemMoved to
	/// the document's sheet collection, so index events from there can reorder this list.
	/// </summary>
	public NodeCollection2(OwnerContext context, object owner) : base(context, owner)
	{
		this.nameIndexEnabled = true;
		this.nameIndex = new Hashtable();
		this.document = this.FindAncestor(typeof(Document2)) as Document2;
		if (this.document == null)
		{
			throw new ArgumentNullException(Module.Decode("", 5));
		}
		this.document.GetSheets().b(new ItemChangedHandler(this.OnItemMoved));
	}

	/// <summary>
	/// Neither null nor a duplicate name is rejected here. With a duplicate, the index entry is
	/// overwritten, so a name lookup returns the newer sheet.
	/// </summary>
	public Worksheet AddNamedNode(string name)
	{
		Worksheet sheet = this.GetOwnerBase().j(this);
		sheet.ep(this.document.ey());
		sheet.en(name);
		return this.AddNode(sheet);
	}

	/// <summary>
	/// The owner's factory builds the sheet from the reader and the other arguments. AddNode then
	/// attaches it to the document and to this list.
	/// </summary>
	public Worksheet AddNewNode(RecordReader reader, ControlSite site, bool flag, Hashtable map, IBlockWriter writer)
	{
		Worksheet sheet = this.GetOwnerBase().a(this, reader, site, flag, map, writer);
		return this.AddNode(sheet);
	}

	/// <summary>
	/// Passes local = false, so CloneNodeCore still takes the cheap same-collection path when the
	/// source's workbook worksheets are this collection.
	/// </summary>
	public Worksheet AddClone(Worksheet source)
	{
		return this.CloneNode(source, CopyFlags2.All);
	}

	public void CopyFrom(NodeCollection2 other)
	{
		this.CopyItemsFrom(other, CopyFlags2.All);
	}

	/// <summary>
	/// Clones an item already in this collection, so the local path is taken and no cross-document
	/// style or sheet maps are built.
	/// </summary>
	public Worksheet CloneAt(int index)
	{
		return this.CloneAtIndex(index, CopyFlags2.All);
	}

	public Worksheet CloneNode(Worksheet source, CopyFlags2 flags)
	{
		return this.CloneNodeCore(source, flags, false);
	}

	/// <summary>
	/// Two passes are needed. First every destination sheet is created, so nameMap holds every
	/// rename before any content is copied. Then the content is copied. An empty other makes
	/// other[0] throw ArgumentOutOfRangeException.
	/// </summary>
	public void CopyItemsFrom(NodeCollection2 other, CopyFlags2 flags)
	{
		if (other == null)
		{
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		int count = other.Count;
		Document2 sourceDocument = other.document;
		// For a self-copy, count was read before the loop, so only the original items are cloned.
		// For example, 3 sheets become 6, not an endless loop. CloneAt uses CopyFlags2.All
		// whatever flags were passed.
		if (other == this)
		{
			for (int i = 0; i < count; i++)
			{
				this.CloneAt(i);
			}
			return;
		}
		Worksheet[] sheets = new Worksheet[count];
		Hashtable nameMap = new Hashtable();
		Hashtable externMap = new Hashtable();
		// The mapping tables are built once and shared by every sheet copy, so all copied sheets
		// use the same translations.
		Hashtable mapChartsheets = this.document.GetSupBooks().a(sourceDocument.GetSupBooks());
		Hashtable sheetMap = this.document.a(sourceDocument.e4(), mapChartsheets);
		Dictionary<int, int> mapFormatIds;
		Dictionary<int, int> idMap;
		// The style translation comes from the first source sheet's workbook. It also outputs the
		// format-id and id maps that CopyFrom needs.
		Hashtable styleMap = this.document.GetStyles().a(other[0].GetWorkbook(), Sizing.End, out mapFormatIds, out idMap);
		for (int i = 0; i < count; i++)
		{
			sheets[i] = this.AddRenamed(other[i].gh(), nameMap);
		}
		// The Flag2 part is copied first for all sheets, with sheetMap. The bit is then cleared so
		// the second pass skips it. For example, All (4095) gives a Flag2-only pass followed by a
		// 4093 pass.
		if ((flags & CopyFlags2.Flag2) != 0)
		{
			for (int i = 0; i < count; i++)
			{
				sheets[i].CopyFrom(other[i], styleMap, nameMap, mapFormatIds, CopyFlags2.Flag2, idMap, externMap, sheetMap);
			}
			flags &= ~CopyFlags2.Flag2;
		}
		for (int i = 0; i < count; i++)
		{
			sheets[i].CopyFrom(other[i], styleMap, nameMap, mapFormatIds, flags, idMap, externMap);
		}
	}

	/// <summary>
	/// The flags are passed through, unlike CloneAt, which always uses All.
	/// </summary>
	public Worksheet CloneAtIndex(int index, CopyFlags2 flags)
	{
		return this.CloneNodeCore(this[index], flags, true);
	}

	/// <summary>
	/// Takes a local path when the source belongs to this collection. There the clone gets a
	/// suffixed unique name, the old name is mapped to the new one, and the sheet is added before
	/// its content is copied with an empty style map. Otherwise it checks formats, builds full
	/// cross-document maps, adds a renamed sheet, copies, and then aligns the sheet's a1() value
	/// with the document format.
	/// </summary>
	private Worksheet CloneNodeCore(Worksheet source, CopyFlags2 flags, bool local)
	{
		Worksheet sheet;
		Hashtable nameMap;
		// Checked by reference identity, not by equality of contents.
		if (local || ReferenceEquals(source.GetWorkbook().GetWorksheets(), this))
		{
			sheet = this.GetOwnerBase().j(this);
			nameMap = new Hashtable(1);
			sheet.en(ObservableList.NextUniqueName(this.InnerList, source.gh() + Module.Decode("", 17)));
			nameMap.Add(source.gh(), sheet.gh());
			this.AddNode(sheet);
			sheet.CopyFrom(source, new Hashtable(), nameMap, null, flags);
			return sheet;
		}
		var sourceFormat = source.GetWorkbook().GetFormat();
		// A format mismatch throws CryptoException, except when the source format converts to 0.
		if (sourceFormat != this.document.GetFormat() && (int)sourceFormat != 0)
		{
			throw new CryptoException();
		}
		Dictionary<int, int> mapFormatIds;
		Dictionary<int, int> idMap;
		Hashtable styleMap = this.document.GetStyles().a(source.GetWorkbook(), Sizing.End, out mapFormatIds, out idMap);
		Document2 sourceDocument = source.GetWorkbook();
		nameMap = new Hashtable();
		Hashtable externMap = new Hashtable();
		Hashtable mapChartsheets = this.document.GetSupBooks().a(sourceDocument.GetSupBooks());
		Hashtable sheetMap = this.document.a(sourceDocument.e4(), mapChartsheets);
		sheet = this.AddRenamed(source.gh(), nameMap);
		sheet.CopyFrom(source, styleMap, nameMap, mapFormatIds, flags, idMap, externMap, sheetMap);
		var sheetFormat = sheet.a1();
		var documentFormat = this.document.GetFormat();
		// After the copy, sheet.a receives the document format whenever the sheet's a1() differs
		// from it.
		if (sheetFormat != documentFormat)
		{
			sheet.a(documentFormat);
		}
		return sheet;
	}

	public Worksheet InsertAfterSelf(Worksheet sheet)
	{
		return this.InsertAfter(sheet, sheet);
	}

	/// <summary>
	/// The anchor's gt() is read before AddClone appends the clone. The clone is then given
	/// position + 1 through ag, so an anchor at 2 yields ag(3), followed by a8().
	/// </summary>
	public Worksheet InsertAfter(Worksheet source, Worksheet anchor)
	{
		if (source == null)
		{
			throw new ArgumentNullException(Module.Decode("", 5));
		}
		if (anchor == null)
		{
			throw new ArgumentNullException(Module.Decode("", 5));
		}
		int position = anchor.gt();
		Worksheet sheet = this.AddClone(source);
		sheet.ag(position + 1);
		((SheetBase)sheet).a8();
		return sheet;
	}

	/// <summary>
	/// Passing the sheet as both source and anchor gives the clone the original's gt() value
	/// through ag.
	/// </summary>
	public Worksheet CloneInPlace(Worksheet sheet)
	{
		return this.InsertBefore(sheet, sheet);
	}

	/// <summary>
	/// The same as InsertAfter except the clone gets the anchor's own gt() value, not one more.
	/// </summary>
	public Worksheet InsertBefore(Worksheet source, Worksheet anchor)
	{
		if (source == null)
		{
			throw new ArgumentNullException(Module.Decode("", 9));
		}
		if (anchor == null)
		{
			throw new ArgumentNullException(Module.Decode("", 9));
		}
		int position = anchor.gt();
		Worksheet sheet = this.AddClone(source);
		sheet.ag(position);
		((SheetBase)sheet).a8();
		return sheet;
	}

	/// <summary>
	/// If the name is free, it is used unchanged and nothing is recorded. If it is taken, a unique
	/// name is derived from the name plus a suffix and the mapping is added to nameMap. A null
	/// nameMap gets a local table, so the mapping is discarded. The collision test follows
	/// this[name], so it depends on nameIndexEnabled.
	/// </summary>
	private Worksheet AddRenamed(string name, Hashtable nameMap)
	{
		Worksheet sheet = this.GetOwnerBase().j(this);
		string text = name;
		if (this[name] != null)
		{
			if (nameMap == null)
			{
				nameMap = new Hashtable();
			}
			text = ObservableList.NextUniqueName(this.InnerList, text + Module.Decode("", 1));
			nameMap.Add(name, text);
		}
		sheet.en(text);
		this.AddNode(sheet);
		return sheet;
	}

	/// <summary>
	/// Numbering starts at the current item count and rises until the name is unused. For example,
	/// with 3 sheets and the prefix plus 3 already taken, the prefix plus 4 is tried next.
	/// </summary>
	public Worksheet AddDefault()
	{
		Worksheet sheet = this.GetOwnerBase().j(this);
		int count = this.InnerList.Count;
		string text = Module.Decode("", 14) + count;
		while (this[text] != null)
		{
			count++;
			text = Module.Decode("", 14) + count;
		}
		sheet.en(text);
		return this.AddNode(sheet);
	}

	/// <summary>
	/// Only null is rejected. A duplicate name is accepted and overwrites the index entry.
	/// </summary>
	public Worksheet AddWithName(string name)
	{
		if (name == null)
		{
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		Worksheet sheet = this.GetOwnerBase().j(this);
		sheet.en(name);
		return this.AddNode(sheet);
	}

	/// <summary>
	/// Disposes each sheet but leaves it in the list. The count is read once before the loop.
	/// </summary>
	public void DisposeAll()
	{
		int index = 0;
		for (int count = this.Count; index < count; index++)
		{
			((Worksheet)this.InnerList[index]).Dispose();
		}
	}

	/// <summary>
	/// Sheets returning null add nothing. When no sheet contributes, the result is null rather than
	/// an empty array.
	/// </summary>
	public CellRange[] SelectByFlag(bool flag)
	{
		ArrayList arrayList = new ArrayList();
		IList innerList = this.InnerList;
		int index = 0;
		for (int count = innerList.Count; index < count; index++)
		{
			CellRange[] array = ((Worksheet)innerList[index]).GetCurrentRanges(flag);
			if (array != null)
			{
				arrayList.AddRange(array);
			}
		}
		return (arrayList.Count == 0) ? null : ((CellRange[])arrayList.ToArray(typeof(CellRange)));
	}

	/// <summary>
	/// Merges each sheet's matches for the date in list order. It returns null when none match.
	/// </summary>
	public CellRange[] SelectByDate(System.DateTime value)
	{
		ArrayList arrayList = new ArrayList();
		IList innerList = this.InnerList;
		int index = 0;
		for (int count = innerList.Count; index < count; index++)
		{
			CellRange[] array = ((Worksheet)innerList[index]).GetRangesOnDate(value);
			if (array != null)
			{
				arrayList.AddRange(array);
			}
		}
		return (arrayList.Count == 0) ? null : ((CellRange[])arrayList.ToArray(typeof(CellRange)));
	}

	/// <summary>
	/// Same merge as the other Select methods, using each sheet's matches for the time span.
	/// </summary>
	public CellRange[] SelectByTimeSpan(TimeSpan value)
	{
		ArrayList arrayList = new ArrayList();
		IList innerList = this.InnerList;
		int index = 0;
		for (int count = innerList.Count; index < count; index++)
		{
			CellRange[] array = ((Worksheet)innerList[index]).GetRangesForSpan(value);
			if (array != null)
			{
				arrayList.AddRange(array);
			}
		}
		return (arrayList.Count == 0) ? null : ((CellRange[])arrayList.ToArray(typeof(CellRange)));
	}

	/// <summary>
	/// At least one of EntryFlags d or e must be set, or ArgumentException is thrown before any
	/// sheet is visited, even for an empty collection. The flags are passed on to each sheet
	/// unchanged.
	/// </summary>
	public CellRange[] SelectByNumber(double value, EntryFlags flags)
	{
		bool flag = (flags & EntryFlags.d) == EntryFlags.d;
		bool flag2 = (flags & EntryFlags.e) == EntryFlags.e;
		if (!flag && !flag2)
		{
			throw new ArgumentException(Module.Decode("", 10), Module.Decode("", 10));
		}
		ArrayList arrayList = new ArrayList();
		IList innerList = this.InnerList;
		int index = 0;
		for (int count = innerList.Count; index < count; index++)
		{
			CellRange[] array = ((Worksheet)innerList[index]).GetRangesAtValue(value, flags);
			if (array != null)
			{
				arrayList.AddRange(array);
			}
		}
		return (arrayList.Count == 0) ? null : ((CellRange[])arrayList.ToArray(typeof(CellRange)));
	}

	/// <summary>
	/// A null text returns null before the flags are checked. Otherwise at least one of EntryFlags
	/// b, f, c or a must be set.
	/// </summary>
	public CellRange[] SelectByName(string text, EntryFlags flags)
	{
		if (text == null)
		{
			return null;
		}
		bool flag = (flags & EntryFlags.b) == EntryFlags.b;
		bool flag2 = (flags & EntryFlags.f) == EntryFlags.f;
		bool flag3 = (flags & EntryFlags.c) == EntryFlags.c;
		bool flag4 = (flags & EntryFlags.a) == EntryFlags.a;
		if (!flag && !flag2 && !flag3 && !flag4)
		{
			throw new ArgumentException(Module.Decode("", 17), Module.Decode("", 17));
		}
		ArrayList arrayList = new ArrayList();
		IList innerList = this.InnerList;
		int index = 0;
		for (int count = innerList.Count; index < count; index++)
		{
			CellRange[] array = ((Worksheet)innerList[index]).GetRangesByPattern(text, flags);
			if (array != null)
			{
				arrayList.AddRange(array);
			}
		}
		return (arrayList.Count == 0) ? null : ((CellRange[])arrayList.ToArray(typeof(CellRange)));
	}

	/// <summary>
	/// Returns the first non-null range in list order and never queries the later sheets. The count
	/// is re-read on each iteration.
	/// </summary>
	public CellRange FirstByFlag(bool flag)
	{
		int index = 0;
		for (IList innerList = this.InnerList; index < innerList.Count; index++)
		{
			CellRange range = ((Worksheet)innerList[index]).GetCurrentRange(flag);
			if (range != null)
			{
				return range;
			}
		}
		return null;
	}

	/// <summary>
	/// Stops at the first sheet that yields a range for the date. It returns null if none does.
	/// </summary>
	public CellRange FirstByDate(System.DateTime value)
	{
		int index = 0;
		for (IList innerList = this.InnerList; index < innerList.Count; index++)
		{
			CellRange range = ((Worksheet)innerList[index]).FindRangeOn(value);
			if (range != null)
			{
				return range;
			}
		}
		return null;
	}

	/// <summary>
	/// Same early exit as the other First methods, using each sheet's range for the time span.
	/// </summary>
	public CellRange FirstByTimeSpan(TimeSpan value)
	{
		int index = 0;
		for (IList innerList = this.InnerList; index < innerList.Count; index++)
		{
			CellRange range = ((Worksheet)innerList[index]).FindRangeFor(value);
			if (range != null)
			{
				return range;
			}
		}
		return null;
	}

	/// <summary>
	/// Checks the same EntryFlags d or e rule as SelectByNumber before the scan starts.
	/// </summary>
	public CellRange FirstByNumber(double value, EntryFlags flags)
	{
		bool flag = (flags & EntryFlags.d) == EntryFlags.d;
		bool flag2 = (flags & EntryFlags.e) == EntryFlags.e;
		if (!flag && !flag2)
		{
			throw new ArgumentException(Module.Decode("", 0), Module.Decode("", 0));
		}
		int index = 0;
		for (IList innerList = this.InnerList; index < innerList.Count; index++)
		{
			CellRange range = ((Worksheet)innerList[index]).FindRangeAt(value, flags);
			if (range != null)
			{
				return range;
			}
		}
		return null;
	}

	/// <summary>
	/// Null text returns null without validation. Otherwise it checks the same four-flag rule as
	/// SelectByName.
	/// </summary>
	public CellRange FirstByName(string text, EntryFlags flags)
	{
		if (text == null)
		{
			return null;
		}
		bool flag = (flags & EntryFlags.b) == EntryFlags.b;
		bool flag2 = (flags & EntryFlags.f) == EntryFlags.f;
		bool flag3 = (flags & EntryFlags.c) == EntryFlags.c;
		bool flag4 = (flags & EntryFlags.a) == EntryFlags.a;
		if (!flag && !flag2 && !flag3 && !flag4)
		{
			throw new ArgumentException(Module.Decode("", 19), Module.Decode("", 19));
		}
		int index = 0;
		for (IList innerList = this.InnerList; index < innerList.Count; index++)
		{
			CellRange range = ((Worksheet)innerList[index]).FindRangeByText(text, flags);
			if (range != null)
			{
				return range;
			}
		}
		return null;
	}

	/// <summary>
	/// Adds through List directly instead of AddNode, so the document's sheet collection is not
	/// handed the sheet here.
	/// </summary>
	public void AddNonNull(Worksheet sheet)
	{
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 14));
		}
		this.List.Add(sheet);
	}

	/// <summary>
	/// The index must lie in 0..Count-1. A document with only one sheet refuses removal. The sheet
	/// is removed both here and at its eo() position in the document's collection, and each later
	/// document entry is passed its new index through ep. Removing the active sheet makes this[0]
	/// active. Items after the index then get at(i - 1). For example, with 4 items, removing index
	/// 1 calls at(1) and at(2).
	/// </summary>
	public void RemoveAt(int index)
	{
		int count = this.Count;
		if (index < 0 || index > count - 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 7), index, Module.Decode("", 7));
		}
		// This tests the document's sheet count, not this list's count.
		if (this.document.GetSheets().Count == 1)
		{
			throw new ArgumentException(Module.Decode("", 7), Module.Decode("", 7));
		}
		Worksheet sheet = this[index];
		int position = ((IRangeSource)sheet).eo();
		this.List.RemoveAt(index);
		ItemCollection5 items = this.document.GetSheets();
		items.RemoveAt(position);
		int itemCount = items.Count;
		for (int i = position; i < itemCount; i++)
		{
			items.b(i).ep(i);
		}
		// The check runs after removal, so this[0] is already the new first item.
		if (ReferenceEquals(this.document.GetActiveSheet(), sheet))
		{
			this.document.a((SheetBase)this[0]);
		}
		for (int i = index + 1; i < count; i++)
		{
			this[i - 1].at(i - 1);
		}
	}

	/// <summary>
	/// to is an index into the list after the removal, so moving from 1 to 3 puts the item at 3 and
	/// shifts the old 2 and 3 down. Only indexes from min to max changed, so only those get at(i).
	/// The document's sheet collection is not touched.
	/// </summary>
	public void MoveItem(int from, int to)
	{
		if (from == to)
		{
			return;
		}
		int count = this.InnerList.Count;
		if (from < 0 || from >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		if (to < 0 || to >= count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		Worksheet sheet = this[from];
		this.InnerList.RemoveAt(from);
		this.InnerList.Insert(to, sheet);
		int first = Math.Min(to, from);
		int last = Math.Max(to, from);
		for (int i = first; i <= last; i++)
		{
			Worksheet moved = this[i];
			moved.at(i);
		}
	}

	/// <summary>
	/// Has the same logic as MoveItem. MoveNodeTo uses it after it has found the target in this
	/// list.
	/// </summary>
	private void MoveInner(int from, int to)
	{
		if (from == to)
		{
			return;
		}
		if (from < 0 || from >= this.InnerList.Count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		if (to < 0 || to >= this.InnerList.Count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 3));
		}
		Worksheet sheet = this[from];
		this.InnerList.RemoveAt(from);
		this.InnerList.Insert(to, sheet);
		int first = Math.Min(to, from);
		int last = Math.Max(to, from);
		for (int i = first; i <= last; i++)
		{
			Worksheet moved = this[i];
			moved.at(i);
		}
	}

	/// <summary>
	/// e.Length is used as the index into the sender collection, and e.Offset as the destination.
	/// Entries that are not Worksheet are ignored, and a sender that is not an IRangeCollection
	/// makes the cast throw.
	/// </summary>
	private void OnItemMoved(object sender, IndexEventArgs e)
	{
		IRangeCollection collection = (IRangeCollection)sender;
		int length = e.Length;
		Worksheet sheet = collection.a(length) as Worksheet;
		if (sheet != null)
		{
			int offset = e.Offset;
			this.MoveNodeTo(sheet, offset);
		}
	}

	/// <summary>
	/// Clears the name index together with the list, so it holds no stale sheets.
	/// </summary>
	protected override void OnClearComplete()
	{
		base.OnClearComplete();
		this.nameIndex.Clear();
	}

	/// <summary>
	/// Every inserted sheet gets the rename handler, whether or not indexing is enabled. The
	/// indexer assignment overwrites an entry with the same name.
	/// </summary>
	protected override void OnInsertComplete(int index, object value)
	{
		Worksheet sheet = (Worksheet)value;
		sheet.el(new ChangeHandler(this.OnNameChanged));
		if (this.nameIndexEnabled)
		{
			this.nameIndex[sheet.gh()] = value;
		}
		base.OnInsertComplete(index, value);
	}

	/// <summary>
	/// The index entry is removed by name. If two sheets shared a name, this drops the only entry
	/// for that name.
	/// </summary>
	protected override void OnRemoveComplete(int index, object value)
	{
		Worksheet sheet = (Worksheet)value;
		sheet.em(new ChangeHandler(this.OnNameChanged));
		if (this.nameIndexEnabled)
		{
			this.nameIndex.Remove(sheet.gh());
		}
		base.OnRemoveComplete(index, value);
	}

	/// <summary>
	/// The old sheet loses the rename handler. The index swaps the old sheet's name for the new
	/// one.
	/// </summary>
	protected override void OnSetComplete(int index, object oldValue, object newValue)
	{
		Worksheet oldSheet = (Worksheet)oldValue;
		Worksheet newSheet = (Worksheet)newValue;
		oldSheet.em(new ChangeHandler(this.OnNameChanged));
		if (this.nameIndexEnabled)
		{
			this.nameIndex.Remove(oldSheet.gh());
			this.nameIndex[newSheet.gh()] = newValue;
		}
		base.OnSetComplete(index, oldValue, newValue);
	}

	/// <summary>
	/// Throws ArgumentOutOfRangeException for a sheet not in the list, including null. Like
	/// RemoveAt, it refuses when the document has one sheet. This method does not change the list
	/// itself.
	/// </summary>
	public void DetachNode(Worksheet sheet)
	{
		if (!this.InnerList.Contains(sheet))
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 0));
		}
		if (this.document.GetSheets().Count == 1)
		{
			throw new ArgumentException(Module.Decode("", 0), Module.Decode("", 0));
		}
		sheet.ReleaseResources();
	}

	public void RemoveByIndex(int index)
	{
		this.DetachNode(this[index]);
	}

	/// <summary>
	/// An unknown name yields null from the indexer, which DetachNode reports as
	/// ArgumentOutOfRangeException.
	/// </summary>
	public void RemoveByName(string name)
	{
		this.DetachNode(this[name]);
	}

	/// <summary>
	/// Removes through List, so the remove hooks see the sheet found by name.
	/// </summary>
	protected internal void RemoveKey(string name)
	{
		Worksheet sheet = this[name];
		this.List.Remove(sheet);
	}

	/// <summary>
	/// e.Source is used as the old name and e.Payload as the new name. A new name that is already
	/// indexed throws before the index changes, and so does renaming a sheet to its own name. While
	/// indexing is disabled, no check is made.
	/// </summary>
	private void OnNameChanged(object sender, ErrorDetail e)
	{
		if (!this.nameIndexEnabled)
		{
			return;
		}
		if (this.nameIndex.Contains(e.Payload))
		{
			throw new ArgumentException(Module.Decode("", 11));
		}
		this.nameIndex.Remove((string)e.Source);
		this.nameIndex[(string)e.Payload] = sender;
	}

	/// <summary>
	/// Walks the document's e9() collection from the sheet's eo() neighbour toward newPosition, one
	/// step at a time, stopping at the first Worksheet or at newPosition itself. For example, from
	/// 2 to 5 with non-sheet entries at 3 and 4, the target is found at 5. If no Worksheet is
	/// found, nothing moves. A newPosition equal to the current one throws NotImplementedException.
	/// </summary>
	public void MoveNodeTo(Worksheet sheet, int newPosition)
	{
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 2));
		}
		int position = sheet.eo();
		int step;
		int start;
		IRangeCollection parts = this.document.e9();
		if (newPosition > position)
		{
			start = position + 1;
			step = 1;
		}
		else if (newPosition < position)
		{
			start = position - 1;
			step = -1;
		}
		else
		{
			throw new NotImplementedException(Module.Decode("", 2));
		}
		Worksheet target = null;
		int current = start;
		while (true)
		{
			target = parts.a(current) as Worksheet;
			if (target != null || current == newPosition)
			{
				break;
			}
			current += step;
		}
		if (target != null)
		{
			// The target's gt() value becomes the destination index in this list.
			int from = sheet.gt();
			int to = target.gt();
			this.MoveInner(from, to);
		}
	}

	/// <summary>
	/// Each sheet appends into the same list, so the items come out grouped in list order.
	/// </summary>
	public void BroadcastTo(ArrayList items)
	{
		foreach (object inner in this.InnerList)
		{
			((Worksheet)inner).AppendItems(items);
		}
	}

	/// <summary>
	/// The getter is true only when every sheet's IsActive() is true. It reads item 0 first, so an
	/// empty collection throws. The setter passes the value to each sheet.
	/// </summary>
	public bool AllSameState
	{
		get
		{
			ArrayList innerList = this.InnerList;
			bool first = ((IWorksheetPart2)innerList[0]).IsActive();
			for (int index = 1; index < innerList.Count; index++)
			{
				IWorksheetPart2 part = (IWorksheetPart2)innerList[index];
				if (part.IsActive() != first || !first)
				{
					return false;
				}
			}
			return first;
		}
		set
		{
			ArrayList innerList = this.InnerList;
			for (int index = 0; index < innerList.Count; index++)
			{
				IWorksheetPart2 part = (IWorksheetPart2)innerList[index];
				part.IsActive(value);
			}
		}
	}

	/// <summary>
	/// Casts the ArrayList entry, so a bad index throws ArgumentOutOfRangeException.
	/// </summary>
	public Worksheet this[int index]
	{
		get
		{
			return (Worksheet)this.InnerList[index];
		}
	}

	/// <summary>
	/// With indexing on, a missing name returns null, and a null name throws because Hashtable
	/// rejects null keys. With indexing off, it returns the first sheet whose gh() equals name
	/// ordinally.
	/// </summary>
	public Worksheet this[string name]
	{
		get
		{
			if (this.nameIndexEnabled)
			{
				return (Worksheet)this.nameIndex[name];
			}
			ArrayList innerList = this.InnerList;
			for (int index = 0; index < innerList.Count; index++)
			{
				Worksheet sheet = (Worksheet)innerList[index];
				if (sheet.gh() == name)
				{
					return sheet;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Enabling rebuilds the index from the list with Hashtable.Add, which throws ArgumentException
	/// if two sheets share a name. Disabling empties the index.
	/// </summary>
	public bool NameIndexEnabled
	{
		get
		{
			return this.nameIndexEnabled;
		}
		set
		{
			if (this.nameIndexEnabled == value)
			{
				return;
			}
			this.nameIndexEnabled = value;
			if (value)
			{
				ArrayList innerList = this.InnerList;
				int count = this.Count;
				for (int index = 0; index < count; index++)
				{
					Worksheet sheet = innerList[index] as Worksheet;
					this.nameIndex.Add(sheet.gh(), sheet);
				}
			}
			else
			{
				this.nameIndex.Clear();
			}
		}
	}

	/// <summary>
	/// An empty collection gives false. Otherwise the result is true only when every sheet's ek()
	/// is true, so all-false also gives false.
	/// </summary>
	public bool AllSameKind
	{
		get
		{
			if (this.Count == 0)
			{
				return false;
			}
			ArrayList innerList = this.InnerList;
			bool first = ((Worksheet)innerList[0]).ek();
			for (int index = 1; index < innerList.Count; index++)
			{
				if (((Worksheet)innerList[index]).ek() != first)
				{
					return false;
				}
			}
			return first;
		}
	}

	/// <summary>
	/// Write-only. It passes the value to i on each sheet.
	/// </summary>
	public bool Visible
	{
		set
		{
			ArrayList innerList = this.InnerList;
			for (int index = 0; index < innerList.Count; index++)
			{
				Worksheet sheet = (Worksheet)innerList[index];
				sheet.i(value);
			}
		}
	}

	/// <summary>
	/// The document's sheet collection receives the sheet before the list insert, so it sees the
	/// sheet before the insert hooks run.
	/// </summary>
	internal Worksheet InsertNode(int index, Worksheet sheet)
	{
		this.document.GetSheets().a(sheet);
		this.List.Insert(index, sheet);
		return sheet;
	}

	/// <summary>
	/// Uses the same order as InsertNode: the document collection first, then List.Add and its
	/// hooks.
	/// </summary>
	internal Worksheet AddNode(Worksheet sheet)
	{
		this.document.GetSheets().a(sheet);
		this.List.Add(sheet);
		return sheet;
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
}
