/*
 * Compares two sequences item by item with a predicate the caller supplies, and shows part of an
 * array as a list whose length never changes. OffsetArrayView maps window positions 0..count-1
 * onto items[offset + index] of an array it shares with the caller, so its writes land in that
 * array. Because the window can neither grow nor shrink, Insert pushes the window's last item out
 * and RemoveAt leaves a default value at the end.
 */
using System;
using System.Collections.Generic;

internal partial class CollectionHelpers
{
	internal static partial class Sequences
	{
		/// <summary>Tells whether two sequences hold matching items in the same order.</summary>
		public static bool SequenceEqual<T>(IEnumerable<T> Source, IEnumerable<T> Other, PairPredicate<T> Comparer)
		{
			if (Source == null)
				throw new ArgumentNullException();
			if (Other == null)
				throw new ArgumentNullException();
			if (Comparer == null)
				throw new ArgumentNullException();
			using (IEnumerator<T> enumeratorSrc = Source.GetEnumerator())
			{
				using (IEnumerator<T> enumeratorOther = Other.GetEnumerator())
				{
					// Both enumerators advance in step, and the result is false as soon as Other
					// runs out first or one pair is unequal.
					while (enumeratorSrc.MoveNext())
					{
						if (!enumeratorOther.MoveNext() || !Comparer(enumeratorSrc.Current, enumeratorOther.Current))
							return false;
					}
					// Source is used up at this point, so the sequences match only if Other has
					// nothing left; [1,2] against [1,2,3] fails here.
					return !enumeratorOther.MoveNext();
				}
			}
		}

		/// <summary>A window of an array, its length fixed; inserting drops the window's last item.</summary>
		private partial class OffsetArrayView<T0>
		{
			private T0[] items;
			private int offset;
			private int count;

			public OffsetArrayView(T0[] items, int offset, int count)
			{
				if (items == null)
				{
					throw new ArgumentNullException("items");
				}
				// Example: a 10-item array accepts offset 7 with count 3 but rejects count 4,
				// because 7 + 4 > 10.
				if (offset < 0 || count < 0 || offset + count > items.Length)
				{
					throw new ArgumentOutOfRangeException("count");
				}
				this.items = items;
				this.offset = offset;
				this.count = count;
			}

			public override int Count
			{
				get
				{
					return this.count;
				}
			}

			public override void Clear()
			{
				Array.Clear(this.items, this.offset, this.count);
			}

			public override void Insert(int index, T0 item)
			{
				if (index < 0 || index > this.count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				// Items shift right inside the window and the freed slot is overwritten; with
				// window [a,b,c], Insert(0, x) gives [x,a,b]. An index equal to count passes the
				// check but stores nothing.
				if (index < this.count)
				{
					Array.Copy(this.items, this.offset + index, this.items, this.offset + index + 1, this.count - index - 1);
					this.items[this.offset + index] = item;
				}
			}

			public override void RemoveAt(int index)
			{
				if (index < 0 || index >= this.count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				Array.Copy(this.items, this.offset + index + 1, this.items, this.offset + index, this.count - index - 1);
				// After the left shift the last window slot holds a duplicate, so it is reset to
				// the default value.
				this.items[this.offset + this.count - 1] = default(T0);
			}

			public override T0 GetItem(int index)
			{
				if (index < 0 || index >= this.count)
				{
					throw new ArgumentOutOfRangeException("index");
				}
				return this.items[this.offset + index];
			}
		}

		/// <summary>An array as a list of fixed size; inserting drops the last item.</summary>
		private partial class FixedSizeArrayList<T0>
		{
			private T0[] items;
		}
	}
}
