using System;
using System.Collections;

/// <summary>
/// A table of values by key that keeps the order the keys were added in, so that entries are reached
/// both by key and by position.
/// </summary>
internal class LookupTable : IEnumerable
{
	private readonly ArrayList keys;
	private readonly ArrayList values;
	private readonly Hashtable positions;

	public LookupTable()
		: this(0)
	{
	}

	public LookupTable(int capacity)
	{
		this.keys = new ArrayList(capacity);
		this.values = new ArrayList(capacity);
		this.positions = new Hashtable(capacity);
	}

	public int Count
	{
		get { return this.keys.Count; }
	}

	/// <summary>Adds an entry; the key must be new.</summary>
	public void Add(object key, object value)
	{
		this.positions.Add(key, this.keys.Count);
		this.keys.Add(key);
		this.values.Add(value);
	}

	public bool Contains(object key)
	{
		return this.positions.Contains(key);
	}

	public object Get(object key)
	{
		object position = this.positions[key];
		return position == null ? null : this.values[(int)position];
	}

	/// <summary>Replaces the value of a key, or adds the entry.</summary>
	public void Set(object key, object value)
	{
		object position = this.positions[key];
		if (position == null)
		{
			this.Add(key, value);
			return;
		}
		this.values[(int)position] = value;
	}

	public void Remove(object key)
	{
		object position = this.positions[key];
		if (position == null)
		{
			return;
		}
		int index = (int)position;
		this.keys.RemoveAt(index);
		this.values.RemoveAt(index);
		this.positions.Remove(key);
		for (int i = index; i < this.keys.Count; i++)
		{
			this.positions[this.keys[i]] = i;
		}
	}

	public void Clear()
	{
		this.keys.Clear();
		this.values.Clear();
		this.positions.Clear();
	}

	/// <summary>A copy of the table; the keys and values themselves are shared.</summary>
	public LookupTable Copy()
	{
		LookupTable copy = new LookupTable(this.keys.Count);
		for (int i = 0; i < this.keys.Count; i++)
		{
			copy.Add(this.keys[i], this.values[i]);
		}
		return copy;
	}

	/// <summary>The value at a position.</summary>
	public object b(int index)
	{
		return this.values[index];
	}

	public void b(int index, object value)
	{
		this.values[index] = value;
	}

	public bool b(string key)
	{
		return this.Contains(key);
	}

	/// <summary>The key at a position.</summary>
	public object c(int index)
	{
		return this.keys[index];
	}

	public object c(string key)
	{
		return this.Get(key);
	}

	/// <summary>The values, in order.</summary>
	public ICollection l()
	{
		return ArrayList.ReadOnly(this.values);
	}

	public IEnumerator GetEnumerator()
	{
		return this.values.GetEnumerator();
	}
}
