using System;
using System.Collections;
using System.Collections.Generic;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// A map kept sorted by key: entries are reached by key, by position (this[int], a(int)) and by
/// key range. Adding a key that is already there throws.
/// </summary>
internal class BlockMap<K, V> : IEnumerable<KeyValuePair<K, V>>
{
	private readonly List<K> keys = new List<K>();
	private readonly List<V> values = new List<V>();
	private readonly IComparer<K> comparer;

	public BlockMap() : this(Comparer<K>.Default)
	{
	}

	public BlockMap(IComparer<K> comparer)
	{
		this.comparer = comparer;
	}

	public int Count
	{
		get { return this.keys.Count; }
	}

	/// <summary>The value under key; a missing key throws KeyNotFoundException on get.</summary>
	public V this[K key]
	{
		get
		{
			int index = this.keys.BinarySearch(key, this.comparer);
			if (index < 0)
			{
				throw new KeyNotFoundException();
			}
			return this.values[index];
		}
		set
		{
			this.b(key, value);
		}
	}

	/// <summary>The entry at a position in key order.</summary>
	public KeyValuePair<K, V> this[int index]
	{
		get { return this.a(index); }
	}

	/// <summary>
	/// The entry under a 16-bit key, for the maps keyed by row and column numbers.
	/// </summary>
	public KeyValuePair<K, V> this[ushort key]
	{
		get
		{
			K typed = (K)Convert.ChangeType(key, typeof(K));
			return new KeyValuePair<K, V>(typed, this[typed]);
		}
	}

	public KeyValuePair<K, V> a(int index)
	{
		return new KeyValuePair<K, V>(this.keys[index], this.values[index]);
	}

	public void Add(K key, V value)
	{
		int index = this.keys.BinarySearch(key, this.comparer);
		if (index >= 0)
		{
			throw new ArgumentException("An item with the same key has already been added.");
		}
		this.keys.Insert(~index, key);
		this.values.Insert(~index, value);
	}

	/// <summary>Sets the value under key, adding the key when it is not there.</summary>
	public void b(K key, V value)
	{
		int index = this.keys.BinarySearch(key, this.comparer);
		if (index >= 0)
		{
			this.values[index] = value;
			return;
		}
		this.keys.Insert(~index, key);
		this.values.Insert(~index, value);
	}

	public bool ContainsKey(K key)
	{
		return this.keys.BinarySearch(key, this.comparer) >= 0;
	}

	public bool TryGetValue(K key, out V value)
	{
		int index = this.keys.BinarySearch(key, this.comparer);
		if (index < 0)
		{
			value = default(V);
			return false;
		}
		value = this.values[index];
		return true;
	}

	public bool Remove(K key)
	{
		int index = this.keys.BinarySearch(key, this.comparer);
		if (index < 0)
		{
			return false;
		}
		this.keys.RemoveAt(index);
		this.values.RemoveAt(index);
		return true;
	}

	public void Clear()
	{
		this.keys.Clear();
		this.values.Clear();
	}

	/// <summary>
	/// The entries from first on, in key order; the flag tells whether an entry under first itself
	/// is included.
	/// </summary>
	public IEnumerable<KeyValuePair<K, V>> a(K first, bool includeFirst)
	{
		for (int i = this.Start(first, includeFirst); i < this.keys.Count; i++)
		{
			yield return this.a(i);
		}
	}

	/// <summary>
	/// The entries between first and last, in key order; the flags tell whether entries under the
	/// bounds themselves are included.
	/// </summary>
	public IEnumerable<KeyValuePair<K, V>> a(K first, bool includeFirst, K last, bool includeLast)
	{
		for (int i = this.Start(first, includeFirst); i < this.keys.Count; i++)
		{
			int order = this.comparer.Compare(this.keys[i], last);
			if (order > 0 || (order == 0 && !includeLast))
			{
				yield break;
			}
			yield return this.a(i);
		}
	}

	private int Start(K first, bool includeFirst)
	{
		int index = this.keys.BinarySearch(first, this.comparer);
		if (index < 0)
		{
			return ~index;
		}
		return includeFirst ? index : index + 1;
	}

	public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
	{
		for (int i = 0; i < this.keys.Count; i++)
		{
			yield return this.a(i);
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
}
}
