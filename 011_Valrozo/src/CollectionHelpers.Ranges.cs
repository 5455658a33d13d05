using System;
using System.Collections.Generic;

partial class CollectionHelpers
{
	/// <summary>
	/// A set kept in the order of a comparer: read by position, and by ranges of values through its views.
	/// Adding an item equal to one in the set replaces it.
	/// </summary>
	[Serializable]
	internal partial class RangeCollection<T0>
	{
		private KeySearch<T0> tree;

		public RangeCollection(IComparer<T0> comparer)
		{
			this.tree = new KeySearch<T0>(comparer);
		}

		private RangeCollection(KeySearch<T0> tree)
		{
			this.tree = tree;
		}

		public T0 GetItem(int index)
		{
			if (index < 0 || index >= this.tree.Count)
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return this.tree.GetItem(index);
		}

		public int IndexOf(T0 item)
		{
			return this.tree.FindIndex(item, true);
		}

		/// <summary>Adds the item; false when an equal item stood in the set (it is replaced).</summary>
		public bool Add(T0 item)
		{
			return this.tree.Insert(item);
		}

		void ICollection<T0>.Add(T0 item)
		{
			this.Add(item);
		}

		public override bool Remove(T0 item)
		{
			return this.tree.Delete(item);
		}

		public override bool Contains(T0 item)
		{
			return this.tree.FindIndex(item, true) >= 0;
		}

		public override void Clear()
		{
			this.tree.Clear();
		}

		public override int GetCount()
		{
			return this.tree.Count;
		}

		public override IEnumerator<T0> GetEnumerator()
		{
			return this.tree.GetEnumerator();
		}

		public object Clone()
		{
			return new RangeCollection<T0>(this.tree.Clone());
		}

		private partial class IndexedView
		{
			private RangeCollection<T0> owner;
			private KeySearch<T0>.MatchFunc rangeTester;
			private bool entireCollection;
			private bool reversed;
		}

		public partial class FilteredView
		{
			private RangeCollection<T0> owner;
			private KeySearch<T0>.MatchFunc rangeTester;
			private bool entireCollection;
			private bool reversed;
		}

		private sealed partial class MembershipTest
		{
			public ICollection<T0> collection;
		}
	}
}
