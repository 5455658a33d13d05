using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Valrozo.Documents.Xls;
using Xunit;

// XLSX, SpreadsheetML 2003, pictures and charts over a workbook given a style under the hidden default name,
// each up to where a hidden name stops it; what the code computes there is asserted.
public class PackageAndDrawingTests
{
	private static XlsWorkbook Book()
	{
		OwnerContext owner = new OwnerContext();
		Document2 document = new Document2(owner, owner, SerializationContext.Default2, 0);
		document.Initialize();
		document.GetStyles().Add(Module.Decode("", 15));
		document.GetWorksheets().AddDefault();
		return new XlsWorkbook(document);
	}

	// The bytes of BIFF records as a workbook stream holds them.
	private static byte[] Bytes(ItemCollection2 records)
	{
		records.Save();
		MemoryStream stream = new MemoryStream();
		using (ObjectWriter writer = new ObjectWriter(stream, false))
		{
			writer.WriteList(records, null);
		}
		return stream.ToArray();
	}

	// An XML part as the writer writes it, less its declaration.
	private static string Part(Action<XmlTextWriter> write)
	{
		MemoryStream stream = new MemoryStream();
		XmlTextWriter writer = new XmlTextWriter(new StreamWriter(stream));
		write(writer);
		writer.Flush();
		string text = Encoding.UTF8.GetString(stream.ToArray());
		return text.Substring(text.IndexOf("?>") + 2);
	}

