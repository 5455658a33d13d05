using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using Valrozo.Documents.Xls;
using Xunit;

// Workbooks, sheets, cells and styles. Through the public API a workbook stops at its first sheet, which looks the
// default style up by a hidden name ("") that no style has. Here the workbook is given a style under that name,
// and the sheets, cells and styles are reached through the public types over it.
public class WorkbookTests
{
	internal static XlsWorkbook Book()
	{
		OwnerContext owner = new OwnerContext();
		Document2 document = new Document2(owner, owner, SerializationContext.Default2, 0);
		document.Initialize();
		document.GetStyles().Add(Module.Decode("", 15));
		document.GetWorksheets().AddDefault();
		return new XlsWorkbook(document);
	}

	// The cells as a text file holds them, a line a row of the used area.
	private static string Text(XlsWorksheet sheet)
	{
		MemoryStream stream = new MemoryStream();
		sheet.Save(stream, ",", new UTF8Encoding(false));
		return Encoding.UTF8.GetString(stream.ToArray()).Replace("\r\n", "|").Replace("\n", "|");
	}

	[Fact]
	public void PublicWorkbookStopsAtTheHiddenDefaultStyleName()
	{
		ArgumentException error = Assert.Throws<ArgumentException>(() => new XlsWorkbook());
		Assert.Contains("SubscribeRefresh", error.StackTrace);
	}

	[Fact]
	public void SheetsAreAddedNamedMovedAndHidden()
	{
		XlsWorkbook book = Book();
		Assert.Equal("0", book.Worksheets[0].Name);
		book.Worksheets.Add("Two");
		book.Worksheets.Add("Three");
		book.Worksheets[2].Move(0);
		book.Worksheets[1].Visibility = XlsVisibility.Hidden;
		Assert.Equal(3, book.Worksheets.Count);
		Assert.Equal(1, book.Worksheets[0].Index);
		Assert.Equal(XlsVisibility.Hidden, book.Worksheets[1].Visibility);
		book.Worksheets[2].Select();
		book.Worksheets.Remove("Two");
		Assert.Equal(2, book.Worksheets.Count);
		Assert.Null(book.Worksheets["Two"]);
		Assert.Equal(0, book.Worksheets["Three"].Index);
	}

