/*
 * Provides list and collection views that read and write through other storage instead of copying
 * it. OffsetArrayView and FixedSizeArrayList show an array as a list whose length is fixed by the
 * window or by the array, and they forward element access to that array. The MultiValueDictionary
 * views are one key's values, the keys, all values flattened, one nested collection per key, and
 * key/value pairs. Each view holds only the owning dictionary and works out counts, membership and
 * enumeration by calling its key and value enumerators on every request, so later changes to the
 * dictionary show up in it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

internal partial class CollectionHelpers
{
    internal static partial class Sequences
    {
        [Serializable]
        private partial class OffsetArrayView<T0> : ListBase<T0>
        {
            public override void SetItem(int index, T0 value)
            {
                if (index < 0 || index >= this.count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                // Window index 0 maps to items[offset]; with offset 4, SetItem(1, v) writes
                // items[5] of the shared array.
                this.items[this.offset + index] = value;
            }
        }

        [Serializable]
        private partial class FixedSizeArrayList<T0> : ListBase<T0>, IList
        {
            public FixedSizeArrayList(T0[] items)
            {
                // Only the array reference is stored, not a copy, so writes through this list
                // change the caller's array and the other way round.
                this.items = items;
            }

            public override int Count
            {
                get
                {
                    // The length is the array's length and never changes; Insert and RemoveAt
                    // shift items instead of resizing.
                    return this.items.Length;
                }
            }

            public override void Clear()
            {
                // Clear keeps the length and only resets every slot to the default value.
                for (int i = 0; i < this.items.Length; i++)
                {
                    this.items[i] = default(T0);
                }
            }

            public override void Insert(int index, T0 item)
            {
                if (index < 0 || index > this.items.Length)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                // Example with [a,b,c]: Insert(1, x) copies b over c to give [a,b,b], then stores
                // x at index 1 to give [a,x,b], and c is dropped. An index equal to the length
                // passes the check but changes nothing.
                if (index < this.items.Length)
                {
                    Array.Copy(this.items, index, this.items, index + 1, this.items.Length - index - 1);
                }
                if (index < this.items.Length)
                {
                    this.items[index] = item;
                }
            }

            public override void RemoveAt(int index)
            {
                if (index < 0 || index >= this.items.Length)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                // Example with [a,b,c]: RemoveAt(0) shifts the items to [b,c,c], then sets the
                // duplicated last slot to default, giving [b,c,default].
                Array.Copy(this.items, index + 1, this.items, index, this.items.Length - index - 1);
                this.items[this.items.Length - 1] = default(T0);
            }

            public override T0 GetItem(int index)
            {
                if (index < 0 || index >= this.items.Length)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                return this.items[index];
            }

            public override void SetItem(int index, T0 value)
            {
                if (index < 0 || index >= this.items.Length)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                this.items[index] = value;
            }

            public override void CopyTo(T0[] array, int arrayIndex)
            {
                if (array == null)
                {
                    throw new ArgumentNullException("array");
                }
                // The destination must be at least as long as the whole list, whatever arrayIndex
                // is.
                if (array.Length < this.items.Length)
                {
                    throw new ArgumentException(Module.Decode("", 16), Module.Decode("", 16));
                }
                if (arrayIndex < 0 || arrayIndex >= array.Length)
                {
                    throw new ArgumentOutOfRangeException("arrayIndex");
                }
                if (array.Length + arrayIndex < this.items.Length)
                {
                    throw new ArgumentOutOfRangeException(Module.Decode("", 16));
                }
                // All items are copied in order, starting at array[arrayIndex].
                Array.Copy(this.items, 0, array, arrayIndex, this.items.Length);
            }

            public override IEnumerator<T0> GetEnumerator()
            {
                // The cast returns the array's generic enumerator, which yields the items from
                // index 0 onward.
                return ((IList<T0>)this.items).GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.items.GetEnumerator();
            }

            bool IList.IsFixedSize
            {
                get
                {
                    // Non-generic IList callers are told the list is fixed-size, which matches a
                    // length that never changes.
                    return true;
                }
            }
        }
    }

    internal abstract partial class MultiValueDictionary<T0, T1> : ContainerBase<KeyValuePair<T0, ICollection<T1>>>, IDictionary<T0, ICollection<T1>>, ICollection<KeyValuePair<T0, ICollection<T1>>>
    {
        [Serializable]
        private sealed partial class ValueCollectionForKey : ContainerBase<T1>
        {
            /// <summary>
            /// Only the owner and key are kept and the values stay in the dictionary, so later Add
            /// or Remove calls for this key show up in the view.
            /// </summary>
            public ValueCollectionForKey(MultiValueDictionary<T0, T1> owner, T0 key)
            {
                this.owner = owner;
                this.key = key;
            }

            public override int GetCount()
            {
                // The count is not cached; it is found by enumerating the key's values in the
                // owner on each call.
                return this.owner.GetCount(this.key);
            }

            private IEnumerator<T1> GetValueEnumerator()
            {
                // An empty sequence, used when the key has no values.
                yield break;
            }

            public override IEnumerator<T1> GetEnumerator()
            {
                IEnumerator<T1> enumerator;
                // When the owner returns false the key has no values, and an empty enumeration is
                // returned rather than null.
                if (this.owner.GetInnerEnumerator(this.key, out enumerator))
                {
                    return enumerator;
                }
                return this.GetValueEnumerator();
            }

            public override bool Contains(T1 value)
            {
                return this.owner.Contains(this.key, value);
            }
        }

        [Serializable]
        private sealed partial class KeysCollection : ContainerBase<T0>
        {
            public KeysCollection(MultiValueDictionary<T0, T1> owner)
            {
                this.owner = owner;
            }

            public override int GetCount()
            {
                // There is one entry per key, read from the owner's Count.
                return this.owner.Count;
            }

            public override IEnumerator<T0> GetEnumerator()
            {
                return this.owner.GetKeysEnumerator();
            }

            public override bool Contains(T0 value)
            {
                return this.owner.ContainsKey(value);
            }
        }

        [Serializable]
        private sealed partial class ValuesCollection : ContainerBase<T1>
        {
            public ValuesCollection(MultiValueDictionary<T0, T1> owner)
            {
                this.owner = owner;
            }

            public override int GetCount()
            {
                // Every value under every key is counted, so a key with three values adds three.
                return this.owner.GetValueCount();
            }

            public override IEnumerator<T1> GetEnumerator()
            {
                // Keys are walked in the owner's order and each key's values are yielded in turn;
                // a key without values adds nothing.
                using (IEnumerator<T0> keysEnumerator = this.owner.GetKeysEnumerator())
                {
                    while (keysEnumerator.MoveNext())
                    {
                        IEnumerator<T1> valuesEnumerator;
                        if (this.owner.GetInnerEnumerator(keysEnumerator.Current, out valuesEnumerator))
                        {
                            // Each inner enumerator is disposed when its key's values run out, or
                            // earlier if the caller stops enumerating.
                            using (valuesEnumerator)
                            {
                                while (valuesEnumerator.MoveNext())
                                {
                                    yield return valuesEnumerator.Current;
                                }
                            }
                        }
                    }
                }
            }

            public override bool Contains(T1 value)
            {
                // A linear scan over all values using the owner's ValuesEqual, so a derived
                // dictionary's equality rule applies here as well.
                using (IEnumerator<T1> enumerator = this.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        if (this.owner.ValuesEqual(enumerator.Current, value))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        [Serializable]
        private sealed partial class NestedValuesCollection : ContainerBase<ICollection<T1>>
        {
            public NestedValuesCollection(MultiValueDictionary<T0, T1> owner)
            {
                this.owner = owner;
            }

            public override int GetCount()
            {
                // There is one nested collection per key, so this count equals the number of keys.
                return this.owner.Count;
            }

            public override IEnumerator<ICollection<T1>> GetEnumerator()
            {
                using (IEnumerator<T0> keysEnumerator = this.owner.GetKeysEnumerator())
                {
                    while (keysEnumerator.MoveNext())
                    {
                        // Each yielded collection is a live view of the key, not a snapshot of its
                        // values.
                        yield return new ValueCollectionForKey(this.owner, keysEnumerator.Current);
                    }
                }
            }

            public override bool Contains(ICollection<T1> collection)
            {
                // A null collection never matches, because every yielded view is non-null.
                if (collection == null)
                {
                    return false;
                }
                // The candidate's values are taken into an array once, up front, so they can be
                // indexed and marked below.
                T1[] items = Sequences.GetArray<T1>(collection);
                using (IEnumerator<ICollection<T1>> enumerator = this.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ICollection<T1> current = enumerator.Current;
                        // Collections of different sizes cannot match, and equal sizes are what
                        // make the all-marked test below exact.
                        if (current.Count != items.Length)
                        {
                            continue;
                        }
                        // The quick case: the same values in the same order.
                        if (Sequences.SequenceEqual<T1>(current, collection, new PairPredicate<T1>(this.owner.ValuesEqual)))
                        {
                            return true;
                        }
                        // The order-free match: each value of current marks the first equal item
                        // of the candidate that is still unmarked.
                        bool[] matched = new bool[items.Length];
                        using (IEnumerator<T1> valuesEnumerator = current.GetEnumerator())
                        {
                            while (valuesEnumerator.MoveNext())
                            {
                                T1 value = valuesEnumerator.Current;
                                for (int i = 0; i < items.Length; i++)
                                {
                                    if (!matched[i] && this.owner.ValuesEqual(value, items[i]))
                                    {
                                        matched[i] = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Example: current {1,2,2} against candidate {2,1,2} marks items 1, 0 and
                        // 2, leaving no false, so they match. Current {1,1,2} against {1,2,2}
                        // leaves index 2 unmarked, so they do not.
                        if (Array.IndexOf<bool>(matched, false) < 0)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        [Serializable]
        private sealed partial class PairsCollection : ContainerBase<KeyValuePair<T0, T1>>
        {
            public PairsCollection(MultiValueDictionary<T0, T1> owner)
            {
                this.owner = owner;
            }

            public override int GetCount()
            {
                // There is one pair per stored value, so the count equals the total number of
                // values.
                return this.owner.GetValueCount();
            }

            public override IEnumerator<KeyValuePair<T0, T1>> GetEnumerator()
            {
                using (IEnumerator<T0> keysEnumerator = this.owner.GetKeysEnumerator())
                {
                    while (keysEnumerator.MoveNext())
                    {
                        T0 key = keysEnumerator.Current;
                        IEnumerator<T1> valuesEnumerator;
                        if (this.owner.GetInnerEnumerator(key, out valuesEnumerator))
                        {
                            using (valuesEnumerator)
                            {
                                while (valuesEnumerator.MoveNext())
                                {
                                    // A key with values [x,y] yields (key,x) and then (key,y).
                                    yield return new KeyValuePair<T0, T1>(key, valuesEnumerator.Current);
                                }
                            }
                        }
                    }
                }
            }

            public override bool Contains(KeyValuePair<T0, T1> item)
            {
                // The lookup goes through the key's live view, which calls the owner's
                // Contains(key, value).
                return this.owner.GetCollection(item.Key).Contains(item.Value);
            }
        }
    }
}
