using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A collection of rows keyed by their row index.
    /// </summary>
    public class Rows : IEnumerable<Row>
    {
        /// <summary>
        /// All rows are keyed by their unsigned row index. The signed overloads reject negatives
        /// and then cast.
        /// </summary>
        private RowMap<uint, Row> rowMap;
        private RowMap<uint, Row> RowDictionary { get => rowMap; set => rowMap = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Rows"/> class.
        /// </summary>
        public Rows()
        {
            // Create a row map with the rowIndex as the key.
            RowDictionary = new RowMap<uint, Row>();
        }

        /// <summary>
        /// Inserts the specified row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="row">The row.</param>
        /// <exception cref="ArgumentNullException"></exception>
        [CLSCompliant(false)]
        public void Insert(uint rowIndex, Row row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // Pairs are gathered first and written to the map afterwards, so the range is not
            // changed while it is being enumerated.
            List<KeyValuePair<uint, Row>> ss = new List<KeyValuePair<uint, Row>>();
            // Add row
            row.RowIndex = (int)rowIndex;
            ss.Add(new KeyValuePair<uint, Row>(rowIndex, row));
            // Get all rows
            RowMap<uint, Row>.RowRange evs = RowDictionary.Subsequent(rowIndex, true);
            List<uint> oldKeys = new List<uint>();
            // Modify
            foreach (KeyValuePair<uint, Row> kvp in evs.Pairs())
            {
                Row rowInfo = kvp.Value;
                // The Row object's RowIndex goes up by one, so 4 becomes 5, and the row is written
                // again under that new key.
                rowInfo.RowIndex = kvp.Value.RowIndex + 1;
                oldKeys.Add(kvp.Key);
                ss.Add(new KeyValuePair<uint, Row>((uint)rowInfo.RowIndex.Value, rowInfo));
            }
            foreach (uint oldKey in oldKeys)
            {
                RowDictionary.Remove(oldKey);
            }
            // Add ot set new RowInfos
            foreach (KeyValuePair<uint, Row> kvp in ss)
            {
                // Existing keys are overwritten and new keys are added, so a key repeated in the
                // list ends up holding the last row written for it.
                if (RowDictionary.ContainsKey(kvp.Key))
                {
                    RowDictionary[kvp.Key] = kvp.Value;
                }
                else
                {
                    RowDictionary.Add(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Inserts the specified row index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="row">The row.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Insert(int rowIndex, Row row)
        {
            // This is checked before the uint cast, because a negative int would wrap to a very
            // large unsigned key.
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            if (row == null)
                throw new ArgumentNullException("row");
            Insert((uint)rowIndex, row);
        }

        /// <summary>
        /// Removes the row at index.
        /// </summary>
        /// <param name="index">Index of the row.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public void RemoveAt(int index)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index");
            // A missing index is ignored without an error.
            if (RowDictionary.ContainsKey((uint)index))
                RowDictionary.Remove((uint)index);
        }

        /// <summary>
        /// Gets or sets the <see cref="Row"/> with the specified row index.
        /// </summary>
        /// <value>
        /// The <see cref="Row"/>.
        /// </value>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public Row this[int rowIndex]
        {
            get
            {
                if (rowIndex < 0)
                    throw new ArgumentOutOfRangeException("rowIndex");
                // The getter goes through GetRow, so reading an index that has no row adds one.
                return GetRow((uint)rowIndex);
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                // SetRow does the range check, so a negative index still throws here, but only
                // after the null check.
                SetRow(rowIndex, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Row"/> with the specified row index.
        /// </summary>
        /// <value>
        /// The <see cref="Row"/>.
        /// </value>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        [CLSCompliant(false)]
        public Row this[uint rowIndex]
        {
            get { return GetRow(rowIndex); }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                // An index above int.MaxValue does not fit in int and becomes negative when cast,
                // so SetRow(int) then throws ArgumentOutOfRangeException.
                SetRow((int)rowIndex, value);
            }
        }

        /// <summary>
        /// Gets the Row with the specified Row Info.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public Row GetRow(uint rowIndex)
        {
            Row row = null;

            if (TryGetRow(rowIndex, out row))
            {
                return row;
            }

            // A missing index creates and stores an empty row, so reading through GetRow or the
            // indexer grows Count. Use VisitRow or TryGetRow to look without adding.
            row = AddNew(rowIndex);

            return row;
        }

        /// <summary>
        /// Gets the Row with the specified Row Info.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        public Row GetRow(int rowIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            return GetRow((uint)rowIndex);
        }

        /// <summary>
        /// Sets the specified Row Info.
        /// </summary>
        /// <param name="rowIndex">Index of the RowInfo</param>
        /// <param name="row">Row Info.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        public void SetRow(int rowIndex, Row row)
        {
            // Check the given rowIndex
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            if (row == null)
                throw new ArgumentNullException("row");
            // Set the rowIndex
            row.RowIndex = rowIndex;
            // Set or update the given row info
            if (RowDictionary.ContainsKey((uint)rowIndex))
                RowDictionary[(uint)row.RowIndex.Value] = row;
            else
                RowDictionary.Add((uint)rowIndex, row);
        }

        /// <summary>
        /// Sets the specified Row Info.
        /// </summary>
        /// <param name="rowIndex">Index of the RowInfo</param>
        /// <param name="row">Row Info.</param>
        /// <exception cref="ArgumentNullException"></exception>
        [CLSCompliant(false)]
        public void SetRow(uint rowIndex, Row row)
        {
            // Check the given rowinfo
            if (row == null)
                throw new ArgumentNullException("row");
            // Set the rowIndex
            row.RowIndex = (int)rowIndex;
            // Set or update the given row info
            if (RowDictionary.ContainsKey(rowIndex))
                RowDictionary[(uint)row.RowIndex.Value] = row;
            else
                RowDictionary.Add(rowIndex, row);
        }

        /// <summary>
        /// Visits the rows.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public Row VisitRow(int rowIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            Row row;
            // Returns null instead of creating a row, so Count never changes here.
            if (TryGetRow((uint)rowIndex, out row))
                return row;
            else
                return null;
        }

        /// <summary>
        /// Visits the rows.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public Row VisitRow(uint rowIndex)
        {
            Row row = null;

            if (TryGetRow(rowIndex, out row))
            {
                return row;
            }

            return null;
        }

        /// <summary>
        /// Visits the rows.
        /// </summary>
        /// <param name="firstRowIndex">First index of the row.</param>
        /// <param name="lastRowIndex">Last index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        [CLSCompliant(false)]
        public IEnumerable<Row> VisitRows(uint firstRowIndex, uint lastRowIndex)
        {
            // Equal bounds are allowed and visit a single index.
            if (firstRowIndex > lastRowIndex)
                throw new ArgumentOutOfRangeException("lastRowIndex should be greater than firstRowIndex.");

            // Every index in the range is probed, so the cost grows with the width of the range,
            // not with the number of rows. An empty index is skipped, not created.
            for (uint rowIndex = firstRowIndex; rowIndex <= lastRowIndex; rowIndex++)
            {
                Row row = null;
                if (TryGetRow(rowIndex, out row))
                    yield return row;
            }
        }

        /// <summary>
        /// Visits the rows.
        /// </summary>
        /// <param name="firstRowIndex">First index of the row.</param>
        /// <param name="lastRowIndex">Last index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public IEnumerable<Row> VisitRows(int firstRowIndex, int lastRowIndex)
        {
            if (firstRowIndex < 0)
                throw new ArgumentOutOfRangeException("firstRowIndex");
            if (lastRowIndex < 0)
                throw new ArgumentOutOfRangeException("lastRowIndex");
            if (firstRowIndex > lastRowIndex)
                throw new ArgumentOutOfRangeException("lastRowIndex should be greater than firstRowIndex.");

            // Only existing rows are yielded. Unlike GetRow, this never adds rows.
            for (int rowIndex = firstRowIndex; rowIndex <= lastRowIndex; rowIndex++)
            {
                Row row = null;
                if (TryGetRow((uint)rowIndex, out row))
                    yield return row;
            }
        }

        /// <summary>
        /// Visits the rows.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Row> VisitRows()
        {
            // Rows come out in whatever order RowMap.Values gives.
            foreach (Row row in RowDictionary.Values)
                yield return row;
        }

        /// <summary>
        /// Adds the specified row Info.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Add(Row item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // The key comes from item.RowIndex, which must have a value. Adding a key that is
            // already taken goes to RowMap.Add, which decides what happens.
            RowDictionary.Add((uint)item.RowIndex.Value, item);
        }

        /// <summary>
        /// Adds the new row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        [CLSCompliant(false)]
        public Row AddNew(uint rowIndex)
        {
            // A row that already exists is never replaced here; the caller gets an
            // ArgumentException instead.
            if (RowDictionary.ContainsKey(rowIndex))
                throw new ArgumentException();
            Row rowInfo = new Row();
            // RowIndex is set before the row is stored, so the row and its key agree from the
            // start.
            rowInfo.RowIndex = (int)rowIndex;
            RowDictionary.Add(rowIndex, rowInfo);
            return rowInfo;
        }

        /// <summary>
        /// Adds the new row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public Row AddNew(int rowIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            return AddNew((uint)rowIndex);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            RowDictionary.Clear();
        }

        /// <summary>
        /// Determines whether [contains] [the specified RowInfo object].
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// 	<c>true</c> if [contains] [the specified  RowInfo object]; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool Contains(Row item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            // Only the key is checked, so a different Row object stored at the same index also
            // counts as contained.
            if (RowDictionary.ContainsKey((uint)item.RowIndex.Value))
                return true;
            return false;
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return RowDictionary.Count; }
        }

        /// <summary>
        /// Removes the specified  Row Info object.
        /// </summary>
        /// <param name="row">The Row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public bool Remove(Row row)
        {
            if (row == null)
                throw new ArgumentNullException("row");
            // Whatever row sits at this row's index is removed, even if it is a different object.
            if (RowDictionary.ContainsKey((uint)row.RowIndex.Value))
            {
                RowDictionary.Remove((uint)row.RowIndex.Value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the specified row index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public bool Remove(uint rowIndex)
        {
            return RowDictionary.Remove(rowIndex);
        }

        /// <summary>
        /// Removes the specified row index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException">Row index.</exception>
        public bool Remove(int rowIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            return Remove((uint)rowIndex);
        }

        /// <summary>
        /// Deletes the row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        [CLSCompliant(false)]
        public void Delete(uint rowIndex)
        {
            // Remove the given row info
            Row row;
            // A missing row is not an error; the later rows are still moved up.
            if (RowDictionary.TryGetValue(rowIndex, out row))
            {
                RowDictionary.Remove(rowIndex);
            }
            // Modify the index of all rows > rowIndex
            RowMap<uint, Row>.RowRange rows = RowDictionary.Subsequent(rowIndex, false);
            // The range is copied into a list first, because the loop below removes and adds map
            // entries, and that would change the collection while it is still being enumerated.
            List<Row> temp = new List<Row>();
            foreach (KeyValuePair<uint, Row> pairs in rows)
            {
                temp.Add(pairs.Value);
            }
            foreach (Row rowInfo in temp)
            {
                // The old entry is removed by the row's current RowIndex, which must still match
                // its key at this point.
                RowDictionary.Remove((uint)rowInfo.RowIndex.Value);
                // The row index drops by one, so a row that was at 7 is stored again at 6.
                rowInfo.RowIndex -= 1;
                // Writing through the int indexer re-keys the row under its new index by way of
                // SetRow, which also sets RowIndex again. Each old key is removed before the lower
                // one is filled, so a row never overwrites a neighbour that has not moved yet.
                this[rowInfo.RowIndex.Value] = rowInfo;
            }
        }

        /// <summary>
        /// Deletes the row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public void Delete(int rowIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            Delete((uint)rowIndex);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<Row> GetEnumerator()
        {
            foreach (KeyValuePair<uint, Row> rowInfoKeyValuePair in RowDictionary)
                yield return rowInfoKeyValuePair.Value;
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (KeyValuePair<uint, Row> rowInfoKeyValuePair in RowDictionary)
                yield return rowInfoKeyValuePair.Value;
        }

        /// <summary>
        /// Determines whether [contains] [the specified row].
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>
        /// 	<c>true</c> if [contains] [the specified row]; otherwise, <c>false</c>.
        /// </returns>
        [CLSCompliant(false)]
        public bool ContainsRow(uint rowIndex)
        {
            return RowDictionary.ContainsKey(rowIndex);
        }

        /// <summary>
        /// Determines whether [contains] [the specified row].
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>
        /// 	<c>true</c> if [contains] [the specified row]; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public bool ContainsRow(int rowIndex)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            return ContainsRow((uint)rowIndex);
        }

        /// <summary>
        /// Tries the get row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="row">The row.</param>
        /// <returns>
        /// 	<c>true</c> if [try get row] [the specified row index]; otherwise, <c>false</c>.
        /// </returns>
        [CLSCompliant(false)]
        public bool TryGetRow(uint rowIndex, out Row row)
        {
            return RowDictionary.TryGetValue(rowIndex, out row);
        }

        /// <summary>
        /// Tries the get row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="row">The row.</param>
        /// <returns>
        /// 	<c>true</c> if [try get row] [the specified row index]; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public bool TryGetRow(int rowIndex, out Row row)
        {
            if (rowIndex < 0)
                throw new ArgumentOutOfRangeException("rowIndex");
            return RowDictionary.TryGetValue((uint)rowIndex, out row);
        }
    }
}
