using System;
using System.IO;
using Xunit;

public class FormulaTests
{
	private static string WriteArchive(string body)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, body);
		return path;
	}

	// The evaluator's delimiter is the first character of a hidden string (""), so no evaluator
	// starts; loading a workbook archive with a sheet starts one, and Load reports the failure as null.
	[Fact]
	public void EvaluatorStopsAtItsHiddenDelimiter()
	{
		Assert.Throws<IndexOutOfRangeException>(() => new FormulaEvaluator(new DelimitedGrid()));
		string path = WriteArchive("0\n1\n0\nSheet1\n1\n1\n=A2\n");
		Assert.Null(ItemArchive.Load(path));
		File.Delete(path);
	}

	// Workbook archive: the header (version, sheet count, named values) and the sheets, one text block each,
	// read back as they were written.
	[Fact]
	public void ArchiveSheetsReadAndWriteAsText()
	{
		string path = WriteArchive("0\n0\n1\nRATE\t0.5\n");
		Assert.Equal(0, ItemArchive.Load(path).ItemCount());
		File.Delete(path);

		string sheet = "Sheet1\n2\n3\n1\t=A1*2\t\n\tx\t2.5\n";
		DelimitedGrid grid = DelimitedGrid.ReadFromReader(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sheet))));
		Assert.Equal("Sheet1", grid.Title());
		Assert.Equal(new object[] { 2, 3, "=A1*2", null, "2.5" }, new object[] { grid.RowCount(), grid.ColumnCount(), grid.GetValue(1, 2), grid.GetValue(2, 1), grid.GetValue(2, 3) });
		MemoryStream output = new MemoryStream();
		StreamWriter writer = new StreamWriter(output);
		writer.NewLine = "\n";
		grid.WriteTo(writer);
		writer.Flush();
		Assert.Equal(sheet, System.Text.Encoding.UTF8.GetString(output.ToArray()).TrimStart('\uFEFF'));
	}
}
