/*
 * Keeps a sparse, lazily filled table of ItemEntry objects keyed by integer position, with the
 * valid range taken from the attached ChartSeries through GetOwnerProxy. Reading through the
 * indexer creates a missing entry via GetOrAdd, which passes it to Insert for range checking,
 * index assignment and storage. RemoveAt and ShiftKeys renumber stored keys so entries follow
 * their positions, and CloneWith rebuilds the table against another document. The constructor
 * resolves the series before any bound-dependent call can run.
 */
using System;
using System.Collections;

class ItemTable : ProxyWrapper, IIndexable
{
	/// <summary>
	/// Keys exist only for positions that were read or inserted, so valid positions may have no
	/// entry.
	/// </summary>
	private Hashtable entries;
	private ChartSeries series;

	public ItemTable(OwnerContext boot, Object document) : base(boot, document) {
		this.entries = new Hashtable();
		this.ResolveSeries();
	}

	public ItemEntry GetOrAdd(Int32 index) {
		if (this.entries.Contains(index)) return (ItemEntry)this.entries[index];

		ItemEntry obj = new ItemEntry(this.Owner(), this, index);
		return this.Insert(index, obj);
	}

	public ItemEntry Insert(Int32 index, ItemEntry obj) {
		// The upper bound is checked only while the series is not attached, and negative indexes
		// are not rejected here.
		if (!this.series.IsAttached() && index >= this.GetOwnerProxy()) {
			throw new ArgumentOutOfRangeException(Module.Decode("", 11));
		}
		if (obj == null) {
			throw new ArgumentNullException(Module.Decode("", 11));
		}

		obj.b(index);
		// The extra step runs only for unattached series whose kind name is listed in
		// ChartSeries.bno.
		if (!this.series.IsAttached()) {
			String kind = ChartKindNames.a(this.series.GetKind());
			if (Array.IndexOf<String>(ChartSeries.bno, kind) != -1) {
				obj.a(index);
			}
		}

		// An existing entry at the same key is replaced instead of raising a duplicate-key error.
		if (this.entries.Contains(index))
			this.entries[index] = obj;
		else
			this.entries.Add(index, obj);
		return obj;
	}

	public Boolean IsContiguous(Int32 Param_Index) {

		Int32 num = 0;
		Int32 count = this.entries.Count;

		// A count that differs from the bound returns true without examining any entry.
		if (count != this.GetOwnerProxy()) {
			return true;
		}

		while (num < count) {
			// The entry at Param_Index is ignored when deciding the result.
			if (num != Param_Index) {
				ItemEntry obj = (ItemEntry)this.entries[num];
				if (!obj.u()) {
					return true;
				}
			}
			num++;
		}
		return false;
	}

	public new void GetTargetProxy() {
		this.entries.Clear();
	}

	public ItemTable CloneWith(Object Param_Document, IDictionary Param_TranslationDictionary, IDictionary Param_RecompiledIndices) {
		if (Param_Document == null) {
			throw new ArgumentNullException("Param_Document");
		}
		// MemberwiseClone copies the reference to entries, so a fresh Hashtable is assigned below
		// to keep the clone from sharing the original's table.
		ItemTable obj = (ItemTable)MemberwiseClone();
		obj.SetTarget(Param_Document);
		// The series is re-resolved after SetTarget so the clone's bounds come from the new
		// document.
		obj.ResolveSeries();
		Int32 count = this.entries.Count;
		obj.entries = new Hashtable(count);
		IDictionaryEnumerator dic = this.entries.GetEnumerator();
		try {
			while (dic.MoveNext()) {
				DictionaryEntry entry = (DictionaryEntry)dic.Current;
				ItemEntry obj2 = (ItemEntry)entry.Value;
				obj.entries.Add(entry.Key, obj2.a(obj, Param_TranslationDictionary, Param_RecompiledIndices));
			}
		}
		finally {
			IDisposable disposable = dic as IDisposable;
			if (disposable != null) {
				disposable.Dispose();
			}
		}
		return obj;
	}

