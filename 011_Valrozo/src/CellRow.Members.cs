/// <summary>The members of <see cref="CellRow"/> that the worksheet calls under short names.</summary>
internal partial class CellRow
{
	/// <summary>
	/// Each member forwards its arguments unchanged, so index-based forms stay 0-based and
	/// row/column forms stay 1-based, exactly as their targets in CellRow.cs treat them.
	/// </summary>
	internal BinaryTableReader a(int index, int sheetIndex, bool create, SerializationContext mode) { return this.GetOrCreateCell(index, sheetIndex, create, mode); }
	internal Worksheet.ExportState a(int row, int column, bool strict) { return this.GetValueKind(row, column, strict); }
	internal string a(int row, int column, DisplayOptions2 options) { return this.GetDisplayText(row, column, options); }
	internal void a(int row, int column, double value, CellNote note) { this.SetNumber(row, column, value, note); }
	internal void a(int index, int count) { this.InsertCells(index, count); }
	internal int b(int row, int column) { return this.GetCellInt(row, column); }
	internal double d(int row, int column) { return this.GetNumber(row, column); }
	internal FormulaToken[] h(int row, int column) { return this.GetTokens(row, column); }
	internal string k(int row, int column) { return this.GetFormula(row, column); }
	internal int l(int row, int column) { return this.GetIntValue(row, column); }
	internal double m(int row, int column) { return this.GetDouble(row, column); }
	internal string n(int row, int column) { return this.GetText(row, column); }
	/// <summary>
	/// g and GetItems hand out the live ItemList2 itself, not a copy; changes made through it
	/// bypass the firstIndex/lastIndex tracking.
	/// </summary>
	internal ItemList2 g() { return this.Cells; }
	internal ItemList2 GetItems() { return this.Cells; }
	internal int GetLastIndex() { return this.LastIndex; }

	/// <summary>Makes room for the rows the sheet's dimensions announce.</summary>
	internal void g(int rows)
	{
		// Passes rows to EnsureCapacity on the list; firstIndex and lastIndex are not touched.
		this.cells.EnsureCapacity(rows);
	}
}
