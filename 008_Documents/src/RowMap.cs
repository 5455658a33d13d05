using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A map kept in key order, with ranges of keys: the rows of a sheet, the cells of a row, the
    /// columns and the number formats are held in it by index.
    /// </summary>
    internal class RowMap<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>> where TKey : IComparable<TKey>
    {
        private readonly SortedList<TKey, TValue> items = new SortedList<TKey, TValue>();

        public int Count
        {
            get { return this.items.Count; }
        }

        public TValue this[TKey key]
        {
            get { return this.items[key]; }
            set { this.items[key] = value; }
        }

        public IList<TKey> Keys
        {
            get { return this.items.Keys; }
        }

        public IList<TValue> Values
        {
            get { return this.items.Values; }
        }

        public void Add(TKey key, TValue value)
        {
            this.items.Add(key, value);
        }

        public bool Remove(TKey key)
        {
            return this.items.Remove(key);
        }

        public bool ContainsKey(TKey key)
        {
            return this.items.ContainsKey(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return this.items.TryGetValue(key, out value);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>The entry of the key, or an empty entry (default value) when it has none.</summary>
        public KeyValuePair<TKey, TValue> FirstOrDefault(TKey key)
        {
            TValue value;
            return this.items.TryGetValue(key, out value) ? new KeyValuePair<TKey, TValue>(key, value) : default(KeyValuePair<TKey, TValue>);
        }

        /// <summary>The entry at the given place in key order, or an empty entry past the end.</summary>
        public KeyValuePair<TKey, TValue> Query(int position)
        {
            if (position < 0 || position >= this.items.Count)
            {
                return default(KeyValuePair<TKey, TValue>);
            }
            return new KeyValuePair<TKey, TValue>(this.items.Keys[position], this.items.Values[position]);
        }

        /// <summary>The entries from the key on (the key itself when inclusive), in key order.</summary>
        public RowRange Subsequent(TKey key, bool inclusive)
        {
            return new RowRange(this.Between(key, inclusive, default(TKey), false, false));
        }

        public IEnumerable<KeyValuePair<TKey, TValue>> GetVisited(TKey key, bool inclusive)
        {
            return this.Subsequent(key, inclusive);
        }

        public IEnumerable<KeyValuePair<TKey, TValue>> SkipWhile(TKey key, bool inclusive)
        {
            return this.Subsequent(key, inclusive);
        }

        /// <summary>The entries between two keys, each bound included when asked, in key order.</summary>
        public IEnumerable<KeyValuePair<TKey, TValue>> GetRange(TKey first, bool includeFirst, TKey last, bool includeLast)
        {
            return this.Between(first, includeFirst, last, includeLast, true);
        }

        private List<KeyValuePair<TKey, TValue>> Between(TKey first, bool includeFirst, TKey last, bool includeLast, bool bounded)
        {
            List<KeyValuePair<TKey, TValue>> result = new List<KeyValuePair<TKey, TValue>>();
            IList<TKey> keys = this.items.Keys;
            int low = 0;
            int high = keys.Count;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (keys[middle].CompareTo(first) < 0)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle;
                }
            }
            for (int i = low; i < keys.Count; i++)
            {
                TKey key = keys[i];
                if (!includeFirst && key.CompareTo(first) == 0)
                {
                    continue;
                }
                if (bounded)
                {
                    int compared = key.CompareTo(last);
                    if (compared > 0 || (compared == 0 && !includeLast))
                    {
                        break;
                    }
                }
                result.Add(new KeyValuePair<TKey, TValue>(key, this.items.Values[i]));
            }
            return result;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>A run of entries taken from the map, in key order.</summary>
        internal class RowRange : IEnumerable<KeyValuePair<TKey, TValue>>
        {
            private readonly List<KeyValuePair<TKey, TValue>> pairs;

            public RowRange(List<KeyValuePair<TKey, TValue>> pairs)
            {
                this.pairs = pairs;
            }

            public IEnumerable<KeyValuePair<TKey, TValue>> Pairs()
            {
                return this.pairs;
            }

            public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
            {
                return this.pairs.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
