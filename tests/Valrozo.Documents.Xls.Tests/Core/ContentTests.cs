using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using Valrozo.Documents.Xls;
using Xunit;

// Text, tables, sheet contents and page setup: the public calls that make a workbook stop at the hidden
// default-style name (see WorkbookTests), so each case runs over a workbook given a style under that name,
// through the public types where they reach.
public class ContentTests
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

	private static string Lines(byte[] data, Encoding encoding)
	{
		return encoding.GetString(data).TrimStart('\uFEFF').Replace("\r\n", "|").Replace("\n", "|");
	}

	// Delimited text in and out.
	[Fact]
	public void DelimitedTextIsReadAndWritten()
	{
		Assert.Contains("SubscribeRefresh", Assert.Throws<ArgumentException>(() => new XlsWorkbook().Open(new MemoryStream(new byte[] { 0x31 }), ";")).StackTrace);
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		sheet.GetCore().GetWorkbook().LoadText(new MemoryStream(Encoding.UTF8.GetBytes("1;a b;\"x;y\"\n3;4")), ";", 1, 1);
		// A field is kept as raw text when the cell's number-format key equals a hidden name: both are "" here, so
		// every field stays text. The closing quote is a hidden string too, so a quoted field runs to the line's end.
		Assert.Equal("1", sheet.GetString(1, 1));
		Assert.True(double.IsNaN(sheet.GetDouble(1, 1)));
		Assert.Equal("x;y\"", sheet.GetString(1, 3));
		MemoryStream text = new MemoryStream();
		book.Save(text, ",");
		Assert.Equal("1,a b,x;y\"|3,4,|", Lines(text.ToArray(), Encoding.Unicode));
		sheet.SetDouble(3, 1, 2.5);
		sheet.SetText(3, 2, "b,c");
		string path = Path.Combine(Path.GetTempPath(), "j10.csv");
		sheet.Save(path, ";", new UTF8Encoding(false));
		// Written as typed, unquoted.
		Assert.Equal("1;a b;x;y\"|3;4;|2.5;b,c;|", Lines(File.ReadAllBytes(path), Encoding.UTF8));
	}

	// A sheet as a table, a row for each used row; the columns are all the sheet's columns.
	[Fact]
	public void SheetsAreReadIntoADataSet()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		sheet.SetDouble(2, 2, 1.5);
		sheet.SetText(3, 3, "a");
		DataSet data = book.ReadToDataSet();
		DataTable table = Assert.Single(data.Tables.Cast<DataTable>());
		// The default sheet name is a hidden string ("") and a number.
		Assert.Equal("0", table.TableName);
		Assert.Equal(2, table.Rows.Count);
		Assert.Equal(256, table.Columns.Count);
		Assert.Equal("B1:B65536", table.Columns[1].ColumnName);
		// A number comes as its text: the range's value resolvers (CellRange2.ResolveCellValue) give none for it.
		Assert.Equal(1.5.ToString(), table.Rows[0][1]);
		Assert.Equal("a", table.Rows[1][2]);
		Assert.Equal("", table.Rows[1][1]);
	}

	// Hyperlinks (saved as HLINK), the autofilter range, validation (saved as DV), rich text; comments and names
	// stop at hidden strings.
	[Fact]
	public void HyperlinksAutofilterValidationRichTextCommentsAndNames()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		XlsHyperlink link = sheet.Hyperlinks.Add(2, 3);
		link.Address = "http://example.com/";
		link.ScreenTip = "tip";
		XlsHyperlink read = Assert.Single(sheet.Hyperlinks);
		Assert.Equal(XlsHyperLinkType.Url, read.Type);
		Assert.Equal("tip", read.ScreenTip);
		Assert.Equal("http://example.com/", sheet.GetString(2, 3));
		Assert.Equal("", sheet.AutoFilter.Range);
		sheet.AutoFilter.Range = "A1:B3";
		// The sheet name stands between the still-encrypted quote literal.
		Assert.Equal("灞奵0灞奵.A1:B3", sheet.AutoFilter.Range);
		// Validation: the internal range settings under the public type (no public call hands one out).
		XlsValidation rule = new XlsValidation(sheet.GetCore().GetRangeByBounds(2, 2, 3, 2).Properties());
		rule.AllowType = XlsValidationAllowType.List;
		rule.Operator = XlsOperatorType.Equal;
		rule.ErrorMessage = "bad";
		rule.ShowError = true;
		XlsValidation cell = new XlsValidation(sheet.GetCore().GetRangeByPoint(3, 2).Properties());
		Assert.Equal(new object[] { XlsValidationAllowType.List, XlsOperatorType.Equal, "bad", true }, new object[] { cell.AllowType, cell.Operator, cell.ErrorMessage, cell.ShowError });
		// Formulas stop at the token registry: its seven type names are hidden (""), so the second one fails to
		// register and no token kind is known.
		Assert.Contains("CreateFromToken", Assert.Throws<ArgumentException>(() => cell.Formula1 = "1").StackTrace);
		// Rich text: the runs keep their fonts; the RTF lacks its control words (hidden), a character comes as its code.
		sheet.SetText(4, 1, "abcdef");
		XlsRichText text = new XlsRichText(sheet.GetCore().GetRangeByPoint(4, 1).GetWorksheetPart());
		XlsStyle bold = book.Styles.Add("Bold");
		bold.Font.Bold = true;
		text.SetFont(1, 3, bold.Font);
		Assert.True(text.IsFormatted);
		Assert.Equal(new[] { false, true, true, false }, new[] { text.GetFont(0).Bold, text.GetFont(1).Bold, text.GetFont(3).Bold, text.GetFont(4).Bold });
		Assert.EndsWith(";}\\red0\\green0\\blue0;\\f2\\fs2097\\f1\\fs209899100\\f2\\fs20101102", text.RtfText);
		string path = Path.Combine(Path.GetTempPath(), "j12.xls");
		book.Save(path);
		// The link at C2 with its tooltip (HLINKTOOLTIP: its header, the range C2, the text).
		Assert.Equal("http://example.com/ 1 2 tip [(1, 700), (4, 400)]", Tool.Python("import xlrd;b=xlrd.open_workbook('" + path + "',formatting_info=True);s=b.sheet_by_index(0);h=s.hyperlink_list[0];print(h.url_or_path,h.frowx,h.fcolx,h.quicktip,[(c,b.font_list[f].weight) for c,f in s.rich_text_runlist_map[(3,0)]])").Trim());
		XlsHyperlink reread = Assert.Single(new XlsWorkbook(path).Worksheets[0].Hyperlinks);
		Assert.Equal(new[] { "http://example.com/", "tip" }, new[] { reread.Address, reread.ScreenTip });
		// DV of B2 and B3: list (3), operator equal (2), error message shown, its text "bad".
		Assert.Equal("2 3 2 True True", Tool.Python("import olefile,struct;d=olefile.OleFileIO('" + path + "').openstream('Workbook').read();o=0;r=[]\nwhile o<len(d):\n i,l=struct.unpack('<HH',d[o:o+4])\n if i==0x1be: r.append(d[o+4:o+4+l])\n o+=4+l\nf=struct.unpack('<I',r[0][:4])[0];print(len(r),f&15,(f>>20)&15,bool(f&0x80000),b'bad' in r[1])").Trim());
		// Comments: the note's drawing takes a fill whose preset pictures are looked up by hidden names in an empty
		// registry, so the fill's type cannot start.
		Assert.Throws<TypeInitializationException>(() => sheet.GetCore().GetRangeByPoint(2, 3).AddComment());
		// Names: the sheet quote to unescape is hidden (""): String.Replace refuses it.
		Assert.Contains("SplitSheetReference", Assert.Throws<ArgumentException>(() => book.Names.Add("Rate", "0!$A$1")).StackTrace);
	}

	// Page setup, page breaks (saved as HORIZONTALPAGEBREAKS), sheet protection, tabs, palette.
	[Fact]
	public void PageSetupBreaksProtectionAndPalette()
	{
		XlsWorkbook book = Book();
		book.Worksheets.Add("S2");
		XlsWorksheet sheet = book.Worksheets[0];
		XlsPageSetup setup = sheet.PageSetup;
		Assert.Equal(XlsPageOrientation.Portrait, book.Worksheets[1].PageSetup.Orientation);
		setup.Orientation = XlsPageOrientation.Landscape;
		setup.PaperSize = XlsPaperSizeType.A4;
		setup.LeftMargin = 1.5;
		setup.Zoom = 80;
		setup.CenterHeader = "H";
		setup = sheet.PageSetup;
		Assert.Equal(XlsPageOrientation.Landscape, setup.Orientation);
		Assert.Equal(XlsPaperSizeType.A4, setup.PaperSize);
		Assert.Equal(1.5, setup.LeftMargin);
		Assert.Equal(80, setup.Zoom);
		Assert.Equal("H", setup.CenterHeader);
		// Added 1-based (row, first column, last column), read back as stored, 0-based.
		sheet.HPageBreaks.Add(6, 1, 256);
		sheet.VPageBreaks.Add(1, 100, 4);
		XlsHPageBreak row = Assert.Single(sheet.HPageBreaks);
		Assert.Equal(new[] { 5, 0, 255 }, new[] { row.Row, row.StartColumn, row.EndColumn });
		Assert.Equal(3, Assert.Single(sheet.VPageBreaks).Column);
		sheet.Protect("pw");
		Assert.Throws<ArgumentException>(() => sheet.Unprotect("other"));
		Assert.True(sheet.IsPasswordProtected);
		book.Protect(XlsProtectionType.Windows, "pw");
		string path = Path.Combine(Path.GetTempPath(), "j13.xls");
		book.Save(path);
		Assert.Equal("[(5, 0, 255)] [(3, 0, 99)]", Tool.Python("import xlrd;s=xlrd.open_workbook('" + path + "', formatting_info=True).sheet_by_index(0);print(s.horizontal_page_breaks, s.vertical_page_breaks)").Trim());
		// SETUP: A4 (9), 80 %, fPortrait (bit 1) cleared for landscape; the untouched sheet stays portrait.
		Assert.Equal("(9, 80, 0) (9, 100, 2)", Tool.Python("import olefile,struct;d=olefile.OleFileIO('" + path + "').openstream('Workbook').read();o=0;r=[]\nwhile o<len(d):\n i,l=struct.unpack('<HH',d[o:o+4])\n if i==0xa1:\n  a=struct.unpack('<HHHHHH',d[o+4:o+16]);r.append(str((a[0],a[1],a[5]&2)))\n o+=4+l\nprint(' '.join(r))").Trim());
		// Protection: the workbook's windows (WINDOWPROTECT 1, PROTECT 0) and the first sheet (PROTECT 1), with the
		// hash of "pw" (PASSWORD 0xCF75, as [MS-XLS] 2.2.9 computes it).
		Assert.Equal("25:0100 18:0000 19:75cf 18:0100 19:75cf", Tool.Python("import olefile,struct;d=olefile.OleFileIO('" + path + "').openstream('Workbook').read();o=0;r=[]\nwhile o<len(d):\n i,l=struct.unpack('<HH',d[o:o+4])\n if i in (0x12,0x13,0x19): r.append('%d:%s'%(i,d[o+4:o+4+l].hex()))\n o+=4+l\nprint(' '.join(r))").Trim());
		// Opened again: the sheet's page setup, breaks and protection come back; unprotected, it is saved so.
		XlsWorkbook reread = new XlsWorkbook(path);
		XlsWorksheet reopened = reread.Worksheets[0];
		Assert.Equal(new object[] { XlsPageOrientation.Landscape, XlsPaperSizeType.A4, 5, true }, new object[] { reopened.PageSetup.Orientation, reopened.PageSetup.PaperSize, Assert.Single(reopened.HPageBreaks).Row, reopened.IsPasswordProtected });
		reopened.Unprotect("pw");
		reread.Save(path + "2");
		Assert.False(new XlsWorkbook(path + "2").Worksheets[0].IsPasswordProtected);
		book.Unprotect("pw");
		sheet.Unprotect("pw");
		Assert.False(sheet.IsPasswordProtected);
		book.DisplayedTab = 1;
		book.DisplayWorkbookTabs = false;
		Assert.Equal(1, book.DisplayedTab);
		Assert.False(book.DisplayWorkbookTabs);
		// The public palette holds no member; the workbook's palette below it.
		Document2 document = sheet.GetCore().GetWorkbook();
		Assert.Equal(System.Drawing.Color.Red.ToArgb(), document.GetColor((Alignment2)10).ToArgb());
		document.a(10, System.Drawing.Color.FromArgb(1, 2, 3));
		Assert.Equal(10, (int)document.GetColorIndex(System.Drawing.Color.FromArgb(1, 2, 3), 8));
	}

	// A comment panel in the row just below deleted rows stays and moves up with its row.
	[Fact]
	public void PanelBelowDeletedRowsMovesUp()
	{
		XlsWorkbook book = Book();
		XlsWorksheet sheet = book.Worksheets[0];
		Worksheet core = sheet.GetCore();
		ShapeCollection shapes = (ShapeCollection)core.GetShapes();
		CanvasPanel panel = new CanvasPanel(core.h7(), shapes, false);
		shapes.AddChild(panel);
		panel.Top = 5;
		panel.ei().OffsetX(4);
		sheet.DeleteRow(4);
		Assert.Same(panel, Assert.Single(shapes));
		Assert.Equal(new[] { 4, 3 }, new[] { panel.Top, panel.ei().OffsetX() });
	}

	// A cell whose style is none of the built-in ones has no built-in style index.
	[Fact]
	public void CustomStyleHasNoBuiltInIndex()
	{
		XlsWorkbook book = Book();
		book.Styles.Add("Bold");
		CellRange range = book.Worksheets[0].GetCore().GetRangeByPoint(1, 1);
		range.SetItemName("Bold");
		Assert.Null(range.AlignmentIndex());
	}

	// A colour set with a tint keeps the tint.
	[Fact]
	public void ColourKeepsItsTint()
	{
		OwnerContext owner = new OwnerContext();
		ColorValue colour = new ColorValue(System.Drawing.Color.Black);
		colour.SetColor(System.Drawing.Color.Red, new Document2(owner, owner, SerializationContext.Long, 0), 0.5);
		Assert.Equal(0.5, colour.Amount);
	}

	// A shared string freed by its last cell leaves an empty slot that a name lookup passes over.
	[Fact]
	public void FreedSharedStringIsSkippedByNameLookup()
	{
		DisplayOptions2 strings = Book().Worksheets[0].GetCore().GetWorkbook().GetSharedStrings();
		strings.RemoveAt(strings.c("a"));
		Assert.Equal(0, strings.BuildNameMap("b").Count);
	}

	// Error bars copied to another series keep their references apart: rebinding the copy leaves the original's.
	[Fact]
	public void CopiedErrorBarsDoNotShareTheirReferences()
	{
		XlsWorkbook book = Book();
		Document2 document = book.Worksheets[0].GetCore().GetWorkbook();
		OwnerContext owner = new OwnerContext();
		ElementEditor bars = new ElementEditor(owner, new SeriesItem(owner, document), false);
		bars.Primary = book.Worksheets[0].GetCore().GetRangeByBounds(1, 1, 2, 1);
		bars.Copy(new SeriesItem(owner, document), new System.Collections.Hashtable()).Bind(new[] { 3 });
		bool[] used = new bool[4];
		bars.Apply(used);
		Assert.Equal(new[] { true, false, false, false }, used);
	}

	// A page break handed in as an item is kept, added or inserted; a second one for the same place is passed over.
	[Fact]
	public void PageBreakItemsAreKeptOnce()
	{
		XlsWorksheet sheet = Book().Worksheets[0];
		Worksheet core = sheet.GetCore();
		XlsHPageBreakCollection breaks = sheet.HPageBreaks;
		XlsHPageBreak At(int row) => new XlsHPageBreak(new RangeReference(core.Owner(), core.GetClipper(), core.GetRangeByPoint(row, 1)));
		breaks.Add(At(6));
		breaks.Insert(0, At(3));
		breaks.Add(At(6));
		Assert.Equal(new[] { 2, 5 }, sheet.HPageBreaks.Select(b => b.Row));
	}

	// What is not there is passed over: a record the list does not hold is not removed, a row with no cells
	// (only a height) is not enumerated.
	[Fact]
	public void MissingRecordsAndEmptyRowsArePassedOver()
	{
		ItemCollection2 records = new ItemCollection2();
		records.Remove(RecordFactory2.Create(RecordKind2.c8));
		records.Remove(new object());
		Assert.Equal(0, records.Count);
		XlsWorksheet sheet = Book().Worksheets[0];
		sheet.SetRowHeight(3, 30);
		Assert.False(new MapEnumerator(sheet.GetCore().GridCoreAccess()).MoveNext());
	}
}
