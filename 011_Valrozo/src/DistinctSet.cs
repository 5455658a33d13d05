using System.Collections.Generic;

/// <summary>The distinct items of a sequence, with the set operations.</summary>
internal class DistinctSet<T> : HashSet<T>
{
	public DistinctSet(IEnumerable<T> items, IEqualityComparer<T> comparer)
		: base(items, comparer)
	{
	}

	/// <summary>A new set with the items of both.</summary>
	public DistinctSet<T> Union(IEnumerable<T> other)
	{
		DistinctSet<T> union = new DistinctSet<T>(this, this.Comparer);
		union.UnionWith(other);
		return union;
	}
}
