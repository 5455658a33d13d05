/*
 * Wraps a List of strings as a CustomProperty and calls Changed after each mutation that alters
 * the contents. Add honours the allowDuplicates flag, while AddRange always skips values already
 * present. Index-based members check bounds themselves before touching the inner list.
 */
using Valrozo.Barcodes;
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class StringListProperty : CustomProperty, IEnumerable<string>
{
	// Fields
	private bool allowDuplicates;
	private List<string> items;
	private string elementTypeName;

	// Methods
	public StringListProperty()
	{
		this.items = new List<string>();
		this.elementTypeName = "String";
		this.allowDuplicates = true;
	}

	internal StringListProperty(string elementTypeName)
	{
		this.items = new List<string>();
		// The default is assigned and then overwritten by the argument, so the stored value equals
		// the argument, null included.
		this.elementTypeName = "String";
		this.allowDuplicates = true;
		this.elementTypeName = elementTypeName;
	}

	public void Add(string value)
	{
		// Both constructors set allowDuplicates to true, so this check only filters when the flag
		// is false.
		if (!this.allowDuplicates && this.Contains(value))
		{
			return;
		}
		this.items.Add(value);
		this.Changed();
	}

	public void AddRange(IEnumerable<string> values)
	{
		bool added = false;
		foreach (string value in values)
		{
			// Duplicates are skipped here whatever allowDuplicates says, including repeats inside
			// values: items [a], AddRange([a, b, b]) gives [a, b] with one Changed call. A null
			// values argument throws NullReferenceException at the foreach.
			if (!this.Contains(value))
			{
				this.items.Add(value);
				added = true;
			}
		}
		if (added)
		{
			this.Changed();
		}
	}

	public void Clear()
	{
		this.items.Clear();
		this.Changed();
	}

	public bool Contains(string value)
	{
		return this.items.Contains(value);
	}

	public IEnumerator<string> GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	public bool Remove(string value)
	{
		// List.Remove deletes only the first matching entry and returns false when there is none,
		// so Changed fires only on a real removal.
		bool removed = this.items.Remove(value);
		if (removed)
		{
			this.Changed();
		}
		return removed;
	}

	public void RemoveAt(int index)
	{
		// The bounds check throws ArgumentOutOfRangeException with the parameter name before the
		// list is touched.
		if (index < 0 || index >= this.Count)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		this.items.RemoveAt(index);
		this.Changed();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	public override string ToString()
	{
		return string.Join(",", this.items.ToArray());
	}

	// Properties
	public int Count
	{
		get
		{
			return this.items.Count;
		}
	}

	public string this[int index]
	{
		get
		{
			if (index < 0 || index >= this.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return this.items[index];
		}
		set
		{
			if (index < 0 || index >= this.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			// String equality compares contents, so assigning an equal string changes nothing and
			// raises no Changed.
			if (this.items[index] == value)
			{
				return;
			}
			this.items[index] = value;
			this.Changed();
		}
	}
}
