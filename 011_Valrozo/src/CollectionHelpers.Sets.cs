/*
 * Set-style helpers over sequences: copying a sequence into an array, computing a symmetric
 * difference through a DistinctSet, and an iterator that yields the Source indexes whose items
 * pass Test against some item of Other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

internal partial class CollectionHelpers
{
	internal static partial class Sequences
	{
		/// <summary>The items of a sequence as an array.</summary>
		internal static T[] GetArray<T>(IEnumerable<T> items)
		{
			// Building a List enumerates the whole sequence once, here. A null items throws
			// ArgumentNullException from the List constructor.
			return new List<T>(items).ToArray();
		}

		/// <summary>The items that stand in one of the two sequences only.</summary>
		public static IEnumerable<T> SymmetricDifference<T>(IEnumerable<T> Source, IEnumerable<T> Other, IEqualityComparer<T> Comparer)
		{
			if (Source == null)
				throw new ArgumentNullException();
			if (Other == null)
				throw new ArgumentNullException();
			if (Comparer == null)
				throw new ArgumentException();
			// The set starts from Source under Comparer, and SymmetricExceptWith then keeps only
			// the items found in exactly one of the two sequences. The checks and the set building
			// run when this method is called, not during enumeration.
			DistinctSet<T> mapSource = new DistinctSet<T>(Source, Comparer);
			mapSource.SymmetricExceptWith(Other);
			return SequenceWrapper.Wrap<T>(mapSource);
		}

		/// <summary>The indexes of the source items that match one of the other sequence's items.</summary>
		private sealed partial class CombinedIndexIterator<T>
		{
			public CombinedIndexIterator(int state)
			{
				this.state = state;
				this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			int IEnumerator<int>.Current
			{
				get { return this.current; }
			}

			object IEnumerator.Current
			{
				get { return this.current; }
			}

			/// <summary>
			/// Scans Source by index from where the last call stopped. Other is enumerated again
			/// for each item, and the method returns on the first match, so each index is yielded
			/// at most once and in ascending order. Source.Count is read again on every step.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				if (this.state == 0)
				{
					this.Index = -1;
					this.state = 1;
				}
				if (this.state != 1)
				{
					return false;
				}
				while (++this.Index < this.Source.Count)
				{
					this.Item = this.Source[this.Index];
					foreach (T value in this.Other)
					{
						if (this.Test(this.Item, value))
						{
							this.current = this.Index;
							return true;
						}
					}
				}
				// Once Source is exhausted, state -1 makes every later call return false.
				this.state = -1;
				return false;
			}

			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			void IDisposable.Dispose()
			{
				this.state = -1;
			}
		}
	}
}
