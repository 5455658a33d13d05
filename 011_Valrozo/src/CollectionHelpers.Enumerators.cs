/*
 * Holds an error message for the sequence functions and the enumeration plumbing of several
 * sequence enumerators. MergeEnumerator acts as both the sequence and its enumerator:
 * GetEnumerator hands out either itself or a fresh instance, and loads each one with the stored
 * source and comparer arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

internal partial class CollectionHelpers
{
	/// <summary>Messages of the sequence functions.</summary>
	internal static class SequenceMessages
	{
		internal static readonly string b = "The count must not be negative.";
	}

	internal static partial class Sequences
	{
		/// <summary>The items of sorted sequences merged into one sorted sequence.</summary>
		private sealed partial class MergeEnumerator<T0>
		{
			private T0 currentItem;
			private int state;
			private int ownerThreadId;
			public IEnumerable<T0>[] sources;
			public IEnumerable<T0>[] sourcesCopy;
			public IComparer<T0> comparer;
			public IComparer<T0> comparerCopy;
			public IEnumerator<T0>[] enumerators;
			public bool[] active;
			public T0 head;
			public int chosen;

			IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
			{
				MergeEnumerator<T0> result;
				// Only the first request from the creating thread, made while state is -2, reuses
				// this object. Every other call gets its own instance starting in state 0, so
				// repeated or parallel enumerations never share a position.
				if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId && this.state == -2)
				{
					this.state = 0;
					result = this;
				}
				else
				{
					result = new MergeEnumerator<T0>(0);
				}
				// The values come from the copies, so every enumeration starts from the arguments
				// as they were first given.
				result.sources = this.sourcesCopy;
				result.comparer = this.comparerCopy;
				return result;
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<T0>)this).GetEnumerator();
			}

			private void c()
			{
				((IDisposable)this).Dispose();
			}
		}

		private sealed partial class ConvertEnumerator<T0, T1>
		{
			private void c()
			{
				((IDisposable)this).Dispose();
			}
		}

		private sealed partial class ConcatEnumerator<T0>
		{
			private void d()
			{
				((IDisposable)this).Dispose();
			}
		}

		private sealed partial class RotateEnumerator<T0>
		{
			public RotateEnumerator(int state)
			{
				this.state = state;
				this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			object IEnumerator.Current
			{
				get { return this.current; }
			}

			void IDisposable.Dispose()
			{
			}
		}
	}
}
