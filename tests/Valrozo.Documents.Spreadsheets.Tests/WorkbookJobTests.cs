using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Valrozo.Documents.Spreadsheets;
using Xunit;

/// <summary>
/// The workbook jobs through the public model: a new workbook from the template, CSV, XLSX saved
/// and opened with the sheet model, combined workbooks, workbook protection and the download from
/// a page. Saved files are checked with unzip, xmllint and python3-openpyxl.
/// </summary>
public class WorkbookJobTests
{
    private static string TempFile(string extension)
    {
        return Path.Combine(Path.GetTempPath(), "xlsx-" + Guid.NewGuid().ToString("N") + extension);
    }

    private static string Run(string file, string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
        {
            string output = process.StandardOutput.ReadToEnd();
            string error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, file + " " + arguments + ": " + output + error);
            return output;
        }
    }

    private static string Python(string script, string argument)
    {
        string file = TempFile(".py");
        File.WriteAllText(file, script);
        return Run("/usr/bin/python3", "\"" + file + "\" \"" + argument + "\"").Trim();
    }

    private static string Openpyxl(string path, string expression)
    {
        return Python("import openpyxl,sys\nwb=openpyxl.load_workbook(sys.argv[1])\nprint(" + expression + ")\n", path);
    }

    private static string Part(string path, string name)
    {
        return Run("unzip", "-p \"" + path + "\" " + name);
    }

    [Fact]
    public void NewWorkbookHasTheTemplateSheets()
    {
        Assert.Equal(new[] { "Sheet1", "Sheet2", "Sheet3" }, SpreadsheetDocument.Create().Workbook.Worksheets.Select(sheet => sheet.Name));
        Assert.Equal(new[] { "Sheet1", "Sheet2" }, SpreadsheetDocument.Create(2).Workbook.Worksheets.Select(sheet => sheet.Name));
        Assert.Equal(3, new Workbook().Worksheets.Count);
        Assert.Throws<ArgumentOutOfRangeException>(() => SpreadsheetDocument.Create(-1));
    }

    [Fact]
    public void CsvIsWrittenQuotedAndReadBack()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.Workbook.Worksheets[0]["A1"].Text = "a";
        document.Workbook.Worksheets[0]["B1"].Text = "b,c";
        document.Workbook.Worksheets[0]["A2"].Text = "q\"r";
        string path = TempFile(".csv");
        document.Save(path, SpreadsheetFormatType.Csv);
        Assert.Equal("a,\"b,c\",\n\"q\"\"r\",\n", File.ReadAllText(path));

        File.WriteAllText(path, "x,\"y\"\n");
        SpreadsheetDocument read = new SpreadsheetDocument(path, SpreadsheetFormatType.Csv);
        Assert.Equal("Sheet1", read.Workbook.Worksheets.Single().Name);
        Assert.Equal("x", read.Workbook.Worksheets[0]["A1"].Text);
        Assert.Equal("y", read.Workbook.Worksheets[0]["B1"].Text);
        // Open keeps the template's sheets and puts the data after them.
        Assert.Equal("Sheet4", SpreadsheetDocument.Open(path, SpreadsheetFormatType.Csv).Workbook.Worksheets.Last().Name);
    }

    [Fact]
    public void CsvQuotesTextWithLineBreak()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.Workbook.Worksheets[0]["A1"].Text = "l1\nl2";
        document.Workbook.Worksheets[0]["B1"].Text = "b";
        string path = TempFile(".csv");
        document.Save(path, SpreadsheetFormatType.Csv);
        Assert.Equal("\"l1\nl2\",b,\n", File.ReadAllText(path));
    }

    [Fact]
    public void SavedXlsxIsValidAndReadsBack()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        Worksheet sheet = document.Workbook.Worksheets[0];
        sheet["A1"].Text = "x";
        sheet["B2"].Number = 1.5;
        sheet["C1"].Formula = "SUM(B2)";
        document.ExtendedFileProperties.Company = "C";
        string path = TempFile(".xlsx");
        document.Save(path);
        Assert.Contains("Company>C</", Part(path, "docProps/app.xml"));

        Run("unzip", "-tq \"" + path + "\"");
        string dir = path + ".d";
        Run("unzip", "-q \"" + path + "\" -d \"" + dir + "\"");
        foreach (string part in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            Run("xmllint", "--noout \"" + part + "\"");
        Assert.Equal("['Sheet1', 'Sheet2', 'Sheet3', 'TRIAL'] x 1.5 =SUM(B2)", Openpyxl(path, "wb.sheetnames, wb['Sheet1']['A1'].value, wb['Sheet1']['B2'].value, wb['Sheet1']['C1'].value"));
        // Each sheet has its own used range.
        Assert.Equal("A1:C2 A1", Openpyxl(path, "wb['Sheet1'].dimensions, wb['TRIAL'].dimensions").Replace("A1:A1", "A1"));

        SpreadsheetDocument read = SpreadsheetDocument.Open(path);
        Assert.Equal(new[] { "Sheet1", "Sheet2", "Sheet3", "TRIAL" }, read.Workbook.Worksheets.Select(s => s.Name));
        Assert.Equal("x", read.Workbook.Worksheets[0]["A1"].Text);
        Assert.Equal(1.5, read.Workbook.Worksheets[0]["B2"].Number);
        Assert.Equal("SUM(B2)", read.Workbook.Worksheets[0]["C1"].Formula);
        Assert.Equal("x", new SpreadsheetDocument(path).Workbook.Worksheets[0]["A1"].Text);

        // Unlicensed, every save adds the TRIAL sheet once.
        document.Save(TempFile(".xlsx"));
        Assert.Equal("Valrozo Spreadsheet Trial", document.Workbook.Worksheets.Single(s => s.Name == "TRIAL")["A1"].Text);
    }

    [Fact]
    public void CombinedSheetsKeepDistinctNames()
    {
        Workbook book = SpreadsheetDocument.Create(1).Workbook;
        Workbook other = SpreadsheetDocument.Create(1).Workbook;
        other.Worksheets[0]["A1"].Text = "moved";
        book.Combine(other);
        Assert.Equal(new[] { "Sheet1", "Sheet1(1)" }, book.Worksheets.Select(s => s.Name));
        Assert.Equal("moved", book.Worksheets[1]["A1"].Text);
    }

    /// <summary>The constructor reads the format the name suggests, else the other one.</summary>
    [Fact]
    public void ConstructorReadsEitherFormatWhateverTheName()
    {
        string xls = Path.Combine(Path.GetDirectoryName(typeof(WorkbookJobTests).Assembly.Location), "Data", "book.xls");
        string renamed = TempFile(".xlsx");
        File.Copy(xls, renamed);
        foreach (string path in new[] { xls, renamed })
            Assert.Equal(new[] { "Data", "Other" }, new SpreadsheetDocument(path).Workbook.Worksheets.Select(s => s.Name));
    }

    [Fact]
    public void OpensLibreOfficeXlsx()
    {
        string dir = Directory.CreateDirectory(TempFile("")).FullName;
        File.WriteAllText(Path.Combine(dir, "data.csv"), "name,val\nfoo,3.5\n");
        Run("libreoffice", "--headless --convert-to xlsx --outdir \"" + dir + "\" \"" + Path.Combine(dir, "data.csv") + "\"");
        SpreadsheetDocument document = SpreadsheetDocument.Open(Path.Combine(dir, "data.xlsx"));
        Worksheet sheet = document.Workbook.Worksheets.Single();
        Assert.Equal("data", sheet.Name);
        Assert.Equal("name val foo 3.5", string.Join(" ", sheet["A1"].Text, sheet["B1"].Text, sheet["A2"].Text, sheet["B2"].Number));

        // A comment as LibreOffice writes it (a blank author, rich-text runs) is read.
        sheet.InsertComment("A1", "a note", "me");
        document.Save(Path.Combine(dir, "note.xlsx"));
        Run("libreoffice", "--headless --convert-to xlsx --outdir \"" + dir + "/out\" \"" + dir + "/note.xlsx\"");
        Assert.Equal("A1 a note", string.Join(" ", SpreadsheetDocument.Open(dir + "/out/note.xlsx").Workbook.Worksheets[0].Comments.Select(c => c.Reference + " " + c.CommentText.GetPlainText())));
    }

    /// <summary>The sheet model round-trips through a saved file, as openpyxl reads it too.</summary>
    [Fact]
    public void SheetModelRoundTrips()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        Worksheet sheet = document.Workbook.Worksheets.Add("Data");
        sheet["A1"].Text = "t";
        sheet["A1"].CellFormat.Font.Bold = true;
        sheet["B1"].Number = 2;
        sheet["B1"].CellFormat.FormatCode = "0.00%";
        sheet["C1"].Boolean = true;
        sheet["D1"].DateTime = new DateTime(2020, 1, 2);
        sheet.Merge(4, 0, 5, 1);
        sheet.Columns[0].Width = 20;
        sheet.InsertComment("A1", "hello", "me");
        sheet.Hyperlinks.Add("A2", "http://example.com/", "tip");
        sheet.PageSetup = new PageSetup();
        sheet.PageSetup.Orientation = OrientationType.Landscape;
        sheet.SheetProtection.Sheet = true;
        sheet.AutoFilter = new AutoFilter();
        sheet.AutoFilter.Reference = "A1:D3";
        DataValidation validation = new DataValidation();
        validation.Type = DataValidationType.Whole;
        validation.Operator = DataValidationOperatorType.Between;
        validation.Formula1 = "1";
        validation.Formula2 = "9";
        validation.SequenceOfReferences = new System.Collections.Generic.List<string> { "F1:F5" };
        sheet.DataValidations = new DataValidations();
        sheet.DataValidations.Add(validation);
        string path = TempFile(".xlsx");
        document.Save(path);

        Assert.Equal("t True 2 0.00% True 2020-01-02 00:00:00 A5:B6 20.0 hello http://example.com/ landscape True A1:D3 F1:F5",
            Openpyxl(path, "*(lambda s: (s['A1'].value, s['A1'].font.b, s['B1'].value, s['B1'].number_format, s['C1'].value, s['D1'].value, s.merged_cells.ranges[0].coord, s.column_dimensions['A'].width, s['A1'].comment.text, s['A2'].hyperlink.target, s.page_setup.orientation, s.protection.sheet, s.auto_filter.ref, s.data_validations.dataValidation[0].sqref))(wb['Data'])"));

        Worksheet read = SpreadsheetDocument.Open(path).Workbook.Worksheets["Data"];
        Assert.Equal(true, read["A1"].CellFormat.Font.Bold);
        Assert.Equal("0.00%", read["B1"].CellFormat.FormatCode);
        Assert.Equal(new DateTime(2020, 1, 2), read["D1"].DateTime);
        Assert.Equal("A5:B6", read.MergeCells.Single().Reference);
        Assert.Equal("hello", read.Comments.Single().CommentText.Text);
        Assert.Equal("http://example.com/", read.Hyperlinks.Single().Location);
        Assert.Equal(OrientationType.Landscape, read.PageSetup.Orientation);
        Assert.Equal("F1:F5", read.DataValidations.Single().SequenceOfReferences.Single());
    }

    /// <summary>The password hash is ECMA-376's iterated SHA-512, as Python's hashlib computes it.</summary>
    [Fact]
    public void WorkbookProtectionStoresTheIteratedHash()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.Workbook.Protect("secret", true);
        // The legacy hex password goes to its own attribute, not to an algorithm name.
        document.Workbook.WorkbookProtection.WorkbookPassword = "CC3D";
        string path = TempFile(".xlsx");
        document.Save(path);
        string workbook = Part(path, "xl/workbook.xml");
        Assert.Contains("spinCount=\"100000\"", workbook);
        Assert.Contains("readOnlyRecommended=\"1\"", workbook);
        Assert.Contains("<x:workbookProtection workbookPassword=\"CC3D\" />", workbook);
        Assert.Equal("CC3D", SpreadsheetDocument.Open(path).Workbook.WorkbookProtection.WorkbookPassword);
        Assert.Equal("True", Python("import hashlib,base64,re,sys,zipfile\n" +
            "x=zipfile.ZipFile(sys.argv[1]).read('xl/workbook.xml').decode()\n" +
            "v=lambda n: re.search(n+'=\"([^\"]+)\"',x).group(1)\n" +
            "h=hashlib.sha512(base64.b64decode(v('saltValue'))+'secret'.encode('utf-16-le')).digest()\n" +
            "for i in range(100000): h=hashlib.sha512(h+i.to_bytes(4,'little')).digest()\n" +
            "print(base64.b64encode(h).decode()==v('hashValue'))\n", path));
        Assert.Throws<ArgumentNullException>(() => document.Workbook.Protect(""));
    }

    /// <summary>
    /// A handler page served by the xsp4 stand-in (stubs/AspNetHost) on 127.0.0.1 sends the
    /// workbook as an attachment.
    /// </summary>
    [Fact]
    public void WorkbookIsDownloadedFromPage()
    {
        string bin = Path.GetDirectoryName(typeof(WorkbookJobTests).Assembly.Location);
        string site = Directory.CreateDirectory(TempFile("")).FullName;
        Directory.CreateDirectory(Path.Combine(site, "bin"));
        foreach (string file in new[] { "AspNetHost.exe", "Valrozo.Documents.Spreadsheets.dll", "Valrozo.Documents.Xls.dll", "Valrozo.Barcodes.dll" })
            File.Copy(Path.Combine(bin, file), Path.Combine(site, "bin", file));
        File.WriteAllText(Path.Combine(site, "download.ashx"), "<%@ WebHandler Language=\"C#\" Class=\"Download\" %>\n" +
            "public class Download : System.Web.IHttpHandler {\n" +
            "    public bool IsReusable { get { return false; } }\n" +
            "    public void ProcessRequest(System.Web.HttpContext context) {\n" +
            "        Valrozo.Documents.Spreadsheets.Workbook book = Valrozo.Documents.Spreadsheets.SpreadsheetDocument.Create().Workbook;\n" +
            "        book.Worksheets[0][\"A1\"].Text = \"web\";\n" +
            "        book.Save(\"/reports/book.xlsx\", context.Response);\n    }\n}\n");
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using (Process host = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(site, "bin", "AspNetHost.exe") + "\" \"" + site + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            try
            {
                host.StandardOutput.ReadLine();
                string path = TempFile(".xlsx");
                string headers = Run("curl", "-s -D - -o \"" + path + "\" http://127.0.0.1:" + port + "/download.ashx");
                Assert.Contains("Content-Type: Application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", headers);
                Assert.Contains("Content-Disposition: Attachment; filename=book.xlsx;", headers);
                Run("unzip", "-tq \"" + path + "\"");
                Assert.Equal("web", Openpyxl(path, "wb['Sheet1']['A1'].value"));
            }
            finally
            {
                host.Kill();
            }
        }
    }

    [Fact]
    public void TextOutsideTheBasicPlaneIsSavedAsIs()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.Workbook.Worksheets[0]["A1"].Text = "Hi, \U0001F600 there";
        string path = TempFile(".xlsx");
        document.Save(path);

        Assert.Equal("Hi, \U0001F600 there", SpreadsheetDocument.Open(path).Workbook.Worksheets[0]["A1"].Text);
        File.Delete(path);
    }

    [Fact]
    public void NumbersAndDatesSavedUnderACommaCultureReadBackElsewhere()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        string path = TempFile(".xlsx");
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            document.Workbook.Worksheets[0]["A1"].Number = 1.5;
            document.Workbook.Worksheets[0]["A2"].DateTime = new DateTime(2020, 1, 2, 12, 0, 0);
            document.Save(path);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        Worksheet sheet = SpreadsheetDocument.Open(path).Workbook.Worksheets[0];
        Assert.Equal(1.5, sheet["A1"].Number);
        Assert.Equal(new DateTime(2020, 1, 2, 12, 0, 0), sheet["A2"].DateTime);
        File.Delete(path);
    }

    /// <summary>A quoted field that holds a comma, as CsvWriter writes it, reads back as one cell.</summary>
    [Fact]
    public void CsvQuotedFieldWithCommaIsOneCell()
    {
        string path = TempFile(".csv");
        File.WriteAllText(path, "a,\"b,c\",d\n");
        Worksheet sheet = new SpreadsheetDocument(path, SpreadsheetFormatType.Csv).Workbook.Worksheets[0];
        File.Delete(path);
        Assert.Equal(new[] { "a", "b,c", "d" }, new[] { sheet["A1"].Text, sheet["B1"].Text, sheet["C1"].Text });
    }

    /// <summary>Two formulas that name the same other sheet both keep it in a saved .xls.</summary>
    [Fact]
    public void XlsFormulasNamingOneSheetTwiceKeepIt()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create(2);
        Worksheet sheet = document.Workbook.Worksheets[0];
        sheet["A1"].Formula = "Sheet2!A1";
        sheet["A2"].Formula = "Sheet2!B1";
        string path = TempFile(".xls");
        document.Save(path, SpreadsheetFormatType.Excel2003);
        Worksheet read = SpreadsheetDocument.Open(path).Workbook.Worksheets[0];
        File.Delete(path);
        Assert.Equal(new[] { "'Sheet2'!A1", "'Sheet2'!B1" }, new[] { read["A1"].Formula, read["A2"].Formula });
    }

    /// <summary>A row inserted where one stands takes its place, and the old row moves down one.</summary>
    [Fact]
    public void InsertedRowPushesTheRowThereDown()
    {
        Rows rows = new Rows();
        Row old = rows.AddNew(1);
        Row inserted = new Row();
        inserted.RowIndex = 1;
        rows.Insert(1, inserted);
        Assert.Same(inserted, rows[1]);
        Assert.Same(old, rows[2]);
        Assert.Equal(2, old.RowIndex);
    }

    /// <summary>A cell put or inserted into a row takes that row's index.</summary>
    [Fact]
    public void CellPutIntoARowTakesItsRow()
    {
        Worksheet sheet = SpreadsheetDocument.Create().Workbook.Worksheets[0];
        Cell put = new Cell();
        sheet.Cells[3, 1] = put;
        Cell inserted = new Cell();
        sheet.Rows[5].Cells.Insert(2, inserted);
        Assert.Equal(new[] { "B4", "C6" }, new[] { put.CellReference, inserted.CellReference });
    }

    /// <summary>
    /// The hyperlink style applies to cells not yet made, and the range's format shows a format
    /// applied after it was first read.
    /// </summary>
    [Fact]
    public void RangeFormatFollowsTheCells()
    {
        Worksheet sheet = SpreadsheetDocument.Create().Workbook.Worksheets[0];
        new Range(0, 0, 0, 1, sheet).ApplyDefaultHyperlinkStyle();
        Assert.Equal(UnderlineType.Single, sheet["B1"].CellFormat.Font.Underline);

        Range range = new Range(1, 0, 1, 0, sheet);
        sheet["A2"].Text = "x";
        Assert.Null(range.CellFormat.Alignment.WrapText);
        CellFormat wrap = new CellFormat();
        wrap.Alignment.WrapText = true;
        range.ApplyCellFormat(wrap);
        Assert.Equal(true, range.CellFormat.Alignment.WrapText);
    }

    /// <summary>
    /// In a saved .xls, a shared string whose 3-byte header fits in what is left of the SST record
    /// is written there, so the record fills up to its 8224-byte limit.
    /// </summary>
    [Fact]
    public void XlsSharedStringHeaderFitsInTheSstRecordsLastBytes()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create(1);
        Worksheet sheet = document.Workbook.Worksheets[0];
        for (int row = 0; row < 69; row++)
        {
            sheet.Cells[row, 0].Text = row.ToString("D3").PadRight(116, 'x');
        }
        sheet.Cells[69, 0].Text = "ab";
        string path = TempFile(".xls");
        document.Save(path, SpreadsheetFormatType.Excel2003);
        byte[] bytes = File.ReadAllBytes(path);
        Assert.Equal("ab", Python("import xlrd,sys\nprint(xlrd.open_workbook(sys.argv[1]).sheet_by_index(0).cell_value(69,0))\n", path));
        Assert.Equal("ab", SpreadsheetDocument.Open(path).Workbook.Worksheets[0]["A70"].Text);
        File.Delete(path);
        int at = Enumerable.Range(0, bytes.Length - 12).First(i => bytes[i] == 0xFC && bytes[i + 1] == 0 && BitConverter.ToInt32(bytes, i + 8) >= 70);
        Assert.Equal(8224, BitConverter.ToUInt16(bytes, at + 2));
    }

    /// <summary>A chart's new colour map override maps each accent to its own scheme colour.</summary>
    [Fact]
    public void ChartColorMapOverrideKeepsEachAccent()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create(1);
        var chart = new Valrozo.Documents.Drawing.Charts.ChartSpace();
        chart.Chart.PlotArea.Chart = new Valrozo.Documents.Drawing.Charts.PieChart();
        chart.ColorMapOverride = new Valrozo.Documents.Drawing.ColorMapping();
        document.Workbook.Worksheets[0].Drawings.Add(new Valrozo.Documents.Spreadsheets.Drawing(new Valrozo.Documents.Spreadsheets.TwoCellAnchor(1, 2, 15, 9), chart));
        string path = TempFile(".xlsx");
        document.Save(path);
        string xml = Part(path, "xl/charts/chart1.xml");
        File.Delete(path);
        Assert.Contains("accent2=\"accent2\"", xml);
        Assert.Contains("accent6=\"accent6\"", xml);
    }

    /// <summary>A sheet's tab colour comes back with its value.</summary>
    [Fact]
    public void TabColorIsReadBack()
    {
        var doc = SpreadsheetDocument.Create();
        doc.Workbook.Worksheets[0].TabColor = new Valrozo.Documents.Spreadsheets.Color(0x00FF8000);
        var stream = new MemoryStream();
        doc.Save(stream);
        var back = new SpreadsheetDocument(new MemoryStream(stream.ToArray())).Workbook.Worksheets[0];
        Assert.Equal(0x00FF8000, back.TabColor.ToArgb());
    }

    /// <summary>A link to a place inside the workbook keeps its location.</summary>
    [Fact]
    public void InternalHyperlinkLocationIsReadBack()
    {
        var doc = SpreadsheetDocument.Create();
        doc.Workbook.Worksheets[0].Hyperlinks.Add("A1", "Sheet2!B3");
        var stream = new MemoryStream();
        doc.Save(stream);
        var back = new SpreadsheetDocument(new MemoryStream(stream.ToArray())).Workbook.Worksheets[0];
        Assert.Equal("Sheet2!B3", back.Hyperlinks.Single().Location);
    }
}
