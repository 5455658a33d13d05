/*
 * Lazy iterators for the Sequences helpers, plus two small closure classes: one reverses a
 * Comparison and one looks up a dictionary value with a fallback. Each iterator class is both the
 * sequence and its own enumerator, and runs as a small state machine driven by its state or stage
 * field. Where GetEnumerator is shown, it copies the saved arguments into working fields, so every
 * enumeration starts again from the original arguments. Argument checks run on the first MoveNext,
 * not when the sequence object is built. State -1 means finished, and Dispose releases any inner
 * enumerators still open.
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
        private sealed partial class MergeEnumerator<T0> : IEnumerable<T0>, IEnumerator<T0>
        {
            /// <summary>
            /// Merges the sources by yielding, on each call, the smallest current head among the
            /// active enumerators, and by advancing only that enumerator on the next call. When
            /// every source is ordered by comparer, the output is ordered too. Example: with
            /// sources [1, 4] and [2, 3], the heads 1 and 2 yield 1. Source 0 then moves to 4, and
            /// 2, 3 and 4 follow.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                // finished is set before every normal return, so the finally block calls c() only
                // when an exception leaves the method.
                bool finished = false;
                try
                {
                    switch (this.state)
                    {
                        case 0:
                            // State -1 during setup means a throw from here leaves the iterator
                            // finished, and any later MoveNext returns false.
                            this.state = -1;
                            if (this.sources == null)
                            {
                                throw new ArgumentNullException(Module.Decode("", 17));
                            }
                            if (this.comparer == null)
                            {
                                throw new ArgumentNullException(Module.Decode("", 17));
                            }
                            // Both arrays are sized to the source list. A null entry keeps a null
                            // enumerator and a false active flag, so the scan below and
                            // DisposeEnumerators both skip it.
                            this.enumerators = new IEnumerator<T0>[this.sources.Length];
                            this.active = new bool[this.sources.Length];
                            this.head = default(T0);
                            // State 1 is set before any source is opened, so a Dispose call in
                            // this state releases every enumerator opened so far.
                            this.state = 1;
                            for (int index = 0; index < this.sources.Length; index++)
                            {
                                if (this.sources[index] != null)
                                {
                                    this.enumerators[index] = this.sources[index].GetEnumerator();
                                    // Each enumerator is primed once here, and active records
                                    // whether it holds a current item.
                                    this.active[index] = this.enumerators[index].MoveNext();
                                }
                            }
                            break;

                        // State 3 means the previous call yielded from chosen, so only that source
                        // is advanced. The other sources still hold heads that have not been
                        // consumed.
                        case 3:
                            this.state = 1;
                            this.active[this.chosen] = this.enumerators[this.chosen].MoveNext();
                            break;

                        default:
                            finished = true;
                            return false;
                    }

                    // The scan keeps the smallest active head. Compare(head, candidate) > 0
                    // replaces it only when a candidate is strictly smaller, so on ties the lowest
                    // source index wins and equal items come out in source order. While chosen is
                    // -1, the first active head is taken without a comparison.
                    this.chosen = -1;
                    for (int index = 0; index < this.enumerators.Length; index++)
                    {
                        if (!this.active[index])
                        {
                            continue;
                        }
                        T0 candidate = this.enumerators[index].Current;
                        if (this.chosen < 0 || this.comparer.Compare(this.head, candidate) > 0)
                        {
                            this.chosen = index;
                            this.head = candidate;
                        }
                    }

                    // chosen stays -1 only when no source has an item left, which ends the merge.
                    if (this.chosen != -1)
                    {
                        this.currentItem = this.head;
                        // State 3 tells the next call to advance the source that was just yielded
                        // from.
                        this.state = 3;
                        finished = true;
                        return true;
                    }
                    this.c();
                    finished = true;
                    return false;
                }
                finally
                {
                    if (!finished)
                    {
                        this.c();
                    }
                }
            }

            T0 IEnumerator<T0>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.currentItem;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            void IDisposable.Dispose()
            {
                // Only states 1 and 3 can have open enumerators. Before the first MoveNext (state
                // 0) there is nothing to release.
                switch (this.state)
                {
                    case 1:
                    case 3:
                        try
                        {
                        }
                        finally
                        {
                            this.DisposeEnumerators();
                        }
                        break;
                }
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.currentItem;
                }
            }

            [DebuggerHidden]
            public MergeEnumerator(int initialState)
            {
                // MoveNext sets up only from state 0 and returns false for any state other than 0
                // and 3.
                this.state = initialState;
                this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            }

            private void DisposeEnumerators()
            {
                // state is set to -1 first, so after disposal MoveNext returns false and a second
                // Dispose does nothing.
                this.state = -1;
                IEnumerator<T0>[] enumeratorArray = this.enumerators;
                for (int index = 0; index < enumeratorArray.Length; index++)
                {
                    IEnumerator<T0> enumerator = enumeratorArray[index];
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Reverses an ordering by negating the result of comparison. Example: if comparison
        /// returns -1 for (1, 2), Compare returns 1, so 2 sorts before 1. The comparison field must
        /// be set before Compare is called.
        /// </summary>
        private sealed class DescendingComparer<T0>
        {
            public Comparison<T0> comparison;

            public int Compare(T0 x, T0 y)
            {
                return -this.comparison(x, y);
            }
        }

        private sealed partial class ConvertEnumerator<T0, T1> : IEnumerable<T1>, IEnumerator<T1>
        {
            /// <summary>
            /// This is the value Current returns: the converter's result from the last successful
            /// MoveNext.
            /// </summary>
            private T1 convertedItem;
            /// <summary>
            /// The stage values are: -2 lets GetEnumerator reuse this instance, 0 is ready to
            /// start, 1 is running, 2 means an item was just yielded, and -1 is finished.
            /// </summary>
            private int stage;
            private int ownerThreadId;
            /// <summary>
            /// source and converter are the working fields that MoveNext reads. sourceCopy and
            /// converterCopy keep the arguments for each new enumeration.
            /// </summary>
            public IEnumerable<T0> source;
            public IEnumerable<T0> sourceCopy;
            public Converter<T0, T1> converter;
            public Converter<T0, T1> converterCopy;
            public T0 sourceItem;
            public IEnumerator<T0> enumerator;

            [DebuggerHidden]
            IEnumerator<T1> IEnumerable<T1>.GetEnumerator()
            {
                ConvertEnumerator<T0, T1> result;
                // This instance is reused only on the thread that created it and only while stage
                // is -2. Any other call gets an independent instance in stage 0, so two
                // enumerations never share one position.
                if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId && this.stage == -2)
                {
                    this.stage = 0;
                    result = this;
                }
                else
                {
                    result = new ConvertEnumerator<T0, T1>(0);
                }
                // Filling the working fields from the copies makes every enumeration start from
                // the original arguments.
                result.source = this.sourceCopy;
                result.converter = this.converterCopy;
                return result;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T1>)this).GetEnumerator();
            }

            /// <summary>
            /// Maps the source lazily. Each call advances the source one step and stores
            /// converter's result, so converter runs once per item, in source order, and only as
            /// far as the caller enumerates.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                bool finished = false;
                try
                {
                    switch (this.stage)
                    {
                        case 0:
                            this.stage = -1;
                            // Null arguments throw here, on the first MoveNext. stage is already
                            // -1, so any later call returns false.
                            if (this.source == null)
                            {
                                throw new ArgumentNullException(Module.Decode("", 18));
                            }
                            if (this.converter == null)
                            {
                                throw new ArgumentNullException(Module.Decode("", 18));
                            }
                            this.enumerator = this.source.GetEnumerator();
                            this.stage = 1;
                            break;

                        // Stage 2 means an item was yielded last time, so the method goes back to
                        // running and advances the source again.
                        case 2:
                            this.stage = 1;
                            break;

                        default:
                            finished = true;
                            return false;
                    }

                    if (this.enumerator.MoveNext())
                    {
                        this.sourceItem = this.enumerator.Current;
                        this.convertedItem = this.converter(this.sourceItem);
                        this.stage = 2;
                        finished = true;
                        return true;
                    }
                    // When the source is exhausted, its enumerator is released and the sequence is
                    // marked finished.
                    this.DisposeEnumerator();
                    finished = true;
                    return false;
                }
                finally
                {
                    if (!finished)
                    {
                        this.c();
                    }
                }
            }

            T1 IEnumerator<T1>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.convertedItem;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            void IDisposable.Dispose()
            {
                // Only stages 1 and 2 have the source enumerator open. Dispose before the start or
                // after the end does nothing.
                switch (this.stage)
                {
                    case 1:
                    case 2:
                        try
                        {
                        }
                        finally
                        {
                            this.DisposeEnumerator();
                        }
                        return;
                }
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.convertedItem;
                }
            }

            [DebuggerHidden]
            public ConvertEnumerator(int initialState)
            {
                // Records the creating thread, so GetEnumerator can hand this instance out as its
                // own enumerator only on that thread.
                this.stage = initialState;
                this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            }

            private void DisposeEnumerator()
            {
                // stage is set to -1 before disposing, so a later Dispose skips disposal and
                // MoveNext returns false.
                this.stage = -1;
                if (this.enumerator != null)
                {
                    this.enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Lookup returns the dictionary's value for key, or defaultValue when the key is absent.
        /// dictionary must be set before Lookup is called.
        /// </summary>
        private sealed class DictionaryLookup<T0, T1>
        {
            public IDictionary<T0, T1> dictionary;
            public T1 defaultValue;

            public T1 Lookup(T0 key)
            {
                T1 local;
                if (this.dictionary.TryGetValue(key, out local))
                {
                    return local;
                }
                return this.defaultValue;
            }
        }

        private sealed partial class ConcatEnumerator<T0> : IEnumerable<T0>, IEnumerator<T0>
        {
            /// <summary>
            /// lastValue is what Current returns. MoveNext also keeps the same item in currentItem.
            /// </summary>
            private T0 lastValue;
            private int stage;
            private int ownerThreadId;
            /// <summary>
            /// sources is the working field read by MoveNext. sourcesCopy keeps the argument for
            /// each new enumeration.
            /// </summary>
            public IEnumerable<T0>[] sources;
            public IEnumerable<T0>[] sourcesCopy;
            public IEnumerable<T0> currentSource;
            public T0 currentItem;
            /// <summary>
            /// sourceArray and sourceIndex track which source is being read, and enumerator is that
            /// source's open enumerator.
            /// </summary>
            public IEnumerable<T0>[] sourceArray;
            public int sourceIndex;
            public IEnumerator<T0> enumerator;

            [DebuggerHidden]
            IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
            {
                ConcatEnumerator<T0> result;
                // Same reuse rule as the other iterators: this instance is reused only on its
                // creating thread while stage is -2, and otherwise a new one is made.
                if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId && this.stage == -2)
                {
                    this.stage = 0;
                    result = this;
                }
                else
                {
                    result = new ConcatEnumerator<T0>(0);
                }
                result.sources = this.sourcesCopy;
                return result;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T0>)this).GetEnumerator();
            }

            /// <summary>
            /// Yields every item of sources[0], then of sources[1], and so on. Each source's
            /// enumerator is opened only after the previous one is exhausted, and is disposed
            /// before moving on. Example: [a, b], [] and [c] yield a, b, c. The empty middle source
            /// is opened, found empty and disposed within the call that yields c.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                bool finished = false;
                try
                {
                    // resume is true only when continuing the source that produced the previous
                    // item. It makes the loop skip opening a new enumerator on its first pass.
                    bool resume = false;
                    switch (this.stage)
                    {
                        case 0:
                            this.stage = -1;
                            if (this.sources == null)
                            {
                                throw new ArgumentNullException(Module.Decode("", 5));
                            }
                            this.stage = 1;
                            // The array is read on the first MoveNext, and reading starts at index
                            // 0.
                            this.sourceArray = this.sources;
                            this.sourceIndex = 0;
                            break;

                        // Stage 3 follows a yield. It is set back to 2, which marks the current
                        // source's enumerator as open while it is advanced.
                        case 3:
                            this.stage = 2;
                            resume = true;
                            break;

                        default:
                            finished = true;
                            return false;
                    }

                    while (true)
                    {
                        if (!resume)
                        {
                            // All sources have been consumed.
                            if (this.sourceIndex >= this.sourceArray.Length)
                            {
                                break;
                            }
                            this.currentSource = this.sourceArray[this.sourceIndex];
                            this.enumerator = this.currentSource.GetEnumerator();
                            // Stage 2 marks that an enumerator is open. Dispose releases it in
                            // stages 2 and 3.
                            this.stage = 2;
                        }
                        resume = false;

                        if (this.enumerator.MoveNext())
                        {
                            this.currentItem = this.enumerator.Current;
                            this.lastValue = this.currentItem;
                            this.stage = 3;
                            finished = true;
                            return true;
                        }
                        // DisposeCurrent returns stage to 1 (no open enumerator) before the index
                        // moves to the next source.
                        this.DisposeCurrent();
                        this.sourceIndex++;
                    }

                    this.MarkFinished();
                    finished = true;
                    return false;
                }
                finally
                {
                    if (!finished)
                    {
                        this.d();
                    }
                }
            }

            T0 IEnumerator<T0>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.lastValue;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// In stages 2 and 3 the current source's enumerator is open, and it is disposed first.
            /// Stage 1 has none open. In every one of these stages the iterator ends in stage -1,
            /// so MoveNext then returns false.
            /// </summary>
            void IDisposable.Dispose()
            {
                int num = this.stage;
                switch (num)
                {
                    case 1:
                    case 2:
                    case 3:
                        if (num == 2 || num == 3)
                        {
                            try
                            {
                            }
                            finally
                            {
                                this.DisposeCurrent();
                            }
                        }
                        this.MarkFinished();
                        break;
                }
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.lastValue;
                }
            }

            [DebuggerHidden]
            public ConcatEnumerator(int initialState)
            {
                this.stage = initialState;
                this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            }

            private void MarkFinished()
            {
                this.stage = -1;
            }

            private void DisposeCurrent()
            {
                // Stage 1 is set before disposing, so the enumerator is no longer treated as open
                // once it has been released.
                this.stage = 1;
                if (this.enumerator != null)
                {
                    this.enumerator.Dispose();
                }
            }
        }

        private sealed class RepeatEnumerator<T0> : IEnumerable<T0>, IEnumerator<T0>
        {
            private T0 current;
            private int state;
            private int ownerThreadId;
            /// <summary>
            /// remaining counts the items still to yield. countCopy and elementCopy keep the
            /// arguments for each new enumeration.
            /// </summary>
            public int remaining;
            public int countCopy;
            public T0 element;
            public T0 elementCopy;

            [DebuggerHidden]
            IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
            {
                RepeatEnumerator<T0> result;
                if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId && this.state == -2)
                {
                    this.state = 0;
                    result = this;
                }
                else
                {
                    result = new RepeatEnumerator<T0>(0);
                }
                result.remaining = this.countCopy;
                result.element = this.elementCopy;
                return result;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T0>)this).GetEnumerator();
            }

            /// <summary>
            /// Yields element remaining times. The test remaining-- &gt; 0 compares before it
            /// decrements: with a count of 2 it passes at 2 and at 1 and fails at 0, giving two
            /// items. A count of 0 yields nothing.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                switch (this.state)
                {
                    case 0:
                        this.state = -1;
                        // A negative count throws on the first MoveNext, with state already -1.
                        if (this.remaining < 0)
                        {
                            throw new ArgumentOutOfRangeException(Module.Decode("", 19), this.remaining, CollectionHelpers.SequenceMessages.b);
                        }
                        break;

                    // State 1 follows a yield. Clearing it to -1 means that once the count runs
                    // out, every later call returns false.
                    case 1:
                        this.state = -1;
                        break;

                    default:
                        return false;
                }

                if (this.remaining-- > 0)
                {
                    this.current = this.element;
                    this.state = 1;
                    return true;
                }
                return false;
            }

            T0 IEnumerator<T0>.Current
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

            /// <summary>
            /// There is nothing to release, because no inner enumerator is ever opened.
            /// </summary>
            void IDisposable.Dispose()
            {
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
            public RepeatEnumerator(int initialState)
            {
                this.state = initialState;
                this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            }
        }

        private sealed class ReverseListEnumerator<T0> : IEnumerable<T0>, IEnumerator<T0>
        {
            private T0 current;
            private int state;
            private int ownerThreadId;
            public IList<T0> list;
            public IList<T0> listCopy;
            public int index;

            [DebuggerHidden]
            IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
            {
                ReverseListEnumerator<T0> result;
                if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId && this.state == -2)
                {
                    this.state = 0;
                    result = this;
                }
                else
                {
                    result = new ReverseListEnumerator<T0>(0);
                }
                result.list = this.listCopy;
                return result;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T0>)this).GetEnumerator();
            }

            /// <summary>
            /// Walks list from Count - 1 down to 0, reading list[index] from the list itself on
            /// every call. An empty list gives index -1 and no items.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                switch (this.state)
                {
                    case 0:
                        this.state = -1;
                        if (this.list == null)
                        {
                            throw new ArgumentNullException(Module.Decode("", 9));
                        }
                        // Count is read once, so the starting index is fixed at this moment.
                        this.index = this.list.Count - 1;
                        break;

                    case 1:
                        this.state = -1;
                        // State 1 follows a yield, so the index steps down one item before the
                        // bound check.
                        this.index--;
                        break;

                    default:
                        return false;
                }

                if (this.index >= 0)
                {
                    this.current = this.list[this.index];
                    this.state = 1;
                    return true;
                }
                return false;
            }

            T0 IEnumerator<T0>.Current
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
            public ReverseListEnumerator(int initialState)
            {
                this.state = initialState;
                this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            }
        }

        private sealed partial class RotateEnumerator<T0> : IEnumerable<T0>, IEnumerator<T0>
        {
            private T0 current;
            private int state;
            private int ownerThreadId;
            public IList<T0> list;
            public IList<T0> listCopy;
            public int startOffset;
            public int startOffsetCopy;
            public int listCount;
            public int forwardIndex;
            public int backwardIndex;

            [DebuggerHidden]
            IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
            {
                RotateEnumerator<T0> result;
                if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId && this.state == -2)
                {
                    this.state = 0;
                    result = this;
                }
                else
                {
                    result = new RotateEnumerator<T0>(0);
                }
                result.list = this.listCopy;
                result.startOffset = this.startOffsetCopy;
                return result;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T0>)this).GetEnumerator();
            }

            /// <summary>
            /// Yields the list from startOffset to the end, then from 0 up to startOffset - 1, so
            /// every item appears once. State 1 is the forward part and state 2 the wrap-around
            /// part. Example: 5 items with offset 3 give indexes 3, 4, 0, 1, 2.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                int previousState = this.state;
                if (previousState == 0)
                {
                    this.state = -1;
                    if (this.list == null)
                    {
                        throw new ArgumentNullException(Module.Decode("", 12));
                    }
                    // Count is read once, and the bounds of both parts use this value.
                    this.listCount = this.list.Count;
                    if (this.listCount == 0)
                    {
                        // An empty list ends at once, before the modulo below, which would divide
                        // by zero.
                        return false;
                    }
                    // Brings any offset into the range 0 to listCount - 1. The C# % operator keeps
                    // the sign of the dividend, so -7 % 5 is -2, and adding 5 gives 3. An offset
                    // of 12 on 5 items gives 2.
                    this.startOffset %= this.listCount;
                    if (this.startOffset < 0)
                    {
                        this.startOffset += this.listCount;
                    }
                    this.forwardIndex = this.startOffset;
                }
                else if (previousState == 1)
                {
                    this.state = -1;
                    this.forwardIndex++;
                }
                else if (previousState == 2)
                {
                    this.state = -1;
                    this.backwardIndex++;
                }
                else
                {
                    return false;
                }

                // Coming from state 2 skips the forward test. Otherwise the forward part is tried
                // first. Once it runs past the end, backwardIndex is reset to 0 to start the
                // wrap-around part.
                if (previousState != 2)
                {
                    if (this.forwardIndex < this.listCount)
                    {
                        this.current = this.list[this.forwardIndex];
                        this.state = 1;
                        return true;
                    }
                    this.backwardIndex = 0;
                }

                // With startOffset 0 the wrap-around part is empty, so the forward part alone
                // covers the list.
                if (this.backwardIndex < this.startOffset)
                {
                    this.current = this.list[this.backwardIndex];
                    this.state = 2;
                    return true;
                }
                return false;
            }

            T0 IEnumerator<T0>.Current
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
        }
    }
}
