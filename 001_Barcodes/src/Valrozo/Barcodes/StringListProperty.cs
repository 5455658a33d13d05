/*
 * Keeps an ordered list of strings as a CustomProperty and calls Changed after edits that alter
 * it. It also offers enumeration, a bounds-checked indexer and a comma-joined ToString, which is
 * empty for an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Barcodes;


internal sealed class StringListProperty : CustomProperty, IEnumerable<string>
{
	private bool allowDuplicates;
	private List<string> values;
	private string typeName;

	public StringListProperty()
	{
		values = new List<string> ();
		typeName = "String";
		allowDuplicates = true;
	}

	/// <summary>
	/// Starts out like the default constructor, then replaces the "String" type name with the given
	/// one.
	/// </summary>
	internal StringListProperty(string typeName)
	{
		values = new List<string> ();
		this.typeName = "String";
		allowDuplicates = true;
		this.typeName = typeName;
	}

	public void AddValue(string value)
	{
		// Duplicates are skipped only when allowDuplicates is false; both constructors set it to
		// true.
		if (!allowDuplicates && ContainsValue(value))
		{
			return;
		}
		values.Add(value);
		Changed();
	}

	public void AddRange(IEnumerable<string> items)
	{
		bool added = false;
		// Unlike AddValue, this skips values already present, including ones added earlier in the
		// loop: with ["a"], adding ["a","b","b"] appends one "b" and raises Changed once.
		foreach (string item in items)
		{
			if (ContainsValue(item))
			{
				continue;
			}
			values.Add(item);
			added = true;
		}
		if (added)
		{
			Changed();
		}
	}

	public void ClearValues()
	{
		values.Clear();
		// Raises Changed even when the list was already empty.
		Changed();
	}

	public bool ContainsValue(string value)
	{
		return values.Contains(value);
	}

	public IEnumerator<string> GetEnumerator()
	{
		return values.GetEnumerator();
	}

	public bool RemoveValue(string value)
	{
		bool removed = values.Remove(value);
		if (removed)
		{
			Changed();
		}
		return removed;
	}

	public void RemoveValueAt(int index)
	{
		if (index >= Count || index < 0)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		values.RemoveAt(index);
		Changed();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return values.GetEnumerator();
	}

	public override string ToString()
	{
		return string.Join(",", values.ToArray());
	}

	public int Count
	{
		get
		{
			return values.Count;
		}
	}

	public string this[int index]
	{
		get
		{
			if (index >= Count || index < 0)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return values[index];
		}
		set
		{
			if (index >= Count || index < 0)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			// Changed fires only when the new string differs, by ordinal comparison, from the
			// stored one.
			if (values[index] != value)
			{
				values[index] = value;
				Changed();
			}
		}
	}
}
