/// <summary>The pieces of reading and writing a worksheet that the workbook's reader and writer (<see cref="Document2"/>) call.</summary>
internal partial class Worksheet
{
	/// <summary>BOF id ([MS-XLS] 2.4.21).</summary>
	private const int BofId = 0x0809;

	/// <summary>
	/// The BOF that starts the sheet's substream, which its BOUNDSHEET points at: the one read, or one made for a
	/// new sheet.
	/// </summary>
	internal ZipFileHeader GetBof()
	{
		if (this.bofRecord == null && base.keptRecords.Count > 0)
		{
			this.bofRecord = base.keptRecords[0] as ZipFileHeader;
		}
		if (this.bofRecord == null)
		{
			this.bofRecord = (ZipFileHeader)RecordFactory2.Create(Worksheet.BofId);
			this.bofRecord.CompressionMethod = ZipFileHeader.CompressionMethod2.Buffered;
		}
		return this.bofRecord;
	}

	/// <summary>One line of delimited text into the cells of a row, from <paramref name="column"/> on.</summary>
	internal void ImportLine(string line, string separator, int row, int column)
	{
		if (line.Length == 0)
		{
			return;
		}
		int position = 0;
		while (position <= line.Length)
		{
			char qualifier = position < line.Length ? line[position] : '\0';
			CellRange range = this.GetRangeByPoint(row, column);
			position = this.ParseQuotedField(range, line, separator, qualifier, position) + 1;
			column++;
		}
	}
}
