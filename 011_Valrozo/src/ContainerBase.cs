/*
 * Gives read-only ICollection<T> behaviour to any sequence whose derived class supplies a count
 * and an enumerator. Count, Contains and CopyTo are built on those two members, and the mutating
 * members always throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>A collection that is read through its enumerator; it cannot be changed unless a derived class allows it.</summary>
[Serializable]
internal abstract class ContainerBase<T> : ICollection<T>
{
	public abstract int GetCount();

	public int Count
	{
		get { return this.GetCount(); }
	}

	public abstract IEnumerator<T> GetEnumerator();

	public virtual bool Contains(T item)
	{
		// Linear search with the default equality comparer of T; it stops at the first match and
		// reports false for an empty collection.
		IEqualityComparer<T> comparer = EqualityComparer<T>.Default;
		using (IEnumerator<T> enumerator = this.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (comparer.Equals(enumerator.Current, item))
				{
					return true;
				}
			}
		}
		return false;
	}

	public virtual void CopyTo(T[] array, int arrayIndex)
	{
		if (array == null)
		{
			throw new ArgumentNullException("array");
		}
		// The check trusts GetCount to match what the enumerator yields: with a count of 3 and an
		// array of length 5, index 2 passes and index 3 is rejected.
		if (arrayIndex < 0 || arrayIndex + this.GetCount() > array.Length)
		{
			throw new ArgumentOutOfRangeException("arrayIndex");
		}
		using (IEnumerator<T> enumerator = this.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				array[arrayIndex++] = enumerator.Current;
			}
		}
	}

	bool ICollection<T>.IsReadOnly
	{
		get { return true; }
	}

	void ICollection<T>.Add(T item)
	{
		throw new NotSupportedException();
	}

	bool ICollection<T>.Remove(T item)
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
