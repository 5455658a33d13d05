/*
 * Static helpers for type inspection and hashing. They classify whether a type can be copied, trim
 * suffixes from type names, wrap a sequence, and hash values that may be null. The helpers share
 * no state.
 */
using System;
using System.Collections.Generic;

internal static class HashHelper
{
	public static bool IsCopyableType(Type type, out bool isValueType)
	{
		isValueType = false;
		// ICloneable is checked before IsValueType, so a struct implementing ICloneable returns
		// true with isValueType still false.
		if(typeof(ICloneable).IsAssignableFrom(type))
		{
			return true;
		}
		if(type.IsValueType)
		{
			isValueType = true;
			return true;
		}
		return false;
	}

	public static string GetBaseTypeName(Type type)
	{
		var name = type.Name;
		// For example, "List`1" has '`' at index 4, so the result is "List". A name with none of
		// the three characters comes back unchanged.
		var nameX = name.IndexOfAny(new char[] { '<', '{', '`' });
		if(nameX >= 0)
		{
			name = name.Substring(0, nameX);
		}
		return name;
	}

	public static IEnumerable<T> WrapEnumerable<T>(IEnumerable<T> source)
	{
		return new EnumerableWrapper<T>(source);
	}

	public static int GetNullSafeHashCode<T>(T value, IEqualityComparer<T> comparer)
	{
		// Null maps to a fixed constant, so the comparer is never called with null.
		if(value == null)
		{
			return 394715708;
		}
		return comparer.GetHashCode(value);
	}

	[Serializable]
	private class EnumerableWrapper<T0> : IEnumerable<T0>
	{
		private IEnumerable<T0> source;

		public EnumerableWrapper(IEnumerable<T0> source)
		{
			this.source = source;
		}

		public IEnumerator<T0> GetEnumerator()
		{
			return source.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)source).GetEnumerator();
		}
	}
}
