namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// The Cells class acts as an accessor and container for all Worksheet Cell items.
	/// </summary>
	/// <seealso cref="Cell"/>
	public class Cells : System.Collections.Generic.IEnumerable<Cell>
	{
		#region Private Members

		private Worksheet mWorksheet = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructed only inside the library, so each Cells accessor is bound to one worksheet
		/// for its lifetime.
		/// </summary>
		internal Cells(Worksheet worksheet)
		{
			Worksheet = worksheet;
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// The Worksheet which owns the cells.
		/// </summary>
		public Worksheet Worksheet
		{
			get { return mWorksheet; }
			private set { mWorksheet = value; }
		}

		#region Indexers

		/// <summary>
		/// Gets or sets a Cell by int row and column index values.
		/// </summary>
		/// <param name="rowIndex">the row index</param>
		/// <param name="columnIndex">the column index</param>
		/// <returns>the cell value</returns>
		public Cell this[int rowIndex, int columnIndex]
		{
			get
			{
				// Negative indices are rejected here because the uint overload cannot express
				// them.
				if (rowIndex < 0)
					throw new System.ArgumentOutOfRangeException("rowIndex");

				if (columnIndex < 0)
					throw new System.ArgumentOutOfRangeException("columnIndex");

				return Worksheet.GetCell(rowIndex, columnIndex);
			}
			set
			{ 
				if (value == null)
					throw new System.ArgumentNullException("value");

				Worksheet.SetCell(rowIndex, columnIndex, value);
			}
		}

		/// <summary>
		/// Gets or sets a Cell by uint row and column index values.
		/// </summary>
		/// <param name="rowIndex">the row index</param>
		/// <param name="columnIndex">the column index</param>
		/// <returns>the cell value</returns>
		[System.CLSCompliant(false)]
		public Cell this[uint rowIndex, uint columnIndex]
		{
			get
			{
				// No range check is needed: a uint index cannot be negative.
				return Worksheet.GetCell(rowIndex, columnIndex);
			}
			set
			{ 
				if (value == null)
					throw new System.ArgumentNullException("value");

				Worksheet.SetCell(rowIndex, columnIndex, value);
			}
		}

		/// <summary>
		/// Gets or sets a Cell by string cell reference value.
		/// </summary>
		/// <param name="cellReference">the cell reference</param>
		/// <returns>the cell value</returns>
		public Cell this[string cellReference]
		{
			get
			{
				// An empty reference is reported as ArgumentNullException, the same as a null
				// reference.
				if (string.IsNullOrEmpty(cellReference))
					throw new System.ArgumentNullException("cellReference");

				uint rowIndex;
				uint columnIndex;
				CellAddress.GetIndices(cellReference, out rowIndex, out columnIndex);

				return Worksheet.GetCell(rowIndex, columnIndex);
			}
			set
			{ 
				if (value == null)
					throw new System.ArgumentNullException("value");

				uint rowIndex;
				uint columnIndex;
				// The setter does not test the reference for null or empty, unlike the getter; any
				// such input goes straight to CellAddress.GetIndices.
				CellAddress.GetIndices(cellReference, out rowIndex, out columnIndex);

				Worksheet.SetCell(rowIndex, columnIndex, value);
			}
		}
		
		#endregion Indexers

		#endregion

		#region IEnumerable<Cell> Members

		/// <summary>
		/// Gets an enumerator for the Cells.
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.IEnumerator<Cell> GetEnumerator()
		{
			// Yields whatever Worksheet.VisitCells produces, lazily, so changes to the worksheet
			// made during enumeration are seen by the loop.
			foreach (Cell r in Worksheet.VisitCells())
				yield return r;
		}

		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Gets an enumerator for the Cells.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion IEnumerable Members
	}
}
