/*
 * Stores BinaryTableReader rows by index in an array that grows as needed. Reads outside the
 * current capacity return null, while writes past it grow the array first. SetCapacity can only
 * shrink, and InsertGap shifts entries within the existing array.
 */
using System;

internal class ItemList2
{
	/// <summary>
	/// After the parameterless constructor this is zero and items is null, and the setter's first
	/// growth allocates the array.
	/// </summary>
	private int capacity;
	private BinaryTableReader[] items;

	internal ItemList2()
	{
	}

	internal ItemList2(int initialCapacity)
	{
		if (initialCapacity <= 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 8));
		}
		capacity = initialCapacity;
		items = new BinaryTableReader[capacity];
	}

	/// <summary>
	/// Moves length entries from index to index + count and nulls the gap; it does not grow, so
	/// index + count + length must fit within capacity.
	/// </summary>
	internal void InsertGap(int index, int count, int length)
	{
		Array.Copy(items, index, items, index + count, length);
		int end = index + count;
		for (int i = index; i < end; i++)
		{
			items[i] = null;
		}
	}

	/// <summary>
	/// Only shrinks, dropping entries at or beyond newCapacity; equal or larger values change
	/// nothing.
	/// </summary>
	internal void SetCapacity(int newCapacity)
	{
		if (newCapacity < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 13));
		}
		if (newCapacity >= capacity)
		{
			return;
		}
		BinaryTableReader[] resized = new BinaryTableReader[newCapacity];
		Array.Copy(items, 0, resized, 0, newCapacity);
		items = resized;
		capacity = newCapacity;
	}

	internal void EnsureCapacity(int required)
	{
		if (required <= capacity)
		{
			return;
		}
		// Grows to the larger of required and double the current size. For example, capacity 4
		// with required 11 gives 11, and capacity 4 with required 6 gives 8.
		int doubled = capacity * 2;
		capacity = required >= doubled ? required : doubled;
		BinaryTableReader[] grown = new BinaryTableReader[capacity];
		if (items != null)
		{
			items.CopyTo(grown, 0);
		}
		items = grown;
	}

	/// <summary>
	/// Each of these accessors forwards to the indexer, so out-of-range reads return null.
	/// </summary>
	internal BinaryTableReader b(int index) { return this[index]; }
	internal BinaryTableReader GetAt(int index) { return this[index]; }
	internal BinaryTableReader GetRecord(int index) { return this[index]; }
	internal BinaryTableReader GetTable(int index) { return this[index]; }
	internal void a(int index, BinaryTableReader row) { this[index] = row; }

	internal BinaryTableReader this[int index]
	{
		get
		{
			if (index < 0 || index >= capacity)
			{
				return null;
			}
			return items[index];
		}
		set
		{
			if (capacity <= index)
			{
				EnsureCapacity(index + 1);
			}
			items[index] = value;
		}
	}
}
