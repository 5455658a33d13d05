using System;
using System.Collections.Generic;

/// <summary>
/// Items kept in the order of a comparer and found by binary search. A range of them is given by a test
/// that tells for an item whether it lies below the range (negative), in it (0) or above it (positive).
/// </summary>
[Serializable]
internal class KeySearch<T>
{
	public delegate int MatchFunc(T item);

	private readonly IComparer<T> comparer;
	private readonly List<T> items;

	public KeySearch(IComparer<T> comparer)
	{
		if (comparer == null)
		{
			throw new ArgumentNullException("comparer");
		}
		this.comparer = comparer;
		this.items = new List<T>();
	}

	public int Count
	{
		get { return this.items.Count; }
	}

	public T GetItem(int index)
	{
		return this.items[index];
	}

	/// <summary>Adds an item, or replaces the first equal one; true when no equal item stood there.</summary>
	public bool Insert(T item)
	{
		int index = this.FindIndex(item, true);
		if (index >= 0)
		{
			this.items[index] = item;
			return false;
		}
		this.items.Insert(this.UpperBound(this.EqualTester(item)), item);
		return true;
	}

	/// <summary>Removes the first item equal to the given one.</summary>
	public bool Delete(T item)
	{
		int index = this.FindIndex(item, true);
		if (index < 0)
		{
			return false;
		}
		this.items.RemoveAt(index);
		return true;
	}

	public void Clear()
	{
		this.items.Clear();
	}

	public KeySearch<T> Clone()
	{
		KeySearch<T> clone = new KeySearch<T>(this.comparer);
		clone.items.AddRange(this.items);
		return clone;
	}

	public IEnumerator<T> GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	/// <summary>Position of the first (or last) item equal to the given one; -1 when there is none.</summary>
	public int FindIndex(T item, bool findFirst)
	{
		MatchFunc tester = this.EqualTester(item);
		int first = this.LowerBound(tester);
		int last = this.UpperBound(tester) - 1;
		if (first > last)
		{
			return -1;
		}
		return findFirst ? first : last;
	}

	public int MatchAll(T item)
	{
		return 0;
	}

	public MatchFunc BetweenTester(T from, bool fromInclusive, T to, bool toInclusive)
	{
		IComparer<T> comparer = this.comparer;
		return delegate(T item)
		{
			int result = comparer.Compare(item, from);
			if (result < 0 || (result == 0 && !fromInclusive))
			{
				return -1;
			}
			result = comparer.Compare(item, to);
			if (result > 0 || (result == 0 && !toInclusive))
			{
				return 1;
			}
			return 0;
		};
	}

	public MatchFunc AboveTester(T from, bool fromInclusive)
	{
		IComparer<T> comparer = this.comparer;
		return delegate(T item)
		{
			int result = comparer.Compare(item, from);
			if (result < 0 || (result == 0 && !fromInclusive))
			{
				return -1;
			}
			return 0;
		};
	}

	public MatchFunc BelowTester(T to, bool toInclusive)
	{
		IComparer<T> comparer = this.comparer;
		return delegate(T item)
		{
			int result = comparer.Compare(item, to);
			if (result > 0 || (result == 0 && !toInclusive))
			{
				return 1;
			}
			return 0;
		};
	}

	public int CountRange(MatchFunc rangeTester)
	{
		return this.UpperBound(rangeTester) - this.LowerBound(rangeTester);
	}

	/// <summary>Position and value of the first item in the range; -1 when the range is empty.</summary>
	public int FirstIndexInRange(MatchFunc rangeTester, out T item)
	{
		int first = this.LowerBound(rangeTester);
		if (first < this.UpperBound(rangeTester))
		{
			item = this.items[first];
			return first;
		}
		item = default(T);
		return -1;
	}

	/// <summary>Position and value of the last item in the range; -1 when the range is empty.</summary>
	public int LastIndexInRange(MatchFunc rangeTester, out T item)
	{
		int last = this.UpperBound(rangeTester) - 1;
		if (last >= this.LowerBound(rangeTester))
		{
			item = this.items[last];
			return last;
		}
		item = default(T);
		return -1;
	}

	public IEnumerable<T> EnumerateRange(MatchFunc rangeTester)
	{
		int end = this.UpperBound(rangeTester);
		for (int i = this.LowerBound(rangeTester); i < end; i++)
		{
			yield return this.items[i];
		}
	}

	public IEnumerable<T> EnumerateRangeReversed(MatchFunc rangeTester)
	{
		int start = this.LowerBound(rangeTester);
		for (int i = this.UpperBound(rangeTester) - 1; i >= start; i--)
		{
			yield return this.items[i];
		}
	}

	/// <summary>Removes the items of the range and returns how many there were.</summary>
	public int DeleteRange(MatchFunc rangeTester)
	{
		int start = this.LowerBound(rangeTester);
		int count = this.UpperBound(rangeTester) - start;
		this.items.RemoveRange(start, count);
		return count;
	}

	private MatchFunc EqualTester(T value)
	{
		IComparer<T> comparer = this.comparer;
		return delegate(T item)
		{
			return comparer.Compare(item, value);
		};
	}

	/// <summary>Position of the first item that is not below the range.</summary>
	private int LowerBound(MatchFunc rangeTester)
	{
		int low = 0;
		int high = this.items.Count;
		while (low < high)
		{
			int middle = low + (high - low) / 2;
			if (rangeTester(this.items[middle]) < 0)
			{
				low = middle + 1;
			}
			else
			{
				high = middle;
			}
		}
		return low;
	}

	/// <summary>Position of the first item above the range.</summary>
	private int UpperBound(MatchFunc rangeTester)
	{
		int low = 0;
		int high = this.items.Count;
		while (low < high)
		{
			int middle = low + (high - low) / 2;
			if (rangeTester(this.items[middle]) <= 0)
			{
				low = middle + 1;
			}
			else
			{
				high = middle;
			}
		}
		return low;
	}
}
