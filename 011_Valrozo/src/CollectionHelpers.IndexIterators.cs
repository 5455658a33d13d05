/*
 * Lazy, single-pass sequence operators, each written as a class that is both its own enumerable
 * and its own enumerator, driven by an integer state field. GetEnumerator hands out the same
 * object or a fresh one and copies the stored arguments into its working fields. MoveNext then
 * checks those arguments for null on the first call, opens the source enumerator, and resumes the
 * scan on later calls. When the source is exhausted, or an exception escapes, or the caller
 * disposes, Finish disposes the source enumerator and parks the state at -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

internal partial class CollectionHelpers
{
	internal static partial class Sequences
	{
		/// <summary>
		/// Yields the first item, then each later item for which Test(lastYielded, item) is false.
		/// For example, with an equality test, 1, 1, 2, 2, 1 yields 1, 2, 1.
		/// </summary>
		private sealed class PairwiseWhereIterator<T> : IEnumerable<T>, IEnumerator<T>
		{
			private T current;
			/// <summary>
			/// 0 means ready to start, 1 means scanning, 2 means suspended after a yield, and -1
			/// means finished or failed; GetEnumerator only reuses this object when the state is
			/// -2.
			/// </summary>
			private int state;
			/// <summary>
			/// Recorded so that only the creating thread may reuse this instance as its first
			/// enumerator; any other thread gets a new instance.
			/// </summary>
			private int initialThreadId;
			public IEnumerable<T> Source;
			/// <summary>
			/// InputSource and TestCopy keep the arguments given to the enumerable, while Source
			/// and Test are the working copies one enumeration uses; GetEnumerator copies the first
			/// pair into the second.
			/// </summary>
			public IEnumerable<T> InputSource;
			public PairPredicate<T> Test;
			public PairPredicate<T> TestCopy;
			/// <summary>
			/// Holds the last yielded item, not the last item seen, so skipped items never become
			/// the comparison base.
			/// </summary>
			public T previous;
			/// <summary>
			/// True only until the first item is yielded, which lets that item through without
			/// calling Test.
			/// </summary>
			public bool HasItem;
			public T Item;
			public IEnumerator<T> Enumerator;

			[DebuggerHidden]
			public PairwiseWhereIterator(int state)
			{
				this.state = state;
				this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			[DebuggerHidden]
			IEnumerator<T> IEnumerable<T>.GetEnumerator()
			{
				PairwiseWhereIterator<T> iterator;
				// Reuse happens only on the first request from the creating thread, so a second
				// foreach or another thread gets independent state.
				if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.state == -2)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new PairwiseWhereIterator<T>(0);
				}
				iterator.Source = this.InputSource;
				iterator.Test = this.TestCopy;
				return iterator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<T>)this).GetEnumerator();
			}

			bool IEnumerator.MoveNext()
			{
				try
				{
					switch (this.state)
					{
					case 0:
						// Set before validation so that a throw leaves the state at -1, where
						// Dispose has nothing to release and later MoveNext calls return false.
						this.state = -1;
						if (this.Source == null)
						{
							// Null arguments surface on the first MoveNext, not when the sequence
							// is built.
							throw new ArgumentNullException(Module.Decode("", 11));
						}
						if (this.Test == null)
						{
							throw new ArgumentNullException(Module.Decode("", 11));
						}
						this.previous = default(T);
						this.HasItem = true;
						this.Enumerator = this.Source.GetEnumerator();
						this.state = 1;
						break;
					case 2:
						this.state = 1;
						// Resuming after a yield, so the first-item pass-through no longer
						// applies.
						this.HasItem = false;
						break;
					default:
						return false;
					}
					while (this.Enumerator.MoveNext())
					{
						this.Item = this.Enumerator.Current;
						// An item is kept when it is the first one or when the test against the
						// previous kept item fails.
						if (this.HasItem || !this.Test(this.previous, this.Item))
						{
							this.previous = this.Item;
							this.current = this.Item;
							this.state = 2;
							return true;
						}
						this.HasItem = false;
					}
					// The source is exhausted, so its enumerator is released right away rather
					// than waiting for Dispose.
					this.Finish();
					return false;
				}
				catch
				{
					((IDisposable)this).Dispose();
					// Rethrows after Dispose has released the source enumerator; with the state at
					// -1 the enumerator is dead from then on.
					throw;
				}
			}

			T IEnumerator<T>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				// Restarting needs a new GetEnumerator call, because the source enumerator has
				// already been consumed.
				throw new NotSupportedException();
			}

			void IDisposable.Dispose()
			{
				// Only states 1 and 2 own an open source enumerator; disposing before the start or
				// after Finish does nothing.
				if (this.state == 1 || this.state == 2)
				{
					this.Finish();
				}
			}

			private void Finish()
			{
				// The state is cleared first, so a second Dispose or Finish call skips the
				// release.
				this.state = -1;
				if (this.Enumerator != null)
				{
					this.Enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// Yields, in source order, each item for which Test returns true, using the same state
		/// scheme as the pairwise iterator.
		/// </summary>
		private sealed class FilterIterator<T> : IEnumerable<T>, IEnumerator<T>
		{
			private T current;
			private int state;
			private int initialThreadId;
			public IEnumerable<T> Source;
			public IEnumerable<T> InputSource;
			public Predicate<T> Test;
			public Predicate<T> TestCopy;
			public T Item;
			public IEnumerator<T> Enumerator;

			[DebuggerHidden]
			public FilterIterator(int state)
			{
				this.state = state;
				this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			[DebuggerHidden]
			IEnumerator<T> IEnumerable<T>.GetEnumerator()
			{
				FilterIterator<T> iterator;
				if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.state == -2)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new FilterIterator<T>(0);
				}
				iterator.Source = this.InputSource;
				iterator.Test = this.TestCopy;
				return iterator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<T>)this).GetEnumerator();
			}

			bool IEnumerator.MoveNext()
			{
				try
				{
					switch (this.state)
					{
					case 0:
						this.state = -1;
						if (this.Source == null)
						{
							throw new ArgumentNullException(Module.Decode("", 0));
						}
						if (this.Test == null)
						{
							throw new ArgumentNullException(Module.Decode("", 0));
						}
						this.Enumerator = this.Source.GetEnumerator();
						this.state = 1;
						break;
					case 2:
						this.state = 1;
						// Nothing needs adjusting on resume; the loop simply continues from the
						// source enumerator's current position.
						break;
					default:
						return false;
					}
					while (this.Enumerator.MoveNext())
					{
						this.Item = this.Enumerator.Current;
						// Items that fail the test are dropped with no further bookkeeping.
						if (this.Test(this.Item))
						{
							this.current = this.Item;
							this.state = 2;
							return true;
						}
					}
					this.Finish();
					return false;
				}
				catch
				{
					((IDisposable)this).Dispose();
					throw;
				}
			}

			T IEnumerator<T>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			void IDisposable.Dispose()
			{
				if (this.state == 1 || this.state == 2)
				{
					this.Finish();
				}
			}

			private void Finish()
			{
				this.state = -1;
				if (this.Enumerator != null)
				{
					this.Enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// Yields the zero-based positions of the items that satisfy Test, walking the list through
		/// its enumerator rather than its indexer.
		/// </summary>
		private sealed class MatchingIndexIterator<T> : IEnumerable<int>, IEnumerator<int>
		{
			private int current;
			private int state;
			private int initialThreadId;
			public IList<T> Source;
			public IList<T> InputSource;
			public Predicate<T> Test;
			public Predicate<T> TestCopy;
			/// <summary>
			/// Always equals the position of the item most recently read from the enumerator.
			/// </summary>
			public int Index;
			public T Item;
			public IEnumerator<T> Enumerator;

			[DebuggerHidden]
			public MatchingIndexIterator(int state)
			{
				this.state = state;
				this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			[DebuggerHidden]
			IEnumerator<int> IEnumerable<int>.GetEnumerator()
			{
				MatchingIndexIterator<T> iterator;
				if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.state == -2)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new MatchingIndexIterator<T>(0);
				}
				iterator.Source = this.InputSource;
				iterator.Test = this.TestCopy;
				return iterator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<int>)this).GetEnumerator();
			}

			bool IEnumerator.MoveNext()
			{
				try
				{
					switch (this.state)
					{
					case 0:
						this.state = -1;
						if (this.Source == null)
						{
							throw new ArgumentNullException(Module.Decode("", 6));
						}
						if (this.Test == null)
						{
							throw new ArgumentNullException(Module.Decode("", 6));
						}
						this.Index = 0;
						this.Enumerator = this.Source.GetEnumerator();
						this.state = 1;
						break;
					case 2:
						this.state = 1;
						// Moves past the item that was just yielded, so positions stay aligned
						// with the enumerator.
						this.Index++;
						break;
					default:
						return false;
					}
					while (this.Enumerator.MoveNext())
					{
						this.Item = this.Enumerator.Current;
						if (this.Test(this.Item))
						{
							// For a, b, a with a test matching a, this yields 0; on resume Index
							// becomes 1, b fails and Index becomes 2, then a yields 2.
							this.current = this.Index;
							this.state = 2;
							return true;
						}
						this.Index++;
					}
					this.Finish();
					return false;
				}
				catch
				{
					((IDisposable)this).Dispose();
					throw;
				}
			}

			int IEnumerator<int>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			void IDisposable.Dispose()
			{
				if (this.state == 1 || this.state == 2)
				{
					this.Finish();
				}
			}

			private void Finish()
			{
				this.state = -1;
				if (this.Enumerator != null)
				{
					this.Enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// Yields every position whose item the comparer reports equal to Value, so duplicates
		/// produce several indices.
		/// </summary>
		private sealed class IndexOfIterator<T> : IEnumerable<int>, IEnumerator<int>
		{
			private int current;
			private int state;
			private int initialThreadId;
			public IList<T> Source;
			public IList<T> InputSource;
			public T Value;
			public T ValueCopy;
			public IEqualityComparer<T> ComparerCopy;
			public IEqualityComparer<T> Comparer;
			public int Index;
			public T Item;
			public IEnumerator<T> Enumerator;

			[DebuggerHidden]
			public IndexOfIterator(int state)
			{
				this.state = state;
				this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			[DebuggerHidden]
			IEnumerator<int> IEnumerable<int>.GetEnumerator()
			{
				IndexOfIterator<T> iterator;
				if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.state == -2)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new IndexOfIterator<T>(0);
				}
				iterator.Source = this.InputSource;
				iterator.Value = this.ValueCopy;
				// The stored Comparer goes into ComparerCopy, and ComparerCopy is what MoveNext
				// checks for null and calls.
				iterator.ComparerCopy = this.Comparer;
				return iterator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<int>)this).GetEnumerator();
			}

			bool IEnumerator.MoveNext()
			{
				try
				{
					switch (this.state)
					{
					case 0:
						this.state = -1;
						if (this.Source == null)
						{
							throw new ArgumentNullException(Module.Decode("", 14));
						}
						// A null comparer is rejected rather than replaced by a default one.
						if (this.ComparerCopy == null)
						{
							throw new ArgumentNullException(Module.Decode("", 14));
						}
						this.Index = 0;
						this.Enumerator = this.Source.GetEnumerator();
						this.state = 1;
						break;
					case 2:
						this.state = 1;
						// Same realignment as in the predicate-based index iterator, so the next
						// reported index matches the next item.
						this.Index++;
						break;
					default:
						return false;
					}
					while (this.Enumerator.MoveNext())
					{
						this.Item = this.Enumerator.Current;
						// Each item is passed as the first argument and Value as the second.
						if (this.ComparerCopy.Equals(this.Item, this.Value))
						{
							this.current = this.Index;
							this.state = 2;
							return true;
						}
						this.Index++;
					}
					this.Finish();
					return false;
				}
				catch
				{
					((IDisposable)this).Dispose();
					throw;
				}
			}

			int IEnumerator<int>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			void IDisposable.Dispose()
			{
				if (this.state == 1 || this.state == 2)
				{
					this.Finish();
				}
			}

			private void Finish()
			{
				this.state = -1;
				if (this.Enumerator != null)
				{
					this.Enumerator.Dispose();
				}
			}
		}

		/// <summary>
		/// Builds a set from Exclude with the comparer, then yields the positions of the source
		/// items that the set contains.
		/// </summary>
		private sealed class ExceptIndexIterator<T> : IEnumerable<int>, IEnumerator<int>
		{
			private int current;
			private int state;
			private int initialThreadId;
			public IList<T> Source;
			public IList<T> InputSource;
			public IEnumerable<T> Exclude;
			public IEnumerable<T> ExcludeCopy;
			public IEqualityComparer<T> ComparerCopy;
			public IEqualityComparer<T> Comparer;
			public ItemSet<T> ExcludedSet;
			public int Index;
			public T Item;
			public IEnumerator<T> Enumerator;

			[DebuggerHidden]
			public ExceptIndexIterator(int state)
			{
				this.state = state;
				this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
			}

			[DebuggerHidden]
			IEnumerator<int> IEnumerable<int>.GetEnumerator()
			{
				ExceptIndexIterator<T> iterator;
				if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.state == -2)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new ExceptIndexIterator<T>(0);
				}
				iterator.Source = this.InputSource;
				iterator.Exclude = this.ExcludeCopy;
				iterator.ComparerCopy = this.Comparer;
				return iterator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<int>)this).GetEnumerator();
			}

			bool IEnumerator.MoveNext()
			{
				try
				{
					switch (this.state)
					{
					case 0:
						this.state = -1;
						if (this.Source == null)
						{
							throw new ArgumentNullException(Module.Decode("", 13));
						}
						if (this.Exclude == null)
						{
							throw new ArgumentNullException(Module.Decode("", 13));
						}
						if (this.ComparerCopy == null)
						{
							throw new ArgumentNullException(Module.Decode("", 13));
						}
						// The set is built once per enumeration on the first MoveNext, so Exclude
						// is enumerated then and not when the sequence is created.
						this.ExcludedSet = new ItemSet<T>(this.Exclude, this.ComparerCopy);
						this.Index = 0;
						this.Enumerator = this.Source.GetEnumerator();
						this.state = 1;
						break;
					case 2:
						this.state = 1;
						this.Index++;
						break;
					default:
						return false;
					}
					while (this.Enumerator.MoveNext())
					{
						this.Item = this.Enumerator.Current;
						// An item found in the set causes its index to be yielded; all other items
						// only advance Index.
						if (this.ExcludedSet.Contains(this.Item))
						{
							this.current = this.Index;
							this.state = 2;
							return true;
						}
						this.Index++;
					}
					this.Finish();
					return false;
				}
				catch
				{
					((IDisposable)this).Dispose();
					throw;
				}
			}

			int IEnumerator<int>.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return this.current;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			void IDisposable.Dispose()
			{
				if (this.state == 1 || this.state == 2)
				{
					this.Finish();
				}
			}

			private void Finish()
			{
				this.state = -1;
				if (this.Enumerator != null)
				{
					// Releases the list's enumerator; the set built from Exclude is only
					// referenced here and nothing else is released.
					this.Enumerator.Dispose();
				}
			}
		}

		private sealed partial class CombinedIndexIterator<T> : IEnumerable<int>, IEnumerator<int>
		{
			private int current;
			private int state;
			private int initialThreadId;
			public IList<T> Source;
			public IList<T> InputSource;
			public IEnumerable<T> Other;
			public IEnumerable<T> OtherCopy;
			public PairPredicate<T> Test;
			public PairPredicate<T> TestCopy;
			public int Index;
			public T Item;
			public T Value;
			public IEnumerator<T> Enumerator;
			/// <summary>
			/// Holds a second enumerator over Other next to the list enumerator; both use the same
			/// copy-on-GetEnumerator scheme as the other iterators.
			/// </summary>
			public IEnumerator<T> OtherEnumerator;

			[DebuggerHidden]
			IEnumerator<int> IEnumerable<int>.GetEnumerator()
			{
				CombinedIndexIterator<T> iterator;
				// Uses the same reuse rule as the other iterators, so only the first request from
				// the creating thread returns this object.
				if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.state == -2)
				{
					this.state = 0;
					iterator = this;
				}
				else
				{
					iterator = new CombinedIndexIterator<T>(0);
				}
				// All three working arguments are refreshed from the stored copies, so each
				// enumerator starts from the original list, other sequence and test.
				iterator.Source = this.InputSource;
				iterator.Other = this.OtherCopy;
				iterator.Test = this.TestCopy;
				return iterator;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<int>)this).GetEnumerator();
			}
		}
	}
}
