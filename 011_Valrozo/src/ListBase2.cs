/*
 * A list read by position. Derived classes supply only Count and GetItem, and searching, copying
 * and enumeration are all built on those two. The mutating IList<T> members are explicit and throw
 * NotSupportedException, and IsReadOnly reports true. ListBase re-implements them for lists that
 * can change.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>A list that is read by position; it cannot be changed unless a derived class allows it.</summary>
[Serializable]
internal abstract class ListBase2<T> : IList<T>
{
	public abstract int Count { get; }

	public abstract T GetItem(int index);

	public virtual int IndexOf(T item)
	{
		// Uses EqualityComparer<T>.Default and returns the first equal position, or -1.
		IEqualityComparer<T> comparer = EqualityComparer<T>.Default;
		int count = this.Count;
		for (int i = 0; i < count; i++)
		{
			if (comparer.Equals(this.GetItem(i), item))
			{
				return i;
			}
		}
		return -1;
	}

	public virtual bool Contains(T item)
	{
		return this.IndexOf(item) >= 0;
	}

	public virtual void CopyTo(T[] array, int arrayIndex)
	{
		if (array == null)
		{
			throw new ArgumentNullException("array");
		}
		int count = this.Count;
		// With count 3 and an array of length 5, index 2 fits (2 + 3 = 5), but index 3 throws (6 >
		// 5).
		if (arrayIndex < 0 || arrayIndex + count > array.Length)
		{
			throw new ArgumentOutOfRangeException("arrayIndex");
		}
		for (int i = 0; i < count; i++)
		{
			array[arrayIndex + i] = this.GetItem(i);
		}
	}

	public virtual IEnumerator<T> GetEnumerator()
	{
		// Count is read once when enumeration starts, and items are fetched lazily by GetItem as
		// the caller moves on.
		int count = this.Count;
		for (int i = 0; i < count; i++)
		{
			yield return this.GetItem(i);
		}
	}

	T IList<T>.this[int index]
	{
		get { return this.GetItem(index); }
		set { throw new NotSupportedException(); }
	}

	bool ICollection<T>.IsReadOnly
	{
		get { return true; }
	}

	void ICollection<T>.Add(T item)
	{
		throw new NotSupportedException();
	}

	void IList<T>.Insert(int index, T item)
	{
		throw new NotSupportedException();
	}

	bool ICollection<T>.Remove(T item)
	{
		throw new NotSupportedException();
	}

	void IList<T>.RemoveAt(int index)
	{
		throw new NotSupportedException();
	}

	void ICollection<T>.Clear()
	{
		throw new NotSupportedException();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}
}
