/*
 * Keeps an ordered list of CellFormat5 records whose position in the list is also stored in each
 * record as its index, plus a hash table of registered records used to find an equal record that
 * can be shared. Records can point to a parent record by index, so most methods keep those parent
 * links valid while they add, copy or remove records. Canonicalize is the common entry point:
 * IndexOf and CopyRecord build a copy, fix its parent index, then let Canonicalize share or append
 * it. Remap and RemapDetailed first build font and number-format maps, then CopyRecords copies
 * each record with its parent before it. CompactFrom removes one record, merges its children,
 * renumbers the rest and returns the old-to-new index map.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal partial class VertexList : ObservableList {
	private const int Reserved = 21;

	/// <summary>
	/// Maps each registered record to itself. Lookups use the record's Equals and GetHashCode, so
	/// an equal record is found even when it is a different instance.
	/// </summary>
	Hashtable registered = null;

	//ctor
	public VertexList(OwnerContext owner, object container) : base(owner, container) {
		// Starts empty; records enter it through Canonicalize, Append, Convert and ReplaceAt.
		this.registered = new Hashtable();
	}

	/// <summary>
	/// Returns the registered record that is equal to the given one when it may be shared,
	/// otherwise appends the given record to the list and returns it.
	/// </summary>
	/// <param name="format"></param>
	/// <returns></returns>
	public CellFormat5 Canonicalize(CellFormat5 format) {
		bool append = true;
		CellFormat5 original = null;

		if(format == null) {
			throw new ArgumentNullException(Module.Decode("85C97616F6670A7BD51DE3DEE8AC5EFFE4D0426F211D3031AF12A0F287D8EE8FBB123D6A1F79BC7DEE7351775759A2DB454A92292A8BCD4EF408D060BA7F0B0C", 2));
		}
		// The registered equal record replaces the argument. For example, if it has index 20, it
		// is shared and nothing is appended. If its index is 3 and the first record's document
		// reports format 0, the given record is appended as a separate entry instead.
		if(this.registered.Contains(format)) {
			original = format;
			format = (CellFormat5)this.registered[format];
			if((int)this.FirstSolid.GetFormat() != 0 || format.GetIndex() == 0 || format.GetIndex() >= 15) {
				append = false;
			}
			else {
				// The registered entry is left as it is, so later lookups still find the older
				// record.
				format = original;
			}
		}
		else {
			// FirstSolid reads record 0 and throws on an empty list, so an empty list falls back
			// to the document of the record being added.
			Document2 document = base.Count > 0 ? this.FirstSolid : format.GetDocument();
			document.av();
			this.registered.Add(format, format);
		}
		if(append) {
			// The index is set before the add so that it equals the new position. The ushort cast
			// keeps only the low 16 bits of the count.
			format.f((int)((ushort)this.List.Count));
			this.List.Add(format);
		}
		return format;
	}

	public void CollectChildren(System.Collections.Hashtable visited, System.Collections.ArrayList result, int index) {
		if(visited == null) {
			throw new ArgumentNullException(Module.Decode("C7917B17C0200F5D8C70781F167862B2A236EF78137F84F3046127AE3E159C08FB", 5));
		}
		if(result == null) {
			throw new ArgumentNullException(Module.Decode("C7917B17C0200F5D8C70781F167862B2A236EF78137F84F3046127AE3E159C08FB", 5));
		}
		// The visited table stops the walk when a parent chain leads back to an index already
		// seen.
		if(visited.Contains(index)) {
			return;
		}
		visited.Add(index, null);
		CellFormat5 format = this[index];
		// The result gets the starting record first, then each parent in turn, until a record for
		// which IsCellFormat is false or an index already visited.
		result.Add(format);
		if(format.IsCellFormat()) {
			CollectChildren(visited, result, format.GetParentIndex());
		}
	}

	public override object Convert(object value) {
		if(value == null) {
			throw new ArgumentNullException(Module.Decode("", 5));
		}
		// Records of the converted list are registered in this list's table, not in the new list's
		// table, and their indices are reset to their positions.
		VertexList subList = (VertexList)base.Convert(value);
		ArrayList items = subList.InnerList;
		for(int i = 0, j = items.Count; i < j; i++) {
			CellFormat5 format = (CellFormat5)items[i];
			if(!this.registered.Contains(format)) {
				this.registered.Add(format, format);
			}
			format.f(i);
		}
		return subList;
	}

	public CellFormat5 Append(CellFormat5 format) {
		if(format == null) {
			throw new ArgumentNullException(Module.Decode("FB42FFC4A9E398B45B35691CB130A89E6524068C574CE64326C344075E600FD0F2", 8));
		}
		// If an equal record is already registered, that one stays registered, but the given
		// record is still appended.
		if(!this.registered.Contains(format)) {
			this.registered.Add(format, format);
		}
		format.f((int)((ushort)this.List.Count));
		this.List.Add(format);
		return format;
	}

	//Copy of the source record carrying the right and bottom settings of the target record
	public CellFormat5 Connect(int sourceIndex, int targetIndex) {
		if(sourceIndex >= this.Count || sourceIndex < 0) {
			throw new ArgumentOutOfRangeException(Module.Decode("4C2C6FC33D3B67D4220417B1530EC3405D997A8B60A4A083195FF640815CD8FA", 15));
		}
		if(targetIndex >= this.Count || targetIndex < 0) {
			throw new ArgumentOutOfRangeException(Module.Decode("4C2C6FC33D3B67D4220417B1530EC3405D997A8B60A4A083195FF640815CD8FA", 15));
		}
		// With equal indices the clone is returned unchanged, because the source already carries
		// its own right and bottom settings.
		if(sourceIndex == targetIndex) {
			return (CellFormat5)this[sourceIndex].Clone();
		}
		CellFormat5 source = this[sourceIndex];
		CellFormat5 target = this[targetIndex];
		CellFormat5 result = (CellFormat5)source.Clone();
		ICommentSettings right;
		ICommentSettings bottom;
		// If fc is false, the right and bottom settings come from the target's parent record
		// instead of the target itself.
		if(target.fc()) {
			right = target.eq().a(Style.Right2);
			bottom = target.eq().a(Style.Bottom2);
		}
		else {
			CellFormat5 parent = this[target.GetParentIndex()];
			right = parent.eq().a(Style.Right2);
			bottom = parent.eq().a(Style.Bottom2);
		}
		// Each setting store is filled from the chosen one and takes its owner. The result is not
		// added to this list.
		ICommentSettings settings = result.eq().a(Style.Right2);
		settings.GetStore().a(right.GetStore(), true);
		settings.SetOwner(right.GetOwner());
		settings = result.eq().a(Style.Bottom2);
		settings.GetStore().a(bottom.GetStore(), true);
		settings.SetOwner(bottom.GetOwner());
		return result;
	}

	//Map each parent index to the indices of its records
	public Hashtable GroupByIndex()
	{
		Hashtable ht=new Hashtable();
		ArrayList list=InnerList;
		int n = list.Count;
		for(int i = 0; i < n; ++i) {
			CellFormat5 temp = list[i] as CellFormat5;
			// Only records of kind b are grouped; the others are skipped. Each list holds record
			// indices in list order.
			if(temp.GetKind() == BoolTarget.Kind.b) {
				int prevIndex = temp.GetIndex();
				int prevLine = temp.GetParentIndex();

				if(ht.Contains(prevLine)) {
					ArrayList previndexlist=(ArrayList)ht[prevLine];
					previndexlist.Add(prevIndex);
				}
				else {
					ArrayList indexlist=new ArrayList();
					ht[prevLine]=indexlist;
					indexlist.Add(prevIndex);
				}
			}
		}
		return ht;
	}

	private Dictionary<int, int> MapPrimaryKeys(IList items) {
		if(items == null) {
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		// The dictionary serves as a set: duplicate font indices collapse to one key, and the -1
		// values are never read.
		Dictionary<int, object> dictionary = new Dictionary<int, object>();
		int item;
		for(int i = 0, j = items.Count; i < j; i++) {
			item = ((CellFormat5)items[i]).GetFontIndex();
			dictionary[item] = -1;
		}
		// The source document is the one of the first item, so all items are expected to come from
		// one document.
		Document2 ws_next = ((CellFormat5)items[0]).GetDocument();
		Document2 ws_This=(Document2)base.FindAncestor(typeof(Document2));
		return ws_This.GetFonts().a((ICollection<int>)dictionary.Keys, ws_next.GetFonts());
	}

	private Dictionary<int, int> MapSecondaryKeys(IList items) {
		if(items == null) {
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		int num0 = items.Count;
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		// An empty list returns an empty map before items[0] is read.
		if(num0 == 0) {
			return dictionary;
		}
		for(int i = 0, j = items.Count; i < j; ++i) {
			CellFormat5 format = (CellFormat5)items[i];
			dictionary[format.fw()] = -1;
		}
		Document2 ws_Next = ((CellFormat5)items[0]).GetDocument();
		Document2 ws_This = (Document2)(base.FindAncestor(typeof(Document2)));
		return ws_This.GetNumberFormats().a((IDictionary)dictionary, ws_Next.GetNumberFormats());
	}

	//Get the index of the record in this list, copying it in when it is missing
	public int IndexOf(CellFormat5 format, Hashtable parentMap) {
		if(format == null) {
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		if(parentMap == null) {
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		int index = format.GetIndex();
		// A record that already sits at its own index in this list is returned without copying.
		if(this.Count > index && this[index] == format) {
			return index;
		}

		CellFormat5 copy = format.b((object)this);
		int num0 = copy.GetParentIndex();
		// Parent indices missing from parentMap are kept unchanged on the copy.
		if(parentMap.Contains(num0)) {
			num0 = (int)parentMap[num0];
		}
		copy.d(num0);
		// Canonicalize may return an equal registered record, so the index returned can belong to
		// a different record than the copy.
		return this.Canonicalize(copy).GetIndex();
	}

	public Dictionary<int, int> Remap(IList items) {
		if(items == null) {
			throw new ArgumentNullException(Module.Decode("D7964ED57BE269E7417EAF59B8D5E6924F51AF2D9F91F71E2FC8C5EE938E9837A5", 4));
		}
		// These maps cover only the font and number-format keys used by the given items.
		Dictionary<int, int> primaryMap = this.MapPrimaryKeys(items);
		Dictionary<int, int> secondaryMap = this.MapSecondaryKeys(items);
		return this.CopyRecords(items, primaryMap, secondaryMap);
	}

	public Dictionary<int, int> RemapDetailed(IList items, out Dictionary<int, int> primaryMap) {
		if(items == null) {
			throw new ArgumentNullException(Module.Decode("B5BB46E532C90F15222E640B98D07B26055F54711C1F331CF8226054FD42040A", 13));
		}
		primaryMap = null;
		// Both early returns leave primaryMap null, so callers must check the returned map before
		// using either.
		if(items == this) {
			return null;
		}
		if(items.Count == 0) {
			return null;
		}
		Document2 sourceDocument = ((CellFormat5)items[0]).GetDocument();
		Document2 document = base.FindAncestor(typeof(Document2)) as Document2;
		if(document == null) {
			throw new ArgumentNullException(Module.Decode("B5BB46E532C90F15222E640B98D07B26055F54711C1F331CF8226054FD42040A", 13));
		}
		// Unlike Remap, the maps here are built from the whole font and number-format tables of
		// the source document.
		primaryMap = document.GetFonts().a(sourceDocument.GetFonts());
		Dictionary<int, int> secondaryMap = document.GetNumberFormats().a(sourceDocument.GetNumberFormats());
		return this.CopyRecords(items, primaryMap, secondaryMap);
	}

	private Dictionary<int, int> CopyRecords(IList items, Dictionary<int, int> primaryMap,
		Dictionary<int, int> secondaryMap) {
		if(items == null) {
			throw new ArgumentNullException(Module.Decode("", 7));
		}
		if(primaryMap == null) {
			throw new ArgumentNullException(Module.Decode("", 7));
		}
		if(secondaryMap == null) {
			throw new ArgumentNullException(Module.Decode("", 7));
		}
		int count = items.Count;
		Dictionary<int, int> deepClonedDictionary = new Dictionary<int, int>(count);
		for(int i = 0; i < count; ++i) {
			CellFormat5 record = (CellFormat5)items[i];
			int num1 = record.GetIndex();
			// An index already mapped was copied earlier, either as the parent of a previous
			// record or as a duplicate index.
			if(deepClonedDictionary.ContainsKey(num1)) {
				continue;
			}
			this.CopyRecord(record, deepClonedDictionary, primaryMap, secondaryMap);
		}
		return deepClonedDictionary;
	}

	//Copy a record into this list, its parent record first
	private void CopyRecord(CellFormat5 record, Dictionary<int, int> indexMap, Dictionary<int, int> primaryMap,
		Dictionary<int, int> secondaryMap) {
		if(record == null) {
			throw new ArgumentNullException(Module.Decode("F3994C229CE2E59FEBBBE1B703E1C1F002519AACD69569369F5949EC07771D045BD07068384C25AD9FAFC1D772EAC74997D534520EC040AC751858623B79F2B3", 11));
		}
		if(indexMap == null) {
			throw new ArgumentNullException(Module.Decode("F3994C229CE2E59FEBBBE1B703E1C1F002519AACD69569369F5949EC07771D045BD07068384C25AD9FAFC1D772EAC74997D534520EC040AC751858623B79F2B3", 11));
		}

		VertexList owner = record.GetList();
		int row = record.GetParentIndex();
		// The parent is copied first so that its new index is known. For example, a record at old
		// index 7 with parent 2 maps 2 to 10, then gets parent 10 and maps 7 to 11.
		if(record.IsCellFormat()) {
			if(!indexMap.ContainsKey(row)) {
				this.CopyRecord(owner[row], indexMap, primaryMap, secondaryMap);
			}
			row = indexMap[row];
		}

		int oldIndex = record.GetIndex();
		CellFormat5 copy = record.b((object)this);
		int secondaryKey = record.GetTarget().an();
		int primaryKey = record.GetTarget().aq();
		if(record.IsCellFormat()) {
			copy.d(row);
		}
		// The Dictionary indexer throws KeyNotFoundException when the font key is missing from
		// primaryMap. A number-format key missing from secondaryMap keeps its old value.
		copy.GetTarget().d((ushort)primaryMap[primaryKey]);
		if(secondaryMap != null && secondaryMap.ContainsKey(secondaryKey)) {
			secondaryKey = secondaryMap[secondaryKey];
			copy.GetTarget().j((ushort)secondaryKey);
		}
		copy = this.Canonicalize(copy);
		// Dictionary.Add throws on a duplicate old index, which is why callers check the map
		// before calling.
		indexMap.Add(oldIndex, copy.GetIndex());
	}


	/// <summary>
	/// Removes the record at the given index, merges its child records with equal registered ones,
	/// compacts the list and returns the map from old to new indices.
	/// </summary> 
	/// <param name="index">index of the record to remove</param>
	/// <returns>IDictionary</returns>
	public IDictionary CompactFrom(int index) {
		int count = this.Count;
		if(index < 0 || index >= count) {
			return null;
		}
		LookupTable merged = new LookupTable();
		CellFormat5 record = this[index];
		this.registered.Remove(record);
		IDictionary indexMap = new Hashtable();
		// The slot is nulled rather than removed so that positions stay stable until the final
		// pass. The removed index maps to 0.
		base.InnerList[index] = null;
		indexMap[index] = 0;

		for(int i = 0; i < count; i++) {
			record = this[i];
			if(record == null || record.GetParentIndex() != index) {
				continue;
			}
			this.registered.Remove(record);
			// Children of the removed record are moved to parent 0 and unregistered, so each one
			// can be matched again after Inherit changes its content.
			record.d(0);
			record.Inherit();
			merged.Add(i, null);
		}

		int num2 = merged.Count;
		for(int i = 0; i < num2; i++) {
			int item = (int)merged.c(i);
			record = this[item];
			if(record == null) {
				continue;
			}
			// A child equal to a registered record is dropped and mapped to it; otherwise it
			// becomes the registered record.
			CellFormat5 existing = (CellFormat5)this.registered[record];
			if(existing == null) {
				this.registered.Add(record, record);
				merged.b(item, record);
			}
			else {
				merged.b(item, existing);
				base.InnerList[item] = null;
			}
		}

		count = this.Count;
		int num3 = 0;
		// New positions count the nulled slots before them. For example, with five records,
		// removing 1 and merging 3 into 2 gives 0→0, 2→1, 4→2, then 1→0 and 3→1.
		for(int i = 0; i < count; i++) {
			record = this[i];
			if(record == null) {
				num3++;
				continue;
			}
			int newIndex = i - num3;
			indexMap.Add(i, newIndex);
			record.f((int)((ushort)newIndex));
		}

		// Merged children take the final index of the record they were matched to, which the
		// renumbering loop has already updated.
		for(int i = 0; i < num2; i++) {
			int item = (int)merged.c(i);
			record = (CellFormat5)merged.b(item);
			indexMap[item] = record.GetIndex();
		}

		for(int i = 0; i < count; i++) {
			record = this[i];
			if(record == null) {
				continue;
			}
			int parent = record.GetParentIndex();
			// Records whose parent index is 4095 keep that value.
			if(parent == 4095 || !indexMap.Contains(i)) {
				continue;
			}
			record.d((int)((ushort)(int)indexMap[parent]));
		}

		// Stepping i back after RemoveAt revisits the position now filled by the next entry.
		for(int i = 0; i < count; i++) {
			if(this[i] == null) {
				base.InnerList.RemoveAt(i);
				count--;
				i--;
			}
		}
		return indexMap;
	}

	// Helper Member Methods

	internal void ReplaceAt(int index, CellFormat5 format) {
		if(index >= Count) {
			throw new ArgumentOutOfRangeException(Module.Decode("2B27331A12E511F94F30B0113B5F6ED5F81C3740A10DDA35D7F1265E0B94D6E2", 14));
		}
		if(format == null) {
			throw new ArgumentNullException(Module.Decode("2B27331A12E511F94F30B0113B5F6ED5F81C3740A10DDA35D7F1265E0B94D6E2", 14));
		}
		CellFormat5 old = this[index];
		// Hashtable.Add throws if a record equal to the new one is already registered.
		this.registered.Remove(old);
		InnerList[index] = format;
		registered.Add(format, format);
	}


	//access function
	//return the record at the index
	public CellFormat5 this[int index] {
		get {
			// Negative and too-large indices throw ArgumentOutOfRangeException.
			if((index < 0) || (index >= this.Count)) {
				throw new ArgumentOutOfRangeException(Module.Decode("", 19));
			}
			return (CellFormat5)base.InnerList[index];
		}
	}


	//access function
	public Document2 FirstSolid {
		get {
			// Reading record 0 means this throws on an empty list.
			return this[0].GetDocument();
		}
	}

	/// <summary>
	/// Truncates the list and relinks the records that point at the document's last index <br/>
	/// </summary>
	/// <param name="count">new count</param>
	public void TruncateTo(int count) {
		// An empty list is left unchanged, and the document is neither read nor updated.
		if(this.Count > 0) {
			Document2 document = this[0].GetDocument();
			int _dimensionLastRow = document.av();
			ArrayList list = this.InnerList;
			int num1 = list.Count;
			if(num1 >= count) {
				list.RemoveRange(count - 1, num1 - count);
			}
			for(int i = 0, j = this.Count; i < j; i++) {
				CellFormat5 format = (CellFormat5)list[i];
				// Records whose parent equals the value returned by av are pointed at the new
				// count before the document is given the same count through k.
				if(format.GetParentIndex() == _dimensionLastRow) {
					format.d(count);
				}
			}
			document.k(count);
		}
	}
}
