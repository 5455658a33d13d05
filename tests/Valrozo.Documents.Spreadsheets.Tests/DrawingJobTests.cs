using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;
using Valrozo.Documents.Spreadsheets;
using Xunit;
using Path = System.IO.Path;
using Color = System.Drawing.Color;
using GradientFill = Valrozo.Documents.Drawing.GradientFill;

/// <summary>Charts, pictures and themes: written to .xlsx and read back.</summary>
public class DrawingJobTests
{
    private static byte[] PartBytes(string file, string name)
    {
        using (var package = Package.Open(file, FileMode.Open, FileAccess.Read))
        using (var stream = package.GetPart(new System.Uri("/" + name, System.UriKind.Relative)).GetStream())
        using (var copy = new MemoryStream())
        {
            stream.CopyTo(copy);
            return copy.ToArray();
        }
    }

    private static string Part(string file, string name)
    {
        return new StreamReader(new MemoryStream(PartBytes(file, name))).ReadToEnd();
    }

    [Fact]
    public void BarChartIsWrittenToItsOwnPartAndReadBack()
    {
        var doc = SpreadsheetDocument.Create();
        var sheet = doc.Workbook.Worksheets[0];
        sheet["A1"].Number = 1; sheet["A2"].Number = 2; sheet["A3"].Number = 3;
        var chart = new ChartSpace();
        var bar = new BarChart();
        bar.Serieses.Add(new BarChartSeries { Index = 0, Order = 0, Values = "Sheet1!$A$1:$A$3" });
        bar.Serieses.Add(new BarChartSeries { Index = 1, Order = 1, Values = "Sheet1!$A$1:$A$2" });
        chart.Chart.PlotArea.Chart = bar;
        chart.Chart.PlotArea.CategoryAxis = new CategoryAxis();
        chart.Chart.PlotArea.ValueAxis = new ValueAxis();
        sheet.Drawings.Add(new Valrozo.Documents.Spreadsheets.Drawing(new TwoCellAnchor(1, 2, 15, 9), chart));
        string file = Path.GetTempFileName();
        doc.Save(file);

        var xml = new XmlDocument();
        xml.LoadXml(Part(file, "xl/charts/chart1.xml"));
        var ns = new XmlNamespaceManager(xml.NameTable);
        ns.AddNamespace("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        Assert.Equal(new[] { "Sheet1!$A$1:$A$3", "Sheet1!$A$1:$A$2" }, xml.SelectNodes("//c:barChart/c:ser/c:val/c:numRef/c:f", ns).Cast<System.Xml.XmlNode>().Select(n => n.InnerText));
        // Each axis is named once on the chart and crosses the other.
        Assert.Equal(2, xml.SelectNodes("//c:barChart/c:axId", ns).Count);
        Assert.Equal(xml.SelectSingleNode("//c:catAx/c:axId/@val", ns).Value, xml.SelectSingleNode("//c:valAx/c:crossAx/@val", ns).Value);
        string drawing = Part(file, "xl/drawings/drawing1.xml");
        Assert.Contains("<xdr:from><xdr:col>2</xdr:col>", drawing);
        Assert.Contains("name=\"Chart 1\"", drawing);

        // LibreOffice reads the chart: its own export keeps the series and fills the value cache
        // from the cells.
        string dir = Path.Combine(Path.GetTempPath(), "chart-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.Copy(file, Path.Combine(dir, "in.xlsx"));
        using (var office = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("libreoffice", "-env:UserInstallation=file://" + dir + "/profile --headless --convert-to xlsx --outdir \"" + dir + "/out\" \"" + dir + "/in.xlsx\"") { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            office.StandardOutput.ReadToEnd();
            office.WaitForExit();
        }
        string exported = Part(Path.Combine(dir, "out", "in.xlsx"), "xl/charts/chart1.xml");
        Assert.Contains("<c:barChart>", exported);
        Assert.Contains("<c:f>Sheet1!$A$1:$A$3</c:f>", exported);
        Assert.Contains("<c:v>3</c:v>", exported);
        Directory.Delete(dir, true);

        var back = SpreadsheetDocument.Open(file);
        var frame = back.Workbook.Worksheets[0].Drawings.Single();
        var anchor = Assert.IsType<TwoCellAnchor>(frame.Anchor);
        Assert.Equal(15, anchor.ToMarker.RowIndex);
        var read = (ChartSpace)frame.DrawingObject.GetType().GetProperty("Chart").GetValue(frame.DrawingObject);
        var readBar = Assert.IsType<BarChart>(read.Chart.PlotArea.Chart);
        Assert.Equal(new[] { "Sheet1!$A$1:$A$3", "Sheet1!$A$1:$A$2" }, readBar.Serieses.Select(s => s.Values));
        // Saved again, the chart still names its two axes once.
        back.Save(file);
        xml.LoadXml(Part(file, "xl/charts/chart1.xml"));
        Assert.Equal(2, xml.SelectNodes("//c:barChart/c:axId", ns).Count);
        File.Delete(file);
    }

    /// <summary>Categories given as a number reference keep their cached values when read back.</summary>
    [Fact]
    public void NumberReferenceCacheIsReadBack()
    {
        var doc = SpreadsheetDocument.Create();
        var bar = new BarChart();
        var cache = new NumberData { new NumericPoint { Index = 0, NumericValue = "7" } };
        bar.Serieses.Add(new BarChartSeries { Index = 0, Order = 0, Values = "Sheet1!$A$1:$A$1", CategoryAxisData = new AxisDataSource { NumberReference = new NumberReference { Formula = "Sheet1!$B$1:$B$1", NumberingCache = cache } } });
        var chart = new ChartSpace();
        chart.Chart.PlotArea.Chart = bar;
        doc.Workbook.Worksheets[0].Drawings.Add(new Valrozo.Documents.Spreadsheets.Drawing(new TwoCellAnchor(1, 2, 15, 9), chart));
        string file = Path.GetTempFileName();
        doc.Save(file);
        var frame = SpreadsheetDocument.Open(file).Workbook.Worksheets[0].Drawings.Single();
        var read = (ChartSpace)frame.DrawingObject.GetType().GetProperty("Chart").GetValue(frame.DrawingObject);
        var reference = ((BarChart)read.Chart.PlotArea.Chart).Serieses[0].CategoryAxisData.NumberReference;
        Assert.Equal("Sheet1!$B$1:$B$1", reference.Formula);
        Assert.Equal("7", reference.NumberingCache?.Single().NumericValue);
        File.Delete(file);
    }

    [Fact]
    public void ChartSheetIsWrittenAndReadBack()
    {
        var doc = SpreadsheetDocument.Create(1);
        doc.Workbook.Worksheets[0]["A1"].Number = 1;
        var chart = new ChartSpace();
        var pie = new PieChart();
        pie.Serieses.Add(new PieChartSeries { Index = 0, Order = 0, Values = "Sheet1!$A$1:$A$1" });
        chart.Chart.PlotArea.Chart = pie;
        var sheet = doc.Workbook.Chartsheets.Add();
        sheet.Drawings.Add(new Valrozo.Documents.Spreadsheets.Drawing(new TwoCellAnchor(0, 0, 20, 10), chart));
        string file = Path.GetTempFileName() + ".xlsx";
        doc.Save(file);

        Assert.Equal("Sheet2", sheet.Name);
        Assert.Contains("sheetView workbookViewId=\"0\"", Part(file, "xl/chartsheets/sheet1.xml"));
        var info = new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "-c \"import openpyxl,sys; s=openpyxl.load_workbook(sys.argv[1])['Sheet2']; print(type(s).__name__, len(s._charts))\" \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
        using (var python = System.Diagnostics.Process.Start(info))
            Assert.Equal("Chartsheet 1", python.StandardOutput.ReadToEnd().Trim());
        var back = SpreadsheetDocument.Open(file).Workbook.Chartsheets.Single();
        Assert.IsType<ChartDrawing>(back.Drawings.Single().DrawingObject);
        File.Delete(file);
    }

    [Fact]
    public void PictureIsEmbeddedWithItsBytesAndReadBack()
    {
        byte[] png;
        using (var bitmap = new Bitmap(40, 30))
        using (var stream = new MemoryStream())
        {
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.Red);
            bitmap.Save(stream, ImageFormat.Png);
            png = stream.ToArray();
        }
        var doc = SpreadsheetDocument.Create();
        doc.Workbook.Worksheets[0].AddPicture(1, 1, 0, 4, 0, 8, 0, 0, 0, 0, new Picture(png, "image/png"));
        string file = Path.GetTempFileName();
        doc.Save(file);

        Assert.Equal(png, PartBytes(file, "xl/media/image1.png"));
        Assert.Contains("<xdr:pic>", Part(file, "xl/drawings/drawing1.xml"));
        Assert.Contains("r:embed=", Part(file, "xl/drawings/drawing1.xml"));
        Assert.Contains("<xdr:spPr", Part(file, "xl/drawings/drawing1.xml"));
        var back = SpreadsheetDocument.Open(file);
        Assert.IsType<PictureShape>(back.Workbook.Worksheets[0].Drawings.Single().DrawingObject);
        File.Delete(file);
    }

    private const string ThemeXml =
        "<a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" name=\"Rich\"><a:themeElements>" +
        "<a:clrScheme name=\"Colors\"><a:dk1><a:sysClr val=\"windowText\" lastClr=\"000000\"/></a:dk1><a:lt1><a:sysClr val=\"window\" lastClr=\"FFFFFF\"/></a:lt1>" +
        "<a:dk2><a:srgbClr val=\"1F497D\"/></a:dk2><a:lt2><a:srgbClr val=\"EEECE1\"/></a:lt2><a:accent1><a:srgbClr val=\"4F81BD\"/></a:accent1>" +
        "<a:accent2><a:srgbClr val=\"C0504D\"/></a:accent2><a:accent3><a:srgbClr val=\"9BBB59\"/></a:accent3><a:accent4><a:srgbClr val=\"8064A2\"/></a:accent4>" +
        "<a:accent5><a:srgbClr val=\"4BACC6\"/></a:accent5><a:accent6><a:srgbClr val=\"F79646\"/></a:accent6><a:hlink><a:srgbClr val=\"0000FF\"/></a:hlink>" +
        "<a:folHlink><a:srgbClr val=\"800080\"/></a:folHlink></a:clrScheme>" +
        "<a:fontScheme name=\"Fonts\"><a:majorFont><a:latin typeface=\"Cambria\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont>" +
        "<a:minorFont><a:latin typeface=\"Calibri\" panose=\"020F0502020204030204\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme>" +
        "<a:fmtScheme name=\"Formats\"><a:fillStyleLst><a:solidFill><a:srgbClr val=\"4F81BD\"/></a:solidFill>" +
        "<a:gradFill rotWithShape=\"1\"><a:gsLst><a:gs pos=\"0\"><a:srgbClr val=\"4F81BD\"><a:tint val=\"50000\"/></a:srgbClr></a:gs>" +
        "<a:gs pos=\"100000\"><a:srgbClr val=\"4F81BD\"><a:shade val=\"30000\"/></a:srgbClr></a:gs></a:gsLst><a:lin ang=\"16200000\" scaled=\"1\"/></a:gradFill>" +
        "<a:noFill/></a:fillStyleLst><a:lnStyleLst><a:ln w=\"9525\"><a:solidFill><a:srgbClr val=\"4F81BD\"/></a:solidFill></a:ln>" +
        "<a:ln w=\"25400\"><a:noFill/></a:ln><a:ln w=\"38100\"><a:noFill/><a:round/></a:ln></a:lnStyleLst>" +
        "<a:effectStyleLst><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle><a:effectStyle><a:effectLst/></a:effectStyle></a:effectStyleLst>" +
        "<a:bgFillStyleLst><a:solidFill><a:srgbClr val=\"FFFFFF\"/></a:solidFill><a:solidFill><a:prstClr val=\"red\"/></a:solidFill><a:noFill/></a:bgFillStyleLst>" +
        "</a:fmtScheme></a:themeElements><a:objectDefaults/><a:extraClrSchemeLst/></a:theme>";

    [Fact]
    public void ThemeIsReadAndWrittenBack()
    {
        // A workbook with a theme part, as Excel writes them, is opened, and saved again.
        string file = Path.GetTempFileName();
        SpreadsheetDocument.Create().Save(file);
        using (var package = Package.Open(file, FileMode.Open, FileAccess.ReadWrite))
        {
            var workbook = package.GetPart(new System.Uri("/xl/workbook.xml", System.UriKind.Relative));
            var theme = package.CreatePart(new System.Uri("/xl/theme/theme1.xml", System.UriKind.Relative), "application/vnd.openxmlformats-officedocument.theme+xml");
            using (var writer = new StreamWriter(theme.GetStream()))
                writer.Write(ThemeXml);
            workbook.CreateRelationship(new System.Uri("theme/theme1.xml", System.UriKind.Relative), TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme");
        }
        var doc = SpreadsheetDocument.Open(file);
        var read = doc.Workbook.Theme;
        Assert.Equal("Rich", read.Name);
        var accent1 = Assert.IsType<RgbColorModelHex>(read.ThemeElements.ColorScheme.Accent1Color);
        Assert.Equal(new byte?[] { 0x4F, 0x81, 0xBD }, new[] { accent1.Red, accent1.Green, accent1.Blue });
        Assert.IsType<SystemColor>(read.ThemeElements.ColorScheme.Dark1Color);
        Assert.Equal("Calibri", read.ThemeElements.FontScheme.MinorFont.LatinFont.Typeface);
        var formats = read.ThemeElements.FormatScheme;
        Assert.Equal(2, Assert.IsType<GradientFill>(formats.FillStyleList[1]).GradientStopList.Count);
        Assert.Equal(new[] { typeof(SolidFill), typeof(SolidFill), typeof(NoFill) }, formats.BackgroundFillStyleList.Select(f => f.GetType()));
        Assert.Equal(3, formats.LineStyleList.Count);

        string saved = Path.GetTempFileName();
        doc.Save(saved);
        var xml = new XmlDocument();
        xml.LoadXml(Part(saved, "xl/theme/theme1.xml"));
        var ns = new XmlNamespaceManager(xml.NameTable);
        ns.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        Assert.Equal("Rich", xml.DocumentElement.GetAttribute("name"));
        Assert.Equal(2, xml.SelectNodes("//a:fillStyleLst/a:gradFill/a:gsLst/a:gs", ns).Count);
        Assert.Equal(3, xml.SelectNodes("//a:bgFillStyleLst/*", ns).Count);
        Assert.NotNull(xml.SelectSingleNode("//a:lnStyleLst/a:ln[3]/a:round", ns));
        Assert.Equal("Calibri 020F0502020204030204", string.Join(" ", xml.SelectNodes("//a:minorFont/a:latin/@*", ns).Cast<System.Xml.XmlNode>().Select(a => a.Value)));
        File.Delete(file);
        File.Delete(saved);
    }

    /// <summary>An effect style's blur, reflection and soft edge are read and written back.</summary>
    [Fact]
    public void ThemeEffectListKeepsBlurReflectionAndSoftEdge()
    {
        string file = Path.GetTempFileName();
        SpreadsheetDocument.Create().Save(file);
        using (var package = Package.Open(file, FileMode.Open, FileAccess.ReadWrite))
        {
            var theme = package.CreatePart(new System.Uri("/xl/theme/theme1.xml", System.UriKind.Relative), "application/vnd.openxmlformats-officedocument.theme+xml");
            using (var writer = new StreamWriter(theme.GetStream()))
                writer.Write(ThemeXml.Replace("<a:effectStyle><a:effectLst/>", "<a:effectStyle><a:effectLst><a:blur rad=\"40000\"/><a:reflection blurRad=\"6350\"/><a:softEdge rad=\"12700\"/></a:effectLst>"));
            package.GetPart(new System.Uri("/xl/workbook.xml", System.UriKind.Relative)).CreateRelationship(new System.Uri("theme/theme1.xml", System.UriKind.Relative), TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme");
        }
        var doc = SpreadsheetDocument.Open(file);
        var effects = doc.Workbook.Theme.ThemeElements.FormatScheme.EffectStyleList[0].EffectList;
        Assert.Equal(new long?[] { 40000, 6350, 12700 }, new[] { effects.Blur?.Radius, effects.Reflection?.BlurRadius, effects.SoftEdge?.Radius });
        doc.Save(file);
        Assert.Contains("<a:effectLst><a:blur rad=\"40000\" /><a:reflection blurRad=\"6350\" /><a:softEdge rad=\"12700\" /></a:effectLst>", Part(file, "xl/theme/theme1.xml"));
        File.Delete(file);
    }

    /// <summary>
    /// Chart markup in schema order, read back whole: area series that lack an index get idx and
    /// order at their head, once; a radar chart names its style before varyColors; a scatter
    /// chart's two value axes both come back; a val given as numLit and an errBars without errDir
    /// read without a throw.
    /// </summary>
    [Fact]
    public void ChartChildrenKeepSchemaOrderAndReadBack()
    {
        var doc = SpreadsheetDocument.Create();
        var sheet = doc.Workbook.Worksheets[0];
        sheet["A1"].Number = 1; sheet["A2"].Number = 2;
        var area = new AreaChart();
        area.Serieses.Add(new AreaChartSeries { Index = 0, Order = 0, Values = "Sheet1!$A$1:$A$2" });
        area.Serieses.Add(new AreaChartSeries { Values = "Sheet1!$A$1:$A$2" });
        var radar = new RadarChart { RadarStyle = RadarStyleType.Marker, VaryColors = false };
        radar.Serieses.Add(new RadarChartSeries { Index = 0, Order = 0, Values = "Sheet1!$A$1:$A$2" });
        var scatter = new ScatterChart();
        scatter.Serieses.Add(new ScatterChartSeries { Index = 0, Order = 0, YValues = "Sheet1!$A$1:$A$2" });
        int row = 0;
        foreach (BaseChart plot in new BaseChart[] { area, radar, scatter })
        {
            var chart = new ChartSpace();
            chart.Chart.PlotArea.Chart = plot;
            chart.Chart.PlotArea.ValueAxis = new ValueAxis();
            if (plot is ScatterChart)
                chart.Chart.PlotArea.SecondaryValueAxis = new ValueAxis();
            else
                chart.Chart.PlotArea.CategoryAxis = new CategoryAxis();
            sheet.Drawings.Add(new Valrozo.Documents.Spreadsheets.Drawing(new TwoCellAnchor(row, 2, row + 8, 9), chart));
            row += 10;
        }
        string file = Path.GetTempFileName();
        doc.Save(file);

        var xml = new XmlDocument();
        var ns = new XmlNamespaceManager(xml.NameTable);
        ns.AddNamespace("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        xml.LoadXml(Part(file, "xl/charts/chart1.xml"));
        Assert.Equal(new[] { "idx order val", "idx order val" }, xml.SelectNodes("//c:areaChart/c:ser", ns).Cast<System.Xml.XmlNode>().Select(s => string.Join(" ", s.ChildNodes.Cast<System.Xml.XmlNode>().Select(c => c.LocalName))));
        Assert.Equal("0 1", string.Join(" ", xml.SelectNodes("//c:areaChart/c:ser/c:idx/@val", ns).Cast<System.Xml.XmlNode>().Select(a => a.Value)));
        xml.LoadXml(Part(file, "xl/charts/chart2.xml"));
        Assert.Equal("radarStyle varyColors", string.Join(" ", xml.SelectNodes("//c:radarChart/*", ns).Cast<System.Xml.XmlNode>().Take(2).Select(c => c.LocalName)));

        // Values given as numbers rather than a reference, and error bars that name no direction.
        using (var package = Package.Open(file, FileMode.Open, FileAccess.ReadWrite))
        {
            var part = package.GetPart(new System.Uri("/xl/charts/chart1.xml", System.UriKind.Relative));
            string text = new StreamReader(part.GetStream()).ReadToEnd();
            text = System.Text.RegularExpressions.Regex.Replace(text, "<c:numRef>.*?</c:numRef>", "<c:numLit><c:ptCount val=\"1\"/><c:pt idx=\"0\"><c:v>5</c:v></c:pt></c:numLit>");
            text = text.Replace("<c:val>", "<c:errBars><c:errBarType val=\"both\"/><c:errValType val=\"fixedVal\"/></c:errBars><c:val>");
            using (var writer = new StreamWriter(part.GetStream(FileMode.Create)))
                writer.Write(text);
        }
        var drawings = SpreadsheetDocument.Open(file).Workbook.Worksheets[0].Drawings.ToList();
        Assert.Equal(3, drawings.Count);
        var plots = drawings.Select(d => ((ChartSpace)d.DrawingObject.GetType().GetProperty("Chart").GetValue(d.DrawingObject)).Chart.PlotArea).ToList();
        var readArea = Assert.IsType<AreaChart>(plots[0].Chart);
        Assert.Equal(new string[] { null, null }, readArea.Serieses.Select(s => s.Values));
        Assert.NotNull(plots[2].ValueAxis);
        Assert.NotNull(plots[2].SecondaryValueAxis);
        File.Delete(file);
    }
}
