using System.Collections.Generic;

/// <summary>The distinct items of a sequence, for membership tests.</summary>
internal class ItemSet<T> : HashSet<T>
{
	public ItemSet(IEnumerable<T> items, IEqualityComparer<T> comparer)
		: base(items, comparer)
	{
	}
}
