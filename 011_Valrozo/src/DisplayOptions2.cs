/*
 * Keeps a reference-counted pool of items, which are plain strings or SortedIntMap entries, each
 * addressed by an integer slot index. Items can sit in an unmaterialized block until Materialize
 * copies them into _items through FindOrAddIndex, merging duplicates and passing the moved indexes
 * to the owner's worksheets. Per-slot counts are stored as 4-byte integers in _counts. A slot
 * whose count drops to zero is nulled and queued in _freeSlots for reuse, and Clear and SaveTo
 * compact the list and send an old-to-new index table to the owner. While enabled, the _index
 * dictionary gives direct lookups; otherwise lookups scan _items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal partial class DisplayOptions2 : IActivatable, IDisposable
{
	/// <summary>
	/// SlotIndexOf returns this for NotFound instead of reading a count.
	/// </summary>
	private const int ReservedSlot = 2;
	internal const int NotFound = -1;
	private const int InitialCapacity = 20;

	private BinaryAccessor _counts;
	private Document2 _owner;
	/// <summary>
	/// Key and value are both the slot index, so Values[0] is always the lowest free slot.
	/// </summary>
	private SortedList<int, int> _freeSlots = new SortedList<int, int>(InitialCapacity);
	private ArrayList _items = new ArrayList(InitialCapacity);
	/// <summary>
	/// While false, items come from _block and _items is not read for them.
	/// </summary>
	private bool _materialized = true;
	private bool _indexEnabled = true;
	private Dictionary<object, int> _index = new Dictionary<object, int>(InitialCapacity);
	/// <summary>
	/// Shared wrapper the indexer relabels for string items, so a wrapper it returns is overwritten
	/// by the next such call.
	/// </summary>
	private SortedIntMap _scratch = new SortedIntMap(0);

	public DisplayOptions2(Document2 owner)
	{
		_owner = owner;
		_counts = OwnerContext.a(_owner.fd(), owner.GetFormat());
		_counts.Commit();
	}

	/// <summary>
	/// Both pools are materialized so _items can be read; entries are cloned with map before being
	/// added or found here with one reference.
	/// </summary>
	public int ImportEntry(int index, DisplayOptions2 source, IDictionary map)
	{
		if (source is null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}

		Materialize();
		source.Materialize();
		object item = source._items[index];
		SortedIntMap entry = item as SortedIntMap;
		if (entry is not null)
		{
			item = entry.CloneWith(map);
		}

		return FindOrAddIndex(item, true);
	}

	public void IncrementCount(int index)
	{
		if (index == NotFound)
		{
			return;
		}

		int count = GetCount(index);
		SetCount(index, count + 1);
	}

	public int GetIndex(object item)
	{
		return FindOrAddIndex(item, true);
	}

	/// <summary>
	/// An existing item keeps its index. A new item takes the lowest free slot with count 1 or 0,
	/// or is appended. Materialize passes false, which avoids recursing into Materialize.
	/// </summary>
	public int FindOrAddIndex(object item, bool addRef)
	{
		int index;

		if (addRef)
		{
			Materialize();
		}

		if (_index.ContainsKey(item))
		{
			index = _index[item];
			if (addRef)
			{
				IncrementCount(index);
			}

			return index;
		}

		int count = addRef ? 1 : 0;
		if (_freeSlots.Count != 0)
		{
			index = _freeSlots.Values[0];
			_items[index] = item;
			if (_indexEnabled)
			{
				_index[item] = index;
			}

			_freeSlots.RemoveAt(0);
			SetCount(index, count);
			return index;
		}

		index = _items.Count;
		_items.Add(item);
		if (_indexEnabled)
		{
			_index[item] = index;
		}

		// An append without addRef writes no count, so _counts is not grown here.
		if (addRef)
		{
			SetCount(index, count);
		}

		return index;
	}

	public void Reset()
	{
		if (_owner is null)
		{
			return;
		}

		// The block is dropped without touching _items or _index.
		if (!_materialized)
		{
			_block = null;
			_materialized = true;
			return;
		}

		_items.Clear();
		_index.Clear();
	}

	/// <summary>
	/// The clone gets its own collections and a new counts buffer for the new owner, with every
	/// count byte copied.
	/// </summary>
	public object CloneFor(Document2 owner)
	{
		DisplayOptions2 clone = (DisplayOptions2)MemberwiseClone();

		clone._owner = owner;
		clone._index = DeepCopyHelper.CloneGenericDictionary(_index);
		clone._items = DeepCopyHelper.DeepCloneArrayList(_items);
		if (_freeSlots is not null)
		{
			clone._freeSlots = new SortedList<int, int>(_freeSlots);
		}

		clone._block = (BufferResizer)DeepCopyHelper.CloneOrNull(_block);
		clone._counts = OwnerContext.a(owner.fd(), owner.GetFormat());
		clone._counts.ClearAt(_counts.Size);
		_counts.CopyTo2(0, clone._counts, 0, _counts.Size);

		return clone;
	}

	public bool Contains(object item)
	{
		Materialize();
		return FindItem(item) != NotFound;
	}

	/// <summary>
	/// Only decrements; unlike RemoveAt it never frees the slot, even at zero.
	/// </summary>
	public void Release(int index)
	{
		if (index < 0 || index > _items.Count)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 7));
		}

		int count = GetCount(index);
		SetCount(index, count - 1);
	}

	/// <summary>
	/// Example: five items with free slots {1,3}. ShiftRange(1,3,1) moves 2 to 1, then
	/// ShiftRange(3,5,2) moves 4 to 2. The tail 3..4 is removed, and offsets becomes [0,1,1,3,2],
	/// where freed slots keep their old value.
	/// </summary>
	private void Compact()
	{
		int total = TotalCount;
		int freeCount = _freeSlots.Count;

		if (freeCount <= 0)
		{
			return;
		}

		int previous = _freeSlots.Values[0];
		ArrayList offsets = new ArrayList(total + 1);
		for (int i = 0; i < total; i++)
		{
			offsets.Add(i);
		}

		IList<int> slots = _freeSlots.Values;
		int slotCount = _freeSlots.Count;
		for (int i = 1; i < slotCount; i++)
		{
			int slot = slots[i];
			ShiftRange(previous, slot, i, offsets);
			previous = slot;
		}

		// The tail after the last free slot shifts down by the full free count.
		ShiftRange(previous, total, _freeSlots.Count, offsets);
		int start = total - freeCount;
		_items.RemoveRange(start, freeCount);
		_freeSlots.Clear();
		_owner.b(offsets);
	}

	public void Dispose()
	{
		if (_owner is null)
		{
			return;
		}

		_index = null;
		_items = null;
		_freeSlots = null;
		_owner = null;
		_block = null;
		_scratch = null;
		_counts.Dispose();
		_counts = null;
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Null slots are skipped, and existing keys are overwritten, not cleared first.
	/// </summary>
	private void RebuildIndex()
	{
		int count = _items.Count;
		for (int i = 0; i < count; i++)
		{
			object item = _items[i];
			if (item is not null)
			{
				_index[item] = i;
			}
		}
	}

	~DisplayOptions2()
	{
		Dispose();
	}

	/// <summary>
	/// An empty entry also matches a plain string equal to its label, because such items are stored
	/// as bare strings.
	/// </summary>
	private int FindEntry(SortedIntMap entry)
	{
		int result = NotFound;

		if (_indexEnabled)
		{
			if (_index.ContainsKey(entry))
			{
				return _index[entry];
			}

			if (entry.Count() == 0 && _index.ContainsKey(entry.Label()))
			{
				result = _index[entry.Label()];
			}

			return result;
		}

		int count = _items.Count;
		for (int i = 0; i < count; i++)
		{
			object item = _items[i];
			if (item is null)
			{
				continue;
			}

			if (entry.Count() == 0 && item is string && entry.Label() == (string)item)
			{
				return i;
			}

			if (entry.CompareTo(item) == 0)
			{
				return i;
			}
		}

		return result;
	}

	private int FindItem(object item)
	{
		int result = NotFound;

		if (!_indexEnabled)
		{
			int count = _items.Count;
			for (int i = 0; i < count; i++)
			{
				object entry = _items[i];
				if (entry is not null && entry.Equals(item))
				{
					return i;
				}
			}

			return result;
		}

		if (_index.ContainsKey(item))
		{
			result = _index[item];
		}

		return result;
	}

	/// <summary>
	/// Index 3 reads the bytes at offset 12.
	/// </summary>
	private int GetCount(int index)
	{
		return _counts.ReadInt32(index * 4);
	}

	/// <summary>
	/// Works without materializing by reading the block's array directly.
	/// </summary>
	public object GetItem(int index)
	{
		if (index < 0 || index >= TotalCount)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 13));
		}

		if (_materialized)
		{
			return _items[index];
		}

		return _block.j()[index];
	}

	public int SlotIndexOf(int index)
	{
		if (index == NotFound)
		{
			return ReservedSlot;
		}

		return GetCount(index);
	}

	/// <summary>
	/// Keys are the matching indexes and values are null, so the Hashtable acts as a set.
	/// </summary>
	public IDictionary BuildNameMap(string name)
	{
		Hashtable result = new Hashtable();
		object[] entries = _materialized ? null : _block.j();
		int total = TotalCount;

		for (int i = 0; i < total; i++)
		{
			object item = _materialized ? _items[i] : entries[i];
			SortedIntMap entry = item as SortedIntMap;
			string label = entry is not null ? entry.Label() : (string)item;
			if (label == name)
			{
				result.Add(i, null);
			}
		}

		return result;
	}

	private void ShiftRange(int from, int to, int shift, ArrayList offsets)
	{
		for (int i = from + 1; i < to; i++)
		{
			object item = _items[i];
			int target = i - shift;
			_items[target] = item;
			if (_indexEnabled)
			{
				_index[item] = target;
			}

			offsets[i] = target;
		}
	}

	/// <summary>
	/// Duplicates collapse onto their first index. For example, with an empty pool, block [x,y,x]
	/// gives moved {2→0}, which SaveItems sends to the worksheets.
	/// </summary>
	public void Materialize()
	{
		if (_materialized)
		{
			return;
		}

		Hashtable moved = new Hashtable();
		object[] entries = _block.j();
		for (int i = 0; i < entries.Length; i++)
		{
			int index = FindOrAddIndex(entries[i], false);
			if (i != index)
			{
				moved.Add(i, index);
			}
		}

		if (moved.Count > 0)
		{
			SaveItems(moved);
		}

		_materialized = true;
		_block = null;
	}

	void IActivatable.GetColumns()
	{
		Materialize();
	}

	/// <summary>
	/// The slot is freed only when the decremented count is zero or less.
	/// </summary>
	public void RemoveAt(int index)
	{
		if (index < 0 || index >= TotalCount)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 7));
		}

		int count = GetCount(index) - 1;
		SetCount(index, count);
		if (count > 0)
		{
			return;
		}

		Materialize();
		if (_indexEnabled)
		{
			_index.Remove(_items[index]);
		}

		_freeSlots[index] = index;
		_items[index] = null;
	}

	public void Remove(object item)
	{
		Materialize();
		int index = FindItem(item);
		if (index == NotFound)
		{
			throw new ArgumentException(Module.Decode("", 9) + item + Module.Decode("", 9));
		}

		RemoveAt(index);
	}

	/// <summary>
	/// Every non-null item with a zero count is freed, then Compact closes the gaps.
	/// </summary>
	public void Clear()
	{
		_counts.Commit();
		_owner.az();
		Materialize();

		int total = TotalCount;
		for (int i = 0; i < total; i++)
		{
			if (GetCount(i) != 0)
			{
				continue;
			}

			object item = _items[i];
			if (item is null)
			{
				continue;
			}

			if (_indexEnabled)
			{
				_index.Remove(item);
			}

			_items[i] = null;
			_freeSlots[i] = i;
		}

		Compact();
	}

	private void WriteRecords(ItemCollection2 records)
	{
		BufferResizer block;
		int count;

		if (_materialized)
		{
			block = (BufferResizer)RecordFactory2.Create(RecordKind2.fg);
			block.a(ToArray());
			count = _items.Count;
			block.a((uint)count);
		}
		else
		{
			block = _block;
			count = (int)block.i();
		}

		records.AddItem((IArchiveWriter)block);
		// Example: 2000 items give 15 per chunk; 500 give 3, raised to the floor of 8.
		int chunkSize = count / 126;
		if (chunkSize < 8)
		{
			chunkSize = 8;
		}

		ChunkIndex chunkIndex = (ChunkIndex)RecordFactory2.Create(RecordKind2.cq);
		chunkIndex.a((ushort)chunkSize);
		// One slot per chunk of the block's h() value, plus one.
		chunkIndex.a(new ChunkSlot[block.h() / chunkSize + 1]);
		chunkIndex.a(block);
		for (int i = 0; i < chunkIndex.a().Length; i++)
		{
			chunkIndex.a()[i] = new ChunkSlot();
		}

		records.AddItem((IArchiveWriter)chunkIndex);
	}

	public void SaveTo(ItemCollection2 records)
	{
		if (_materialized)
		{
			// Compaction first removes null holes, so the array written by WriteRecords is
			// gap-free.
			Compact();
		}

		WriteRecords(records);
	}

	/// <summary>
	/// The buffer is grown to cover the 4 bytes before the write.
	/// </summary>
	private void SetCount(int index, int count)
	{
		int offset = index * 4;
		int end = offset + 4;
		if (end > _counts.Size)
		{
			_counts.ClearAt(end);
		}

		_counts.WriteInt32(offset, count);
	}

	/// <summary>
	/// The indexer turns strings into labelled entries, so both kinds compare by label using
	/// culture-sensitive String.StartsWith.
	/// </summary>
	public ArrayList FindIndicesByPrefix(string prefix)
	{
		if (prefix is null)
		{
			throw new ArgumentNullException(Module.Decode("", 3));
		}

		if (prefix.Length == 0)
		{
			throw new ArgumentException(Module.Decode("", 3));
		}

		ArrayList result = new ArrayList();
		int total = TotalCount;
		for (int i = 0; i < total; i++)
		{
			SortedIntMap entry = this[i];
			if (entry.Label().StartsWith(prefix))
			{
				result.Add(i);
			}
		}

		return result;
	}

	internal void SaveItems(IDictionary map)
	{
		NodeCollection2 nodes = _owner.GetWorksheets();
		int count = nodes.Count;
		for (int i = 0; i < count; i++)
		{
			nodes.a(i).b(map);
		}
	}

	/// <summary>
	/// Ensures four bytes of count storage per item.
	/// </summary>
	public void EnsureCapacity()
	{
		int size = TotalCount * 4;
		if (_counts.Size < size)
		{
			_counts.ClearAt(size);
			_counts.Commit();
		}
	}

	public int ActiveCount
	{
		get
		{
			if (!_materialized)
			{
				return (int)_block.h();
			}

			// Free slots are excluded here but counted by TotalCount.
			return _items.Count - _freeSlots.Count;
		}
	}

	public int TotalCount
	{
		get
		{
			if (!_materialized)
			{
				return (int)_block.h();
			}

			return _items.Count;
		}
	}

	public SortedIntMap this[int index]
	{
		get
		{
			object item = GetItem(index);
			SortedIntMap entry = item as SortedIntMap;
			if (entry is null)
			{
				_scratch.Label((string)item);
				entry = _scratch;
			}

			return entry;
		}
	}

	public int IndexOfEntry(SortedIntMap entry)
	{
		Materialize();
		return FindEntry(entry);
	}

	public object[] ToArray()
	{
		int total = TotalCount;
		object[] result = new object[total];
		for (int i = 0; i < total; i++)
		{
			result[i] = _items[i];
		}

		return result;
	}

	public BufferResizer Block
	{
		get
		{
			return _block;
		}
		set
		{
			// Setting a block switches to unmaterialized mode and sizes _counts to four bytes per
			// h() entry.
			if (value is null)
			{
				throw new ArgumentNullException(Module.Decode("", 14));
			}

			_materialized = false;
			_block = value;
			if (_block.h() != 0u)
			{
				_counts.ClearAt((int)_block.h() * 4);
				_counts.Commit();
			}
		}
	}

	public bool IsEnabled
	{
		get
		{
			return _indexEnabled;
		}
		set
		{
			if (_indexEnabled == value)
			{
				return;
			}

			_indexEnabled = value;
			// The index is rebuilt only when materialized; disabling just empties the dictionary.
			if (value)
			{
				if (_materialized)
				{
					RebuildIndex();
				}

				return;
			}

			_index.Clear();
		}
	}

	public Document2 Owner
	{
		get
		{
			return _owner;
		}
	}
}