	public Boolean ContainsKey(Int32 Param_Index) {
		return this.entries.Contains(Param_Index);
	}

	public void RemoveAt(Int32 Param_Index) {
		Int32 value = this.GetOwnerProxy();
		String value2 = ChartKindNames.a(this.series.GetKind());
		// For listed kinds removal returns silently, before the range check.
		if (Array.IndexOf<String>(ChartSeries.bno, value2) != -1) {
			return;
		}

		if (Param_Index < 0 || Param_Index >= value) {
			throw new ArgumentOutOfRangeException("Param_Index");
		}

		if (this.entries.Contains(Param_Index)) {
			this.entries.Remove(Param_Index);
		}

		// Higher keys move down by one, walking upward so each target slot is already free;
		// removing 1 from keys {0,1,2,3} moves 2 to 1, then 3 to 2.
		Int32 key = Param_Index + 1;
		while (key < value) {
			if (this.entries.Contains(key)) {
				ItemEntry obj = (ItemEntry)this.entries[key];
				obj.b(key - 1);
				this.entries.Add(key - 1, obj);
				this.entries.Remove(key);
			}
			key++;
		}
	}

	private void ResolveSeries() {
		this.series = (ChartSeries)this.GetAs(typeof(ChartSeries));
	}


	public void ShiftKeys(Int32 Param_Index, Int32 Param_Displacement) {
		this.GetOwnerProxy();
		// Walking from the top down keeps a positive displacement from landing on an unmoved key;
		// with bound 5, index 2 and displacement 1, keys 4, 3, 2 become 5, 4, 3.
		Int32 num = this.GetOwnerProxy() - 1;
		while (num >= Param_Index) {
			if (this.entries.Contains(num)) {
				ItemEntry value = (ItemEntry)this.entries[num];
				value.b(value.n() + Param_Displacement);
				this.entries.Add(value.n(), value);
				this.entries.Remove(num);
			}
			num--;
		}
	}

	public Int32 GetOwnerProxy() {
		SeriesCollection collection = this.series.GetMonitor();
		String value = ChartKindNames.a(this.series.GetKind());
		// Listed kinds take the bound from the first series item; other kinds count every series
		// item plus each item's ar() elements, so two items holding 3 and 4 give 2+3+4 = 9.
		Boolean flag = Array.IndexOf<String>(ChartSeries.bno, value) == -1;
		if (!flag) {
			return collection.e(0).az();
		}
		Int32 result = collection.Count;
		Int32 num = 0;
		Int32 num2 = collection.Count;
		while (num < num2) {
			SeriesItem item = collection.e(num);
			result += item.ar().Count;
			num++;
		}
		return result;
	}

	public ItemEntry Item(Int32 index) {
		return this[index];
	}

	public ItemEntry a(Int32 index) {
		return this[index];
	}

	public void e(Int32 index) {
		this.RemoveAt(index);
	}

	/// <summary>
	/// IndexerName keeps the indexer from using the default name Item, which would clash with the
	/// Item method.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName("Entry")]
	public ItemEntry this[Int32 index] {
		get {
			if (!this.series.IsAttached() && index >= this.GetOwnerProxy())
			{
				throw new ArgumentOutOfRangeException(Module.Decode("\u00c0<\u00ca>\u00ca\u0001\u00c0<\u00d9>\u00ce8\u00cd?\u00c6>\u00e5C\u00c0ą\u00c3?\u00c3?\u00c8\u00c0<\u00de1\u00cd(\u00db;\u00c8;\u00c0<\u00de1\u00cd", 12));
			}
			// A missing entry is created and stored on read, so reads grow the table.
			if (!this.entries.Contains(index))
			{
				return this.GetOrAdd(index);
			}
			return (ItemEntry)this.entries[index];
		}
	}
}