	// XLSX. Saving the package stops at the styles part, whose path is hidden ("", its first character is read);
	// opening a package (made by openpyxl) stops at the content types part, whose hidden name finds no entry.
	// The part writer writes the cells' values under the hidden (empty) element and attribute names.
	[Fact]
	public void XlsxPackageStopsAtHiddenPartNamesAndItsSheetPartHoldsTheValues()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		sheet.SetDouble(1, 1, 2.5);
		sheet.SetText(1, 2, "x");
		book.Version = XlsFileFormat.SpreadsheetML2007;
		MemoryStream output = new MemoryStream();
		Assert.Throws<IndexOutOfRangeException>(() => book.Save(output));
		Assert.Equal(0, output.Length);
		string path = Path.GetTempFileName();
		Tool.Python("import openpyxl; b=openpyxl.Workbook(); b.active['A1']=2.5; b.save('" + path + "')");
		NotSupportedException error = Assert.Throws<NotSupportedException>(() => Book().Open(new MemoryStream(File.ReadAllBytes(path))));
		Assert.Contains("LoadIndexes", error.StackTrace);
		File.Delete(path);
		Document2 document = sheet.GetCore().GetWorkbook();
		XmlBoolWriter writer = new XmlBoolWriter(document);
		Assert.Equal("< =\"\"><>< =\"1\">< =\"A1\" =\"15\"><>2.5</></>< =\"B1\" =\"15\" =\"\"><>0</></></></></>",
			Part(w => writer.WriteWorksheet(w, document.GetWorksheets()[0], null, null, null)));
		Assert.Equal("< =\"1\" =\"1\"><><>x</></></>", Part(writer.WriteSharedStrings));
	}

	// SpreadsheetML. The 2003 reader's static tables add their hidden attribute names ("") as keys twice, so the reader's type
	// does not initialize; the automatic sniff, whose marker is hidden too, takes any other text for such XML.
	[Fact]
	public void SpreadsheetMl2003ReaderStopsAtItsHiddenAttributeNames()
	{
		byte[] xml = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><?mso-application progid=\"Excel.Sheet\"?>" +
			"<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet/></Workbook>");
		TypeInitializationException error = Assert.Throws<TypeInitializationException>(() => Book().Open(new MemoryStream(xml), XlsOpenType.SpreadsheetML));
		Assert.Equal("SpreadsheetXmlReader", error.TypeName);
		Assert.IsType<ArgumentException>(error.InnerException);
		error = Assert.Throws<TypeInitializationException>(() => Book().Open(new MemoryStream(Encoding.UTF8.GetBytes("1,2\r\n3,4\r\n"))));
		Assert.Equal("SpreadsheetXmlReader", error.TypeName);
	}

	// Pictures. A picture goes into the workbook's BLIP store, which MSODRAWINGGROUP writes with the PNG of the image.
	// Saving the sheet's drawing stops at the preset fill pictures, looked up under hidden names ("" + n) in a
	// registry the sources leave empty.
	[Fact]
	public void PictureGoesIntoTheBlipStoreAndTheDrawingStopsAtTheHiddenFillPictures()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		Bitmap image = new Bitmap(4, 3);
		image.SetPixel(1, 2, Color.Red);
		XlsPicture picture = sheet.Pictures.Add(2, 2, image);
		Assert.Equal("Picture 1", picture.Name);
		Assert.Equal(1, picture.Id);
		Assert.Equal(XlsShapeType.Picture, picture.ShapeType);
		Assert.Equal(4, picture.Width);
		ItemCollection2 records = new ItemCollection2();
		sheet.GetCore().GetWorkbook().GetImageEncoder().Build(records, RecordKind2.Code235);
		byte[] group = Bytes(records);
		Assert.Equal(0xEB, BitConverter.ToUInt16(group, 0));
		Assert.Equal(0xF000, BitConverter.ToUInt16(group, 6));
		string text = Encoding.GetEncoding(28591).GetString(group);
		int png = text.IndexOf("PNG") - 1;
		// The FBSE before the blip names the PNG (btWin32 6).
		Assert.Equal(6, group[text.IndexOf("\u0007\u00F0") + 6]);
		using (Bitmap read = new Bitmap(new MemoryStream(group, png, group.Length - png)))
		{
			Assert.Equal(new Size(4, 3), read.Size);
			Assert.Equal(Color.Red.ToArgb(), read.GetPixel(1, 2).ToArgb());
		}
		// Opened again: a workbook holding this drawing group (set after the globals' BOF of a saved book, its sheet's
		// offset moved on) reads the picture back into the store.
		MemoryStream saved = new MemoryStream();
		Book().Save(saved);
		byte[] data;
		using (CompoundFile file = new CompoundFile(new MemoryStream(saved.ToArray())))
		using (ArchiveStream stream = file.Storage.OpenStream("Workbook"))
		{
			data = new byte[stream.Length];
			stream.Read(data, 0, data.Length);
		}
		int bof = 4 + BitConverter.ToUInt16(data, 2);
		for (int offset = 0; BitConverter.ToUInt16(data, offset) != 0x0A; offset += 4 + BitConverter.ToUInt16(data, offset + 2))
		{
			if (BitConverter.ToUInt16(data, offset) == 0x85)
			{
				Array.Copy(BitConverter.GetBytes(BitConverter.ToInt32(data, offset + 4) + group.Length), 0, data, offset + 4, 4);
			}
		}
		string path = Path.GetTempFileName();
		using (CompoundFile file = new CompoundFile())
		{
			using (ArchiveStream stream = file.Storage.CreateStream("Workbook"))
			{
				stream.Write(data, 0, bof);
				stream.Write(group, 0, group.Length);
				stream.Write(data, bof, data.Length - bof);
			}
			using (FileStream output = File.Create(path))
			{
				file.SaveTo(output);
			}
		}
		Assert.Single(new XlsWorkbook(path).Worksheets[0].GetCore().GetWorkbook().GetImageEncoder().GetItems());
		File.Delete(path);
		TypeInitializationException error = Assert.Throws<TypeInitializationException>(() => book.Save(new MemoryStream()));
		Assert.Equal("PatternFill", error.TypeName);
	}

	// A store cleared takes the same picture again as a new entry of its own.
	[Fact]
	public void ClearedStoreTakesTheSamePictureAgain()
	{
		ImageEncoder encoder = Book().Worksheets[0].GetCore().GetWorkbook().GetImageEncoder();
		Bitmap image = new Bitmap(4, 3);
		Assert.Equal(1, encoder.AddImage(image, Flavor.b, "a"));
		encoder.Clear();
		Assert.Equal(1, encoder.AddImage(image, Flavor.b, "a"));
		Assert.Single(encoder.GetItems());
	}

	// Charts. A chart sheet made a pie chart is saved as a chart substream (a chart BOF, CHART, the PIE record, balanced
	// BEGIN/END blocks, EOF) that its BOUNDSHEET (type chart) points at. No public member hands out the chart sheets:
	// their collection is made here over the workbook's charts.
	[Fact]
	public void PieChartSheetIsSavedAsAChartSubstream()
	{
		XlsWorkbook book = Book();
		XlsChartSheet chart = new XlsChartSheetCollection(book.Worksheets[0].GetCore().GetWorkbook().GetCharts()).Add("C1");
		chart.ChartType = XlsChartType.Pie;
		Assert.Equal(XlsChartType.Pie, chart.ChartType);
		string path = Path.GetTempFileName();
		book.Save(path);
		Assert.Contains("named 'C1' (type 0x02 = Chart)", Tool.Python("import xlrd; xlrd.open_workbook('" + path + "', verbosity=1)"));
		// Opened again: the chart sheet comes back by its name; the substream checked below is the reopened book's, saved again.
		XlsWorkbook reopened = new XlsWorkbook(path);
		Assert.Equal("C1", Assert.Single(new XlsChartSheetCollection(reopened.Worksheets[0].GetCore().GetWorkbook().GetCharts())).Name);
		reopened.Save(path);
		byte[] data;
		using (CompoundFile file = new CompoundFile(new MemoryStream(File.ReadAllBytes(path))))
		using (ArchiveStream stream = file.Storage.OpenStream("Workbook"))
		{
			data = new byte[stream.Length];
			stream.Read(data, 0, data.Length);
		}
		File.Delete(path);
		int offset = 0;
		while (BitConverter.ToUInt16(data, offset) != 0x85 || data[offset + 9] != 2)
		{
			offset += 4 + BitConverter.ToUInt16(data, offset + 2);
		}
		offset = BitConverter.ToInt32(data, offset + 4);
		Assert.Equal(0x809, BitConverter.ToUInt16(data, offset));
		Assert.Equal(0x20, BitConverter.ToUInt16(data, offset + 6));
		StringBuilder ids = new StringBuilder();
		int depth = 0;
		for (; offset < data.Length; offset += 4 + BitConverter.ToUInt16(data, offset + 2))
		{
			int id = BitConverter.ToUInt16(data, offset);
			depth += id == 0x1033 ? 1 : id == 0x1034 ? -1 : 0;
			Assert.True(depth >= 0);
			ids.Append(id.ToString("X4")).Append(' ');
		}
		Assert.Equal(0, depth);
		Assert.Contains("1002 1033 ", ids.ToString());
		Assert.Contains(" 1019 ", ids.ToString());
		Assert.EndsWith("000A ", ids.ToString());
	}

	// A chart sheet read back from a pie chart has no axes; it takes a stock type (one with axes) all the same.
	[Fact]
	public void ChartSheetReadWithoutAxesTakesAStockType()
	{
		XlsWorkbook book = Book();
		new XlsChartSheetCollection(book.Worksheets[0].GetCore().GetWorkbook().GetCharts()).Add("C1").ChartType = XlsChartType.Pie;
		string path = Path.GetTempFileName();
		book.Save(path);
		XlsChartSheet chart = new XlsChartSheetCollection(new XlsWorkbook(path).Worksheets[0].GetCore().GetWorkbook().GetCharts())[0];
		File.Delete(path);
		Assert.Null(chart.GetHandle().GetActiveUnit().GetOwnerProxy());
		chart.ChartType = XlsChartType.StockHLC;
		Assert.Equal(XlsChartType.StockHLC, chart.ChartType);
	}

	// An open-high-low-close chart takes a data range of four columns: the series are fitted to it (making them stops
	// further on, where their names are counted).
	[Fact]
	public void OpenHighLowCloseChartFitsItsSeriesToFourColumns()
	{
		XlsWorkbook book = Book();
		XlsChartSheet chart = new XlsChartSheetCollection(book.Worksheets[0].GetCore().GetWorkbook().GetCharts()).Add("C1");
		chart.ChartType = XlsChartType.StockOHLC;
		Assert.False(Xunit.Record.Exception(() => chart.DataRange = book.Worksheets[0][1, 1, 5, 4]) is ChartStateException);
	}
}
