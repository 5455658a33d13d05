using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a cell collection of the <see cref="Row"/>
	/// </summary>
	public class RowCells : System.Collections.Generic.IEnumerable<Cell>
	{
		private RowMap<UInt32, Cell> _cellDictionary;
		private Row _row;

		/// <summary>
		/// Gets a <see cref="RowMap{TKey, TValue}"/> or cell collection of the <see cref="Row"/>
		/// </summary>
		/// <value>The cell dictionary</value>
		private RowMap<UInt32, Cell> CellDictionary
		{
			get { return _cellDictionary; }
			set { _cellDictionary = value; }
		}

		/// <summary>
		/// Gets the parent <see cref="Row"/> of the cell collection
		/// </summary>
		/// <value>Parent row of the cell collection</value>
		public Row Row
		{
			get { return _row; }
			internal set { _row = value; }
		}

		/// <summary>Constructor</summary>
		/// <param name="row">Row instance</param>
		public RowCells(Row row)
		{
			if (row == null)
			{
				throw new ArgumentNullException("row");
			}
			this.Row = row;
			this.CellDictionary = new RowMap<UInt32, Cell>();
		}


		/// <summary>
		/// Inserts a <see cref="Cell"/> at index.
		/// </summary>
		/// <param name="columnIndex">The column index.</param>
		/// <param name="cell">The cell instance.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Cannot set the cell at the given index.</exception>
		/// <exception cref="System.ArgumentNullException">Value cannot be null.</exception>
		public void Insert(Int32 columnIndex, Cell cell)
		{
			if (cell == null)
			{
				throw new ArgumentNullException("item");
			}

			// A negative index would wrap when cast to UInt32, so -1 would become key 4294967295.
			// It is rejected here instead.
			if (columnIndex < 0)
			{
				throw new ArgumentOutOfRangeException("columnIndex");
			}

			// The cell's ColumnIndex is set to match its key, because other members find and
			// remove cells by ColumnIndex.
			cell.ColumnIndex = columnIndex;
			CellDictionary.Add((UInt32)columnIndex, cell);
			cell.RowCells = this;
		}


		/// <summary>
		/// Creates a new <see cref="Cell"/> and adds it to collection.
		/// </summary>
		/// <param name="columnIndex">Column index of the cell being added</param>
		/// <returns>Newly created Cell</returns>
		/// <exception cref="System.ArgumentException">A cell with the given column index already exist. Use set indexer to change value of the cell.</exception>
		[CLSCompliant(false)]
		public Cell AddNew(UInt32 columnIndex)
		{

			// The duplicate check comes before the cell is created, so a failed call leaves no new
			// cell pointing at this collection.
			if (CellDictionary.ContainsKey(columnIndex))
			{
				throw new System.ArgumentException();
			}
			// The new cell takes its row index from the parent row, so it must have a RowIndex
			// value.
			Cell cell = new Cell((UInt32)this.Row.RowIndex.Value, columnIndex);
			cell.RowCells = this;
			CellDictionary.Add(columnIndex, cell);
			return cell;
		}


		/// <summary>
		/// Creates a new <see cref="Cell"/> and adds it to collection.
		/// </summary>
		/// <param name="columnIndex">Column index of the cell being added</param>
		/// <returns>Newly created Cell</returns>
		/// <exception cref="System.ArgumentException">A cell with the given column index already exist. Use set indexer to change value of the cell.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">Invalid column index.</exception>
		public Cell AddNew(Int32 columnIndex)
		{
			// This rejects negatives before the UInt32 cast, which would otherwise turn them into
			// very large column keys.
			if (columnIndex < 0)
			{
				throw new System.ArgumentOutOfRangeException("index");
			}

			if (CellDictionary.ContainsKey((UInt32)columnIndex))
			{
				throw new System.ArgumentException();
			}
			Cell cell = new Cell(this.Row.RowIndex.Value, columnIndex);
			cell.RowCells = this;
			CellDictionary.Add((UInt32)columnIndex, cell);
			return cell;
		}


		/// <summary>
		/// Removes the cell at the given column index
		/// </summary>
		/// <param name="columnIndex">Column index</param>
		/// <exception cref="System.ArgumentOutOfRangeException">Invalid column index</exception>
		public void RemoveAt(Int32 columnIndex)
		{
			// This rejects negatives before the cast to an unsigned key.
			if (columnIndex < 0)
			{
				throw new System.ArgumentOutOfRangeException("index");
			}

			Cell cell;
			if (CellDictionary.TryGetValue((UInt32)columnIndex, out cell))
			{
				// Nothing happens when no cell is stored at columnIndex.
				CellDictionary.Remove((UInt32)cell.ColumnIndex.Value);
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="Cell"/> at the given index. If cell at the given index
		/// exists in the collection, replaces it else adds it to the collection
		/// </summary>
		/// <value>Cell instance to get or set</value>
		public Cell this[Int32 columnIndex]
		{
			get
			{
				if (columnIndex < 0)
				{
					throw new System.ArgumentOutOfRangeException("columnIndex");
				}

				return CellDictionary.FirstOrDefault((UInt32)columnIndex).Value;
			}
			set
			{
				// The stored key always comes from value.ColumnIndex, and the columnIndex argument
				// is not used by the setter. An existing cell at that key is replaced, otherwise
				// the cell is added.
				if (value == null)
				{
					throw new System.ArgumentNullException("value");
				}
				else if (CellDictionary.ContainsKey((UInt32)value.ColumnIndex.Value))
				{
					CellDictionary[(UInt32)value.ColumnIndex.Value] = value;
				}
				else
				{
					CellDictionary.Add((UInt32)value.ColumnIndex.Value, value);
				}
				value.RowCells = this;
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="Cell"/> at the given index. If cell at the given index
		/// exists in the collection, replaces it else adds it to the collection
		/// </summary>
		/// <value>Cell instance to get or set</value>
		[CLSCompliant(false)]
		public Cell this[UInt32 columnIndex]
		{
			get
			{
				return CellDictionary[columnIndex];
			}
			set
			{
				// As in the Int32 indexer, the key comes from value.ColumnIndex, not from the
				// argument.
				if (value == null)
				{
					throw new System.ArgumentNullException("value");
				}
				else if (CellDictionary.ContainsKey((UInt32)value.ColumnIndex.Value))
				{
					CellDictionary[(UInt32)value.ColumnIndex.Value] = value;
				}
				else
				{
					CellDictionary.Add((UInt32)value.ColumnIndex.Value, value);
				}
				value.RowCells = this;
			}
		}


		/// <summary>
		/// Adds a new <see cref="Cell"/> to the collection
		/// </summary>
		/// <param name="cell">Cell to be added to collection</param>
		/// <exception cref="System.ArgumentNullException">Value cannot be null</exception>
		public void Add(Cell cell)
		{
			if (cell == null)
			{
				throw new ArgumentNullException("cell");
			}

			// The cell is linked to this collection only after the map has taken it. Its
			// ColumnIndex must have a value.
			CellDictionary.Add((UInt32)cell.ColumnIndex.Value, cell);
			cell.RowCells = this;
		}


		/// <summary>
		/// Removes all items from the collection
		/// </summary>
		public void Clear()
		{
			CellDictionary.Clear();
		}


		/// <summary>
		/// Determines whether the collection contains the given cell
		/// </summary>
		/// <param name="cell">Cell instance to search</param>
		/// <returns>True if the collection contains the give cell, otherwise false</returns>
		public Boolean Contains(Cell cell)
		{
			if (cell == null)
			{
				throw new System.ArgumentNullException("cell");
			}
			// Only the column index is checked, so a different cell stored at the same column also
			// counts as contained.
			return CellDictionary.ContainsKey((UInt32)cell.ColumnIndex.Value);
		}


		/// <summary>
		/// Determines whether the collection contains a cell with the given column index
		/// </summary>
		/// <param name="columnIndex">Column index to search</param>
		/// <returns>True if the collection contains a cell with the given column index, otherwise false</returns>
		[CLSCompliant(false)]
		public Boolean ContainsKey(UInt32 columnIndex)
		{
			return CellDictionary.ContainsKey(columnIndex);
		}


		/// <summary>
		/// Gets the cell having the given column index. If cell having the column index is found
		/// returns true else returns false
		/// </summary>
		/// <param name="columnIndex">Column index to search</param>
		/// <param name="cell">Cell instance or null</param>
		/// <returns><b>true</b> if cell having the given column index is found, otherwise <b>false</b></returns>
		[CLSCompliant(false)]
		public Boolean TryGetCell(UInt32 columnIndex, out Cell cell)
		{
			return CellDictionary.TryGetValue(columnIndex, out cell);
		}

		/// <summary>
		/// Gets the cell having the given column index. If cell having the column index is found
		/// returns true else returns false
		/// </summary>
		/// <param name="columnIndex">Column index to search (starts with 0 and cannot have negative values).</param>
		/// <param name="cell">Cell instance or null</param>
		/// <returns><b>true</b> if cell having the given column index is found, otherwise <b>false</b></returns>
		public Boolean TryGetCell(Int32 columnIndex, out Cell cell)
		{
			// This rejects negatives before the unsigned cast. When no cell is found, cell is set
			// to the default null.
			if (columnIndex < 0)
			{
				throw new System.ArgumentOutOfRangeException("columnIndex");
			}

			return CellDictionary.TryGetValue((UInt32)columnIndex, out cell);
		}


		/// <summary>
		/// Gets the number of cells in the collection
		/// </summary>
		/// <value>Number of cells</value>
		public Int32 Count
		{
			get { return CellDictionary.Count; }
		}


		/// <summary>
		/// Removes the given cell from the collection. If cell is not found
		/// in the collection returns false otherwise true.
		/// </summary>
		/// <param name="cell">Cell to be removed from the collection</param>
		/// <returns>True if cell is found and removed otherwise false</returns>
		/// <exception cref="System.ArgumentNullException">Value cannot be null.</exception>
		public Boolean Remove(Cell cell)
		{
			if (cell == null)
			{
				throw new ArgumentNullException("cell");
			}

			// The cell is removed by its ColumnIndex, so any cell stored at that column is
			// removed, even if it is not the same instance.
			return CellDictionary.Remove((UInt32)cell.ColumnIndex.Value);
		}


		/// <summary>
		/// Removed the cell having the given column index. If cell is not found returns
		/// false else returns true.
		/// </summary>
		/// <param name="columnIndex">Column index of the cell</param>
		/// <returns><b>true</b> if cell exist, otherwise <b>false</b></returns>
		[CLSCompliant(false)]
		public Boolean Remove(UInt32 columnIndex)
		{
			return CellDictionary.Remove(columnIndex);
		}

		/// <summary>
		/// Deletes a cell from the collection and shift cells which are located after the.
		/// specified column index to lower index value.
		/// </summary>
		/// <param name="columnIndex">Column index</param>
		[CLSCompliant(false)]
		public void Delete(UInt32 columnIndex)
		{
			// The cell at columnIndex is dropped first, so the column it held is free before any
			// later cell moves into it.
			Cell cell;
			if (CellDictionary.TryGetValue(columnIndex, out cell))
			{
				CellDictionary.Remove(columnIndex);
			}

			// Later cells are copied into a list before any key changes, so the map is not
			// modified while it is being enumerated.
			List<Cell> cellsAhead = new List<Cell>();
			foreach (KeyValuePair<UInt32, Cell> item in CellDictionary.SkipWhile(columnIndex, false))
			{
				cellsAhead.Add(item.Value);
			}

			// Each cell leaves its old key before taking the one to its left. For example,
			// deleting column 2 with cells at 1, 3 and 5 leaves cells at 1, 2 and 4.
			foreach (Cell item in cellsAhead)
			{
				CellDictionary.Remove((UInt32)item.ColumnIndex.Value);
				item.ColumnIndex = item.ColumnIndex - 1;
				// The setter keys the cell by its new ColumnIndex, which was lowered by one on the
				// line above.
				this[item.ColumnIndex.Value] = item;
			}
		}


		#region ----------  IEnumerable<T> Members  ----------
		/// <summary>
		/// Returns an enumerator that iterates through the <see cref="Cell"/> collection
		/// </summary>
		/// <returns>Enumerator</returns>
		public IEnumerator<Cell> GetEnumerator()
		{
			// Cells come back in the order the map gives them. Changing the collection while
			// enumerating invalidates the map's enumeration.
			foreach (KeyValuePair<uint, Cell> item in CellDictionary)
			{
				yield return item.Value;
			}
		}

		#endregion


		#region ----------  IEnumerable Members  ----------
		/// <summary>
		/// Returns an enumerator that iterates through the <see cref="Cell"/> collection
		/// </summary>
		/// <returns>Enumerator</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			foreach (KeyValuePair<uint, Cell> item in CellDictionary)
			{
				yield return item.Value;
			}
		}

		#endregion


		/// <summary>
		/// Returns the current range of cells.
		/// </summary>
		/// <param name="firstColumnIndex">Starting from zero.</param>
		/// <param name="lastColumnIndex">Starting from zero.</param>
		/// <returns>Range of the cells.</returns>
		[CLSCompliant(false)]
		public IEnumerable<Cell> VisitCells(UInt32 firstColumnIndex, UInt32 lastColumnIndex)
		{

			// Both end flags are true, as in CellsBetween and the Int32 overload, so all three
			// visit the same column range.
			foreach (var item in CellDictionary.GetRange(firstColumnIndex, true, lastColumnIndex, true))
			{
				yield return item.Value;
			}

		}


		/// <summary>
		/// Returns the current range of cells.
		/// </summary>
		/// <param name="firstColumnIndex">Starting from zero.</param>
		/// <param name="lastColumnIndex">Starting from zero.</param>
		/// <returns>Range of the cells.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">firstColmnIndex or lastColumnIndex is out of range.</exception>.
		public IEnumerable<Cell> VisitCells(Int32 firstColumnIndex, Int32 lastColumnIndex)
		{
			// Each bound is checked on its own before the unsigned cast. Because of deferred
			// execution, these exceptions surface only when enumeration begins, not when
			// VisitCells is called.
			if (firstColumnIndex < 0)
				throw new ArgumentOutOfRangeException("firstColumnIndex");
			if (lastColumnIndex < 0)
				throw new System.ArgumentOutOfRangeException("lastColumnIndex");

			foreach (var item in CellDictionary.GetRange((UInt32)firstColumnIndex, true, (UInt32)lastColumnIndex, true))
			{
				yield return item.Value;
			}
		}


		/// <summary>
		/// Returns all cells.
		/// </summary>
		/// <returns>All cells.</returns>
		public IEnumerable<Cell> VisitCells()
		{

			foreach (var item in CellDictionary)
			{
				yield return item.Value;
			}
		}


		/// <summary>
		/// Internal implementation
		/// </summary>
		/// <param name="firstColumnIndex">Starting from zero.</param>
		/// <param name="lastColumnIndex">Starting from zero.</param>
		internal IEnumerable<Cell> CellsBetween(UInt32 firstColumnIndex, UInt32 lastColumnIndex)
		{

			foreach (var item in CellDictionary.GetRange(firstColumnIndex, true, lastColumnIndex, true))
			{
				yield return item.Value;
			}

		}
	}
}
