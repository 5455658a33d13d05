/// <summary>
/// The members the XLSX reader calls on a range: the cell address parsers (an A1 address to its 1-based row and
/// column) and the array formula of a range.
/// </summary>
internal partial class CellRange2
{
	internal static void ParseCellAddress(string address, out int row, out int column)
	{
		long key = CellRange2.ParseCellAddress(address);
		row = CellRange2.GetRowPart(key);
		column = (int)(key & 0xFFFFFFFFL);
	}

	internal static void a(string address, out int row, out int column)
	{
		CellRange2.ParseCellAddress(address, out row, out column);
	}

	internal void a(StoredRecord record, int index)
	{
		this.AddTable(record, index);
	}
}
