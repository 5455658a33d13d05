using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Valrozo.Documents.Drawing.Charts;
using Valrozo.Documents.Spreadsheets;
using Xunit;

/// <summary>
/// Open and save of .xls workbooks through the public document: what the model reads is
/// what python3-xlrd reads, and a saved file is a compound file that xlrd, catdoc's xls2csv and
/// LibreOffice read, with the TRIAL sheet of the unlicensed path.
/// </summary>
public class XlsDocumentTests
{
    private static string Fixture(string name)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(XlsDocumentTests).Assembly.Location), "Data", name);
    }

    private static string Run(string file, string arguments)
    {
        ProcessStartInfo info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.StandardError.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }
    }

    private const string Xlrd = "import xlrd,sys; b=xlrd.open_workbook(sys.argv[1]); print(' | '.join(s.name+': '+', '.join(xlrd.cellname(r,c)+'='+str(s.cell_value(r,c)) for r in range(s.nrows) for c in range(s.ncols) if s.cell_value(r,c)!='') for s in b.sheets()))";

    private static string Values(SpreadsheetDocument document)
    {
        return string.Join(" | ", document.Workbook.Worksheets.Cast<Worksheet>().Select(sheet => sheet.Name + ": " + string.Join(", ",
            Enumerable.Range(0, 3).SelectMany(row => Enumerable.Range(0, 3).Select(column => sheet.Cells[row, column]))
                .Where(cell => cell.Formula != null || cell.DataType != null)
                .Select(cell => cell.CellReference + "=" + (cell.Formula != null ? "=" + cell.Formula : cell.Number.HasValue ? cell.Number.Value.ToString() : cell.Text)))));
    }

    /// <summary>
    /// Each way of opening an .xls file gives the LibreOffice workbook's sheets, texts, numbers and
    /// formula; the values are the ones xlrd reads (xlrd gives the formula's cached result).
    /// </summary>
    [Fact]
    public void OpensLibreOfficeWorkbook()
    {
        string path = Fixture("book.xls");
        Assert.Equal("Data: A1=x, B1=1.5, C1=3.5, A2=y, B2=2.0, C2=1.0 | Other: A1=second", Run("/usr/bin/python3", "-c \"" + Xlrd + "\" \"" + path + "\""));
        string expected = "Data: A1=x, B1=1.5, C1==SUM(B1:B2), A2=y, B2=2, C2=1 | Other: A1=second";
        Assert.Equal(expected, Values(SpreadsheetDocument.Open(path)));
        Assert.Equal(expected, Values(SpreadsheetDocument.Open(path, SpreadsheetFormatType.Excel2003)));
        Assert.Equal(expected, Values(new SpreadsheetDocument(path, SpreadsheetFormatType.Excel2003)));
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.LoadExcel2003File(path);
        Assert.Equal(expected, Values(document));
    }

    /// <summary>
    /// Functions called without arguments (ROW(), COLUMN()) in a LibreOffice file
    /// (Data/func.fods) are written back as text beside the operands around them.
    /// </summary>
    [Fact]
    public void ReadsFunctionsWithoutArguments()
    {
        Worksheet sheet = SpreadsheetDocument.Open(Fixture("func.xls")).Workbook.Worksheets[0];
        Assert.Equal("A1+ROW() SUM(A1,COLUMN())", sheet["B1"].Formula + " " + sheet["C1"].Formula);
    }

    /// <summary>
    /// A new workbook saved as .xls: a compound file whose cells xlrd and xls2csv read, whose
    /// formula (with a reference to a later sheet) LibreOffice computes, with the TRIAL sheet
    /// last; the stream overload writes the same workbook.
    /// </summary>
    [Fact]
    public void SavesWorkbookThatOtherReadersRead()
    {
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "out.xls");
        SpreadsheetDocument document = SpreadsheetDocument.Create(2);
        Worksheet sheet = document.Workbook.Worksheets[0];
        sheet["A1"].Text = "x";
        sheet["B2"].Number = 1.5;
        sheet["C1"].Formula = "SUM(B2,Sheet2!A1)";
        document.Workbook.Worksheets[1]["A1"].Number = 1;
        document.Save(path, SpreadsheetFormatType.Excel2003);

        Assert.StartsWith(path + ": Composite Document File V2", Run("file", "\"" + path + "\""));
        Assert.Equal("Sheet1: A1=x, C1=0.0, B2=1.5 | Sheet2: A1=1.0 | TRIAL: A1=Valrozo Spreadsheet Trial", Run("/usr/bin/python3", "-c \"" + Xlrd + "\" \"" + path + "\""));
        Assert.StartsWith("\"x\",,\"0\"", Run("xls2csv", "\"" + path + "\""));
        Run("libreoffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to csv --outdir \"" + dir + "\" \"" + path + "\"");
        Assert.Equal("x,,2.5\n,1.5,", File.ReadAllText(Path.Combine(dir, "out.csv")).Trim());

        using (FileStream stream = File.Create(Path.Combine(dir, "stream.xls")))
        {
            document.Save(stream, SpreadsheetFormatType.Excel2003);
        }
        Assert.Equal(Run("/usr/bin/python3", "-c \"" + Xlrd + "\" \"" + path + "\""), Run("/usr/bin/python3", "-c \"" + Xlrd + "\" \"" + Path.Combine(dir, "stream.xls") + "\""));
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// A comment, a picture and a column chart over Sheet1!A1:A3 saved as .xls reach
    /// LibreOffice: converted to xlsx, the chart, the comment text and the picture are there.
    /// </summary>
    [Fact]
    public void SavesCommentPictureAndChart()
    {
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        SpreadsheetDocument document = SpreadsheetDocument.Create(1);
        Worksheet sheet = document.Workbook.Worksheets[0];
        sheet["A1"].Number = 1;
        sheet["A2"].Number = 3;
        sheet["A3"].Number = 2;
        sheet.InsertComment("B1", "a note", "me");
        sheet.AddPicture(5, 1, 0, 3, 0, 9, 0, 0, 0, 0, new Valrozo.Documents.Drawing.Picture(new System.Drawing.Bitmap(8, 8)));
        ChartSpace chart = new ChartSpace();
        BarChart bars = new BarChart();
        bars.BarDirection = BarDirectionType.Column;
        bars.Serieses.Add(new BarChartSeries { Values = "Sheet1!$A$1:$A$3" });
        chart.Chart.PlotArea.Chart = bars;
        sheet.Drawings.Add(new TwoCellAnchor(1, 3, 12, 9), chart);
        document.Save(Path.Combine(dir, "draw.xls"), SpreadsheetFormatType.Excel2003);

        Run("libreoffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to xlsx --outdir \"" + dir + "\" \"" + Path.Combine(dir, "draw.xls") + "\"");
        string parts = Run("/usr/bin/python3", "-c \"import zipfile,sys,re; z=zipfile.ZipFile(sys.argv[1]); n=z.namelist(); print(' '.join(re.findall('<c:barChart>|<c:f>[^<]*</c:f>', z.read('xl/charts/chart1.xml').decode())+re.findall('a note', z.read('xl/comments1.xml').decode())+[x for x in n if x.startswith('xl/media/')]))\" \"" + Path.Combine(dir, "draw.xlsx") + "\"");
        Directory.Delete(dir, true);
        Assert.Equal("<c:barChart> <c:f>Sheet1!$A$1:$A$3</c:f> a note xl/media/image1.png", parts);
    }

    /// <summary>
    /// A picture whose drawing group runs past one record (8224 bytes) into CONTINUE records is
    /// saved whole: LibreOffice finds it, and the workbook reader reads its bytes back.
    /// </summary>
    [Fact]
    public void SavesPictureLargerThanOneRecord()
    {
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "big.xls");
        byte[] png;
        using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(100, 100))
        using (MemoryStream stream = new MemoryStream())
        {
            Random random = new Random(1);
            for (int x = 0; x < 100; x++)
            {
                for (int y = 0; y < 100; y++)
                {
                    bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                }
            }
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            png = stream.ToArray();
        }
        SpreadsheetDocument document = SpreadsheetDocument.Create(1);
        document.Workbook.Worksheets[0].AddPicture(5, 1, 0, 3, 0, 9, 0, 0, 0, 0, new Valrozo.Documents.Drawing.Picture(png, "image/png"));
        document.Save(path, SpreadsheetFormatType.Excel2003);

        Assert.Equal(png, new WorkbookPart(path).GetSheets()[0].GetPictures().Single().GetBitmap());
        Run("libreoffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to xlsx --outdir \"" + dir + "\" \"" + path + "\"");
        string parts = Run("unzip", "-l \"" + Path.Combine(dir, "big.xlsx") + "\"");
        Directory.Delete(dir, true);
        Assert.Contains("xl/media/image1.png", parts);
    }

    private const string Styles = "import xlrd,sys; b=xlrd.open_workbook(sys.argv[1],formatting_info=True); s=b.sheet_by_index(0); x=[b.xf_list[s.cell_xf_index(0,c)] for c in (0,1)]; print('; '.join('%d %d %s %s'%(b.font_list[f.font_index].weight,b.font_list[f.font_index].height//20,b.colour_map.get(f.background.pattern_colour_index) if f.background.fill_pattern else None,b.format_map[f.format_key].format_str) for f in x))";

    /// <summary>
    /// The bold 14-point font and red fill of A1 and the 0.000 number format of B1 (a LibreOffice
    /// file) are read into the model and written back as they were.
    /// </summary>
    [Fact]
    public void KeepsCellStyles()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Open(Fixture("sty.xls"));
        CellFormat bold = document.Workbook.Worksheets[0]["A1"].CellFormat;
        Assert.Equal("True 14 255 0.000", bold.Font.Bold + " " + bold.Font.FontSize + " " + bold.Fill.PatternFill.ForegroundColor.Red + " " + document.Workbook.Worksheets[0]["B1"].CellFormat.FormatCode);
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        document.Save(path, SpreadsheetFormatType.Excel2003);
        string styles = Run("/usr/bin/python3", "-c \"" + Styles + "\" \"" + path + "\"");
        File.Delete(path);
        Assert.Equal(Run("/usr/bin/python3", "-c \"" + Styles + "\" \"" + Fixture("sty.xls") + "\""), styles);
        Assert.Equal("700 14 (255, 0, 0) General; 400 10 None 0.000", styles);
    }

    /// <summary>
    /// The hyperlink at A6 of a LibreOffice file (Data/link.fods) is read at A6, where xlrd sees
    /// it too.
    /// </summary>
    [Fact]
    public void ReadsHyperlinkAtItsCell()
    {
        string path = Fixture("link.xls");
        Assert.Equal("[(5, 0, 'http://example.com/')]", Run("/usr/bin/python3", "-c \"import xlrd,sys; print([(h.frowx,h.fcolx,h.url_or_path) for h in xlrd.open_workbook(sys.argv[1],formatting_info=True).sheet_by_index(0).hyperlink_list])\" \"" + path + "\""));
        Hyperlink link = SpreadsheetDocument.Open(path).Workbook.Worksheets[0].Hyperlinks.Single();
        Assert.Equal("A6 http://example.com/", link.Reference + " " + link.Location);
    }

    /// <summary>
    /// 8-bit strings of a LibreOffice file (Data/latin.fods) hold Latin-1 characters: the shared
    /// strings "café" and "ß" and the number format 0" né" read as xlrd reads them.
    /// </summary>
    [Fact]
    public void ReadsLatinTextOfLibreOfficeFile()
    {
        Worksheet sheet = SpreadsheetDocument.Open(Fixture("latin.xls")).Workbook.Worksheets[0];
        Assert.Equal("café ß 0\" né\"", sheet["A1"].Text + " " + sheet["A2"].Text + " " + sheet["A3"].CellFormat.FormatCode);
    }

    /// <summary>
    /// A date cell with the custom number format yyyy-mm-dd saved as .xls keeps that format (it is
    /// not replaced by built-in format 14), as read back and as xlrd reads it.
    /// </summary>
    [Fact]
    public void KeepsCustomDateFormat()
    {
        SpreadsheetDocument document = SpreadsheetDocument.Create(1);
        Cell cell = document.Workbook.Worksheets[0]["A1"];
        cell.DateTime = new DateTime(2020, 6, 18);
        cell.CellFormat.FormatCode = "yyyy-mm-dd";
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        document.Save(path, SpreadsheetFormatType.Excel2003);
        string xlrd = Run("/usr/bin/python3", "-c \"import xlrd,sys; b=xlrd.open_workbook(sys.argv[1],formatting_info=True); s=b.sheet_by_index(0); print(s.cell_value(0,0), b.format_map[b.xf_list[s.cell_xf_index(0,0)].format_key].format_str)\" \"" + path + "\"");
        Cell read = SpreadsheetDocument.Open(path).Workbook.Worksheets[0]["A1"];
        File.Delete(path);
        Assert.Equal("44000.0 yyyy-mm-dd", xlrd);
        Assert.Equal("2020-06-18 yyyy-mm-dd", read.DateTime.Value.ToString("yyyy-MM-dd") + " " + read.CellFormat.FormatCode);
    }
}