	[Fact]
	public void SheetCopyHoldsTheCellsOfItsSource()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		sheet.SetDouble(1, 1, 2.5);
		sheet.SetText(2, 2, "x");
		XlsWorksheet copy = book.Worksheets.AddCopy(0);
		Assert.Equal(2, book.Worksheets.Count);
		Assert.Equal("01", copy.Name);
		Assert.Equal(2.5, copy.GetDouble(1, 1));
		Assert.Equal("x", copy.GetString(2, 2));
		copy.SetDouble(1, 1, 3);
		Assert.Equal(2.5, sheet.GetDouble(1, 1));
	}

	[Fact]
	public void RowsAndColumnsAreSizedHiddenAndEmptied()
	{
		XlsWorksheet sheet = Book().Worksheets[0];
		sheet.SetColumnWidth(2, 20);
		sheet.SetRowHeight(2, 30);
		Assert.Equal(20.0, sheet.GetColumnWidth(2));
		Assert.Equal(30.0, sheet.GetRowHeight(2));
		sheet.ShowRow(5, false);
		sheet.ShowColumn(5, false);
		Assert.False(sheet.IsRowVisible(5));
		Assert.True(sheet.IsRowVisible(6));
		Assert.False(sheet.IsColumnVisible(5));
		Assert.True(sheet.IsColumnVisible(6));
		sheet.ShowColumn(5, true);
		Assert.True(sheet.IsColumnVisible(5));
		sheet.SetBoolean(1, 1, true);
		sheet.SetText(1, 2, "x");
		Assert.True(sheet.GetBoolean(1, 1));
		// TRUE is a hidden string (""); the rows given a height or hidden belong to the used area.
		Assert.Equal(",x|||||", Text(sheet));
		sheet.ClearData();
		Assert.Equal("|||||", Text(sheet));
	}

	// The records of the Workbook stream of a saved workbook: (offset, id, body).
	private static System.Collections.Generic.List<Tuple<int, int, byte[]>> Records(XlsWorkbook book)
	{
		MemoryStream output = new MemoryStream();
		book.Save(output);
		output.Position = 0;
		byte[] data;
		using (CompoundFile file = new CompoundFile(output))
		using (ArchiveStream stream = file.Storage.OpenStream("Workbook"))
		{
			data = new byte[stream.Length];
			stream.Read(data, 0, data.Length);
		}
		var records = new System.Collections.Generic.List<Tuple<int, int, byte[]>>();
		for (int offset = 0; offset + 4 <= data.Length;)
		{
			int id = BitConverter.ToUInt16(data, offset), length = BitConverter.ToUInt16(data, offset + 2);
			byte[] body = new byte[length];
			Array.Copy(data, offset + 4, body, 0, length);
			records.Add(Tuple.Create(offset, id, body));
			offset += 4 + length;
		}
		return records;
	}

	[Fact]
	public void SavedSheetsKeepTheirOffsetsVisibilityAndHiddenRows()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		sheet.SetDouble(1, 1, 1);
		sheet.SetRowHeight(2, 30);
		sheet.ShowRow(5, false);
		book.Worksheets.Add("S2").Visibility = XlsVisibility.Hidden;
		var records = Records(book);
		var sheets = records.FindAll(r => r.Item2 == 0x85);
		Assert.Equal(2, sheets.Count);
		foreach (var entry in sheets)
		{
			// Each BOUNDSHEET points at the BOF of its sheet.
			int position = BitConverter.ToInt32(entry.Item3, 0);
			Assert.Contains(records, r => r.Item1 == position && r.Item2 == 0x809);
		}
		Assert.Equal(0, sheets[0].Item3[4]);
		Assert.Equal(1, sheets[1].Item3[4]);
		// ROW records: row 2 (index 1) 30 points high, row 5 (index 4) with fDyZero.
		var rows = records.FindAll(r => r.Item2 == 0x208);
		Assert.Equal(600, BitConverter.ToUInt16(rows.Find(r => BitConverter.ToUInt16(r.Item3, 0) == 1).Item3, 6));
		Assert.NotEqual(0, BitConverter.ToUInt16(rows.Find(r => BitConverter.ToUInt16(r.Item3, 0) == 4).Item3, 12) & 0x20);
		// Opened again: the saved file (it holds the style the first sheet looks up) reads back with its sheets and cells.
		string path = Path.GetTempFileName();
		book.Save(path);
		XlsWorkbook read = new XlsWorkbook(path);
		Assert.Equal(1, read.Worksheets[0].GetDouble(1, 1));
		Assert.Equal("S2", read.Worksheets[1].Name);
	}

	[Fact]
	public void CellsMoveWithInsertedAndDeletedRowsAndColumns()
	{
		XlsWorksheet sheet = Book().Worksheets[0];
		sheet.SetDouble(1, 1, 1);
		sheet.SetDouble(2, 1, 2.5);
		sheet.SetText(2, 2, "x");
		Assert.Equal(2.5, sheet.GetDouble(2, 1));
		Assert.Equal("x", sheet.GetString(2, 2));
		Assert.Equal("1,|2.5,x|", Text(sheet));
		sheet.InsertRow(1);
		Assert.Equal("|1,|2.5,x|", Text(sheet));
		sheet.DeleteRow(2);
		Assert.Equal("|2.5,x|", Text(sheet));
		sheet.InsertColumn(1, 1);
		Assert.Equal("|,2.5,x|", Text(sheet));
		sheet.DeleteColumn(2);
		Assert.Equal("x", sheet.GetString(2, 2));
		Assert.False(sheet.Contains(2, 3));
		sheet.Replace("x", 7.0);
		Assert.Equal(7.0, sheet.GetDouble(2, 2));
	}

	[Fact]
	public void StyleKeepsItsFillFontAndNumberFormatAndFormatsRows()
	{
		XlsWorkbook book = Book();
		XlsStyle style = book.Styles.Add("Mine");
		style.BackgroundColor = System.Drawing.Color.Red;
		style.FillPattern = XlsFillPatternType.Solid;
		style.NumberFormat = "0.00";
		style.Font.Bold = true;
		style.Font.Size = 14;
		Assert.Equal(System.Drawing.Color.Red.ToArgb(), style.BackgroundColor.ToArgb());
		Assert.Equal(XlsFillPatternType.Solid, style.FillPattern);
		Assert.Equal("0.00", style.NumberFormat);
		Assert.True(style.Font.Bold);
		Assert.Equal(14, style.Font.Size);
		XlsWorksheet sheet = book.Worksheets[0];
		sheet.SetDefaultRowStyle(3, style);
		sheet.SetDefaultColumnStyle(3, style);
		style.Font.Color = System.Drawing.Color.Blue;
		Assert.Equal(System.Drawing.Color.Blue.ToArgb(), style.Font.Color.ToArgb());
		Assert.NotEqual(System.Drawing.Color.Blue.ToArgb(), book.Styles[0].Font.Color.ToArgb());
		// A number in the styled row takes a cell format (XF) whose parent is the style's format.
		sheet.SetDouble(3, 1, 1.5);
		Document2 document = sheet.GetCore().GetWorkbook();
		CellFormat5 format = document.GetCellFormats()[sheet.GetCore().GridCoreAccess().GetStyleIndex(3, 1)];
		Assert.True(format.IsCellFormat());
		CellFormat5 parent = document.GetCellFormats()[format.GetParentIndex()];
		Assert.False(parent.IsCellFormat());
		Assert.Equal(format.Level(), parent.Level());
		Assert.Equal(format.GetFontIndex(), parent.GetFontIndex());
	}

	private static string Format(double value, params ValueFormatter[] tokens)
	{
		OwnerContext owner = new OwnerContext();
		return new NumberFormatter(owner, owner, new ArrayList(tokens)).FormatValue(value);
	}

	// Number formats: the tokens of a format turn a number into its text.
	[Fact]
	public void NumberFormatTokensWriteNumbers()
	{
		NumberFormatInfo culture = CultureInfo.CurrentCulture.NumberFormat;
		Assert.Equal("1234" + culture.NumberDecimalSeparator + "50", Format(1234.5, new ZeroDigitToken(), new DecimalPointToken(), new ZeroDigitToken(), new ZeroDigitToken()));
		Assert.Equal("1235", Format(1234.5, new ZeroDigitToken()));
		Assert.Equal("25%", Format(0.25, new ZeroDigitToken(), new PercentToken()));
		Assert.Equal("1" + culture.NumberGroupSeparator + "234" + culture.NumberGroupSeparator + "567", Format(1234567, new HashToken(), new ThousandsSeparatorToken(), new HashToken(), new HashToken(), new ZeroDigitToken()));
		Assert.Equal("-1235", Format(-1234.5, new ZeroDigitToken()));
		Assert.Equal("-0" + culture.NumberDecimalSeparator + "3", Format(-0.3, new ZeroDigitToken(), new DecimalPointToken(), new ZeroDigitToken()));
		// The decimal point is the one of the culture the formatter passes (a locale of the format), not the thread's.
		double value = 1.5;
		CultureInfo other = culture.NumberDecimalSeparator == "," ? CultureInfo.InvariantCulture : new CultureInfo("de-DE");
		Assert.Equal(other.NumberFormat.NumberDecimalSeparator, new DecimalPointToken().FormatNumber(ref value, false, other, null));
	}

	// A token as the format text reads it at its start.
	private static ValueFormatter Read(ValueFormatter token, string text)
	{
		token.ScanToken(text, 0);
		return token;
	}

	// In a time format the decimal point and its zeros become one token that shows as many digits of the second.
	[Fact]
	public void TimeFractionShowsAsManyDigitsAsItsZeros()
	{
		double time = new DateTime(1899, 12, 30, 0, 2, 5, 678).ToOADate();
		Assert.Equal("2.7", Format(time, new MinutesFormatter(), Read(new DecimalPointToken(), "."), Read(new ZeroDigitToken(), "0")));
		Assert.Equal("2.68", Format(time, new MinutesFormatter(), Read(new DecimalPointToken(), "."), Read(new ZeroDigitToken(), "0"), Read(new ZeroDigitToken(), "0")));
		Assert.Equal("2.678", Format(time, new MinutesFormatter(), Read(new DecimalPointToken(), "."), Read(new ZeroDigitToken(), "0"), Read(new ZeroDigitToken(), "0"), Read(new ZeroDigitToken(), "0")));
	}

	// A format whose first section has a condition (its first operator, equal, read from the hidden operator
	// text, then 5) picks its section by the condition, also in a copy.
	[Fact]
	public void CopyOfAConditionalFormatPicksSectionsByTheCondition()
	{
		OwnerContext owner = new OwnerContext();
		NumberFormatCollection format = new NumberFormatCollection(owner, owner, new ArrayList
		{
			Read(new ComparisonParser(), "[" + Module.Decode("", 7) + "5]"), new ZeroDigitToken(), new DecimalPointToken(), new ZeroDigitToken(),
			new SectionSeparatorToken(), new ZeroDigitToken()
		});
		NumberFormatCollection copy = (NumberFormatCollection)format.Convert(owner);
		string point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		Assert.Equal("5" + point + "0", copy.Format(5, false));
		Assert.Equal("7", copy.Format(7, false));
		Assert.Equal(format.Format(7, false), copy.Format(7, false));
	}

	// Sets compared by their items, and the first item of an empty range view.
	[Fact]
	public void SetsCompareByTheirItemsAndAnEmptyViewHasNoFirstItem()
	{
		Assert.True(CollectionHelpers.Sequences.SequenceEqual2(new[] { 1, 2, 2 }, new[] { 2, 1 }));
		Assert.False(CollectionHelpers.Sequences.SequenceEqual2(new[] { 1 }, new[] { 1, 2 }));
		CollectionHelpers.RangeCollection<int> set = new CollectionHelpers.RangeCollection<int>(System.Collections.Generic.Comparer<int>.Default);
		set.Add(1);
		Assert.Throws<InvalidOperationException>(() => set.Above(5, true).First());
	}

	// A picture record whose data is cut short keeps the reason in its error.
	[Fact]
	public void ShortPictureRecordReportsItsReason()
	{
		int read;
		ImageHolder picture = new ImageHolder(new MemoryStream(new byte[] { 0xE9, 0, 4, 0, 9, 0, 1, 0 }), out read);
		DataException error = Assert.Throws<DataException>(() => picture.Finish());
		Assert.Equal("ImageDataSize", error.Message);
	}
}
