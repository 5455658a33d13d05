/*
 * Keeps a worksheet's columns in a RowMap keyed by column index, and keeps each column's
 * ColumnIndex equal to its key when Add, AddNew, SetColumn and Insert store it. Many members come
 * as uint and int pairs, where the int form refuses negatives and then forwards to the uint logic
 * or repeats it. GetColumn and the indexer getters create a missing column and give it the parent
 * workbook's style sheet, while TryGetColumn and VisitColumn only look up.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class Columns : IEnumerable<Column>
    {
        /// <summary>
        /// Every lookup, add and remove in this class goes through this map.
        /// </summary>
        private RowMap<uint, Column> ColumnDictionary { get; set; }

        public Columns()
        {
            this.ColumnDictionary = new RowMap<uint, Column>();
        }

        private Worksheet _parent;

        /// <summary>
        /// Set only inside the assembly; GetColumn reads it to find a style sheet for new columns.
        /// </summary>
        public Worksheet Parent
        {
            get { return _parent; }
            internal set { _parent = value; }
        }

        /// <summary>
        /// Stores item under its own ColumnIndex, not under columnIndex, which only picks where
        /// GetVisited starts the shift. Example: with columns at keys 3 and 4 yielded, pairs become
        /// (item's index, item), (4, old column 3), (5, old column 4).
        /// </summary>
        [CLSCompliant(false)]
        public void Insert(uint columnIndex, Column item)
        {
            if (item == null) throw new ArgumentNullException("item");

            List<KeyValuePair<uint, Column>> pairs = new List<KeyValuePair<uint, Column>>();

            pairs.Add(new KeyValuePair<uint, Column>((uint)item.ColumnIndex.Value, item));

            IEnumerable<KeyValuePair<uint, Column>> enumer = ColumnDictionary.GetVisited(columnIndex, true);

            foreach (KeyValuePair<uint, Column> pair in enumer)
            {
                // The column's own index and its key are both incremented, so they still agree
                // afterwards.
                pair.Value.ColumnIndex = pair.Value.ColumnIndex == null ? null : (int?)(pair.Value.ColumnIndex + 1);
                pairs.Add(new KeyValuePair<uint, Column>(pair.Key + 1, pair.Value));
            }

            // Index 0 is skipped because item has no old key to clear. All old keys are removed
            // before any new one is written; in the example, removing key 4 after storing old
            // column 3 there would lose it.
            for (int i = 1; i < pairs.Count; i++)
            {
                ColumnDictionary.Remove(pairs[i].Key - 1);
            }

            foreach (KeyValuePair<uint, Column> pair in pairs)
            {
                // The item's key may already be taken, so an existing key is assigned instead of
                // added.
                if (ColumnDictionary.ContainsKey(pair.Key))
                {
                    ColumnDictionary[pair.Key] = pair.Value;
                }
                else
                {
                    ColumnDictionary.Add(pair.Key, pair.Value);
                }
            }
        }

        public void Insert(int rowIndex, Column item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (rowIndex < 0) throw new ArgumentOutOfRangeException("rowIndex");

            Insert((uint)rowIndex, item);
        }

        /// <summary>
        /// The entry removed is the one Query returns for index, so index is not used directly as a
        /// key here.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0) throw new ArgumentOutOfRangeException("index");

            KeyValuePair<uint, Column> pair = ColumnDictionary.Query(index);

            ColumnDictionary.Remove(pair.Key);
        }

        /// <summary>
        /// Overwrites item's previous ColumnIndex so the key and the column's own index agree.
        /// </summary>
        [CLSCompliant(false)]
        public void SetColumn(uint colIndex, Column item)
        {
            if (item == null) throw new ArgumentNullException("item");

            item.ColumnIndex = (int)colIndex;

            ColumnDictionary[(uint)item.ColumnIndex] = item;
        }

        /// <summary>
        /// Reading goes through GetColumn, so reading a missing index adds a column and raises
        /// Count; TryGetColumn and VisitColumn look without adding.
        /// </summary>
        [CLSCompliant(false)]
        public Column this[uint columnIndex]
        {
            get
            {
                return GetColumn((int)columnIndex);
            }
            set
            {
                if (value == null) throw new ArgumentNullException("value");

                SetColumn(columnIndex, value);
            }
        }

        /// <summary>
        /// A negative index makes the getter throw from GetColumn, while the setter casts it to
        /// uint without that check.
        /// </summary>
        public Column this[int columnIndex]
        {
            get
            {
                return GetColumn(columnIndex);
            }
            set
            {
                if (value == null) throw new ArgumentNullException("value");

                SetColumn((uint)columnIndex, value);
            }
        }

        /// <summary>
        /// A column without a ColumnIndex cannot be keyed, so it is refused.
        /// </summary>
        public void Add(Column item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (!item.ColumnIndex.HasValue) throw new ArgumentNullException("ColumnIndex");

            ColumnDictionary.Add((uint)item.ColumnIndex, item);
        }

        public void Clear()
        {
            ColumnDictionary.Clear();
        }

        /// <summary>
        /// Matches by index, not by object: any column stored at item's index counts. A null
        /// ColumnIndex makes the cast throw InvalidOperationException.
        /// </summary>
        public bool Contains(Column item)
        {
            if (item == null) throw new ArgumentNullException("item");

            if (ColumnDictionary.ContainsKey((uint)item.ColumnIndex)) return true;

            return false;
        }

        public int Count
        {
            get { return ColumnDictionary.Count; }
        }

        /// <summary>
        /// Removes whatever column holds item's index, which may be a different object.
        /// </summary>
        public bool Remove(Column item)
        {
            if (item == null) throw new ArgumentNullException("item");

            if (ColumnDictionary.ContainsKey((uint)item.ColumnIndex))
            {
                ColumnDictionary.Remove((uint)item.ColumnIndex);

                return true;
            }

            return false;
        }

        [CLSCompliant(false)]
        public bool Remove(uint columnIndex)
        {
            return ColumnDictionary.Remove(columnIndex);
        }

        public bool Remove(int columnIndex)
        {
            if (columnIndex < 0) throw new ArgumentOutOfRangeException("columnIndex");

            return Remove((uint)columnIndex);
        }

        /// <summary>
        /// Yields only stored columns, in RowMap's order; gaps between indexes produce nothing.
        /// </summary>
        public IEnumerator<Column> GetEnumerator()
        {
            foreach (var item in ColumnDictionary)
            {
                yield return item.Value;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var item in ColumnDictionary)
            {
                yield return item.Value;
            }
        }

        [CLSCompliant(false)]
        public bool TryGetColumn(uint columnIndex, out Column column)
        {
            return ColumnDictionary.TryGetValue(columnIndex, out column);
        }

        public bool TryGetColumn(int columnIndex, out Column column)
        {
            if (columnIndex < 0) throw new ArgumentOutOfRangeException("columnIndex");

            return TryGetColumn((uint)columnIndex, out column);
        }

        /// <summary>
        /// Does no existence check and sets no style sheet; GetColumn adds the style sheet itself.
        /// </summary>
        [CLSCompliant(false)]
        public Column AddNew(uint columnIndex)
        {
            Column c = new Column();
            c.ColumnIndex = (int)columnIndex;
            Column cl = c;
            ColumnDictionary.Add(columnIndex, cl);

            return cl;
        }

        public Column AddNew(int columnIndex)
        {
            if (columnIndex < 0) throw new ArgumentOutOfRangeException("columnIndex");

            Column c = new Column();
            c.ColumnIndex = columnIndex;
            Column cl = c;
            ColumnDictionary.Add((uint)columnIndex, cl);

            return cl;
        }

        /// <summary>
        /// An existing column's style sheet is left as it is; only a newly created one takes the
        /// workbook's StyleSheeet, and only when Parent, Workbook and StyleSheeet are all non-null.
        /// </summary>
        [CLSCompliant(false)]
        public Column GetColumn(uint columnIndex)
        {
            Column column;

            if (!TryGetColumn(columnIndex, out column))
            {
                column = AddNew(columnIndex);

                if (Parent != null && Parent.Workbook != null && Parent.Workbook.StyleSheeet != null)
                {
                    column.StyleSheet = Parent.Workbook.StyleSheeet;
                }
            }

            return column;
        }

        public Column GetColumn(int columnIndex)
        {
            if (columnIndex < 0) throw new ArgumentOutOfRangeException("columnIndex");

            Column column;

            if (!TryGetColumn((uint)columnIndex, out column))
            {
                column = AddNew(columnIndex);

                if (Parent != null)
                {
                    if (Parent.Workbook != null && Parent.Workbook.StyleSheeet != null)
                    {
                        column.StyleSheet = Parent.Workbook.StyleSheeet;
                    }
                }
            }

            return column;
        }

        /// <summary>
        /// Returns null for a missing index instead of creating a column.
        /// </summary>
        [CLSCompliant(false)]
        public Column VisitColumn(uint columnIndex)
        {
            Column column;

            if (TryGetColumn(columnIndex, out column)) return column;

            return null;
        }

        public Column VisitColumn(int columnIndex)
        {
            if (columnIndex < 0) throw new ArgumentOutOfRangeException("columnIndex");

            Column column;

            if (TryGetColumn((uint)columnIndex, out column)) return column;

            return null;
        }

        public IEnumerable<Column> VisitColumns()
        {
            foreach (var item in ColumnDictionary.Values)
            {
                yield return item;
            }
        }
    }
}
