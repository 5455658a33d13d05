using System.Collections.Generic;

/// <summary>Values ordered by their key, reached by key and by position.</summary>
internal class GroupedStore<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
{
	private readonly SortedList<TKey, TValue> items = new SortedList<TKey, TValue>();

	public int Count()
	{
		return this.items.Count;
	}

	public bool Exist(TKey key)
	{
		return this.items.ContainsKey(key);
	}

	/// <summary>Position of a key; -1 when it is absent.</summary>
	public int Find(TKey key)
	{
		return this.items.IndexOfKey(key);
	}

	public TKey GetKeyAt(int index)
	{
		return this.items.Keys[index];
	}

	public TValue GetValueAt(int index)
	{
		return this.items.Values[index];
	}

	/// <summary>Replaces the value of a key, or adds the entry.</summary>
	public void Set(TKey key, TValue value)
	{
		this.items[key] = value;
	}

	public void Clear()
	{
		this.items.Clear();
	}

	public bool IsReadOnly()
	{
		return false;
	}

	public bool HasEntries()
	{
		return this.items.Count > 0;
	}

	public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
}
