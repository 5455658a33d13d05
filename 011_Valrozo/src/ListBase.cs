/*
 * Makes ListBase2 writable. Derived classes supply SetItem, Insert, RemoveAt and Clear. Add
 * inserts at Count, and Remove finds the index and then removes it. The non-generic IList members
 * cast their arguments and forward to the typed ones. Re-implementing IList<T> here replaces
 * ListBase2's throwing explicit members.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>A list that is read and changed by position, also through the non-generic IList.</summary>
[Serializable]
internal abstract class ListBase<T> : ListBase2<T>, IList<T>, IList
{
	public abstract void SetItem(int index, T value);

	public abstract void Insert(int index, T item);

	public abstract void RemoveAt(int index);

	public abstract void Clear();

	public virtual void Add(T item)
	{
		this.Insert(this.Count, item);
	}

	public virtual bool Remove(T item)
	{
		// Removes only the first equal item; returns false when there is none.
		int index = this.IndexOf(item);
		if (index < 0)
		{
			return false;
		}
		this.RemoveAt(index);
		return true;
	}

	T IList<T>.this[int index]
	{
		get { return this.GetItem(index); }
		set { this.SetItem(index, value); }
	}

	bool ICollection<T>.IsReadOnly
	{
		get { return false; }
	}

	object IList.this[int index]
	{
		get { return this.GetItem(index); }
		// A value of the wrong type throws InvalidCastException, and so does null when T is a
		// value type.
		set { this.SetItem(index, (T)value); }
	}

	bool IList.IsReadOnly
	{
		get { return false; }
	}

	bool IList.IsFixedSize
	{
		get { return false; }
	}

	int IList.Add(object value)
	{
		// The index is read before adding, so it is the new item's position.
		int index = this.Count;
		this.Add((T)value);
		return index;
	}

	bool IList.Contains(object value)
	{
		// Values that are not T, including null, give false without any comparison, even if the
		// list holds nulls.
		return value is T && this.Contains((T)value);
	}

	int IList.IndexOf(object value)
	{
		if (value is T)
		{
			return this.IndexOf((T)value);
		}
		return -1;
	}

	void IList.Insert(int index, object value)
	{
		this.Insert(index, (T)value);
	}

	void IList.Remove(object value)
	{
		if (value is T)
		{
			this.Remove((T)value);
		}
	}

	void ICollection.CopyTo(Array array, int index)
	{
		if (array == null)
		{
			throw new ArgumentNullException("array");
		}
		int count = this.Count;
		// The target array is not checked for space; Array.SetValue throws once index + i runs
		// past its end.
		for (int i = 0; i < count; i++)
		{
			array.SetValue(this.GetItem(i), index + i);
		}
	}

	bool ICollection.IsSynchronized
	{
		get { return false; }
	}

	object ICollection.SyncRoot
	{
		get { return this; }
	}
}
