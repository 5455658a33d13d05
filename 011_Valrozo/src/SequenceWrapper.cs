using System.Collections;
using System.Collections.Generic;

/// <summary>Hands a sequence out through an enumerable that cannot be cast back to the collection.</summary>
internal static class SequenceWrapper
{
	internal static IEnumerable<T> Wrap<T>(IEnumerable<T> items)
	{
		return new Wrapped<T>(items);
	}

	private sealed class Wrapped<T> : IEnumerable<T>
	{
		private readonly IEnumerable<T> items;

		internal Wrapped(IEnumerable<T> items)
		{
			this.items = items;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
