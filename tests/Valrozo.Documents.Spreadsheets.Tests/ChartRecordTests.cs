using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

/// <summary>
/// The chart record grammar of .xls charts: the chart of Data/chart.xls (a column chart LibreOffice
/// made from an xlsx) parses into its parts, and the writers give each part's records back in
/// order, with a StartBlock and EndBlock around the future records of an object.
/// </summary>
public class ChartRecordTests
{
    private static IdFilterEnumerator At(List<BiffRecord> records, int index)
    {
        IdFilterEnumerator reader = new IdFilterEnumerator(records.Skip(index).GetEnumerator());
        reader.MoveNext();
        return reader;
    }

    [Fact]
    public void ParsesChartPartsAndWritesThemBack()
    {
        string path = Path.Combine(Path.GetDirectoryName(typeof(ChartRecordTests).Assembly.Location), "Data", "chart.xls");
        List<BiffRecord> records = new WorkbookPart(path).GetSheets()[0].GetData().GetRecords();
        Func<IEnumerable<BiffRecord>, string> types = list => string.Join(" ", list.Select(r => r.RecordTypeId().ToString("X")));
        Filter2 filter = new Filter2();

        IdFilterEnumerator reader = At(records, records.FindIndex(r => r.RecordTypeId() == 0x1032));
        ChartTextBlock frame = ChartTextBlock.Parse(reader.Current, reader);
        Assert.Equal("1032 1033 1007 100A 1034", types(new ResourceInfoBlock(frame).EnumerateEntryChunks(filter)));

        reader = At(records, records.FindIndex(r => r.RecordTypeId() == 0x101D));
        DeclarationHeader axis;
        Assert.True(DeclarationHeader.TryParse(reader.Current, reader, out axis));
        Assert.Equal("101D 1033 1020 1062 101E 1026 1021 1007 1034", types(new ObjectRecordSource(axis).EnumerateEntryChunks(filter)));

        reader = At(records, records.FindLastIndex(r => r.RecordTypeId() == 0x1025));
        AttachedLabel title;
        Assert.True(AttachedLabel.TryParse(reader.Current, reader, out title));
        Assert.Equal("1025 1033 104F 1026 1051 100D 1027 1034", types(new Children(title).EnumerateEntryChunks(filter)));

        // A future record inside an object is preceded by the object's StartBlock (as the chart
        // writer emits it for the open objects), and the object's End by its EndBlock.
        title.EndBlockRecord = new BiffRecord(0x089D, 0, new byte[] { 0x9D, 0x08, 0, 0 }, 0L, 0L, 4L);
        Children writer = new Children(title);
        List<string> written = new List<string>();
        foreach (BiffRecord record in writer.EnumerateEntryChunks(filter))
        {
            if (record.RecordTypeId() >= 0x0800 && record.RecordTypeId() <= 0x08FF && !writer.IsSealed())
            {
                writer.SetIsSealed(true);
                written.Add(writer.CreateIconChunk(filter).RecordTypeId().ToString("X"));
            }
            written.Add(record.RecordTypeId().ToString("X"));
        }
        Assert.Equal("1025 1033 104F 1026 1051 100D 1027 852 89D 853 1034", string.Join(" ", written));
        Assert.Empty(filter.fsm);

        // Saved again, the sheet keeps the chart's substream as it was, its EOF included.
        string saved = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        new WorkbookPart(path).SaveToFile(saved);
        List<BiffRecord> again = new WorkbookPart(saved).GetSheets()[0].GetData().GetRecords();
        File.Delete(saved);
        Func<List<BiffRecord>, string> chartStream = list => types(list.Skip(list.FindIndex(1, r => r.RecordTypeId() == 0x0809)).Take(list.FindLastIndex(r => r.RecordTypeId() == 0x000A) - list.FindIndex(1, r => r.RecordTypeId() == 0x0809) + 1));
        Assert.Equal(chartStream(records), chartStream(again));
    }

    /// <summary>
    /// A column chart and a pie chart made from their templates, with series over sheet cells,
    /// reach LibreOffice as charts over those cells.
    /// </summary>
    [Fact]
    public void WritesChartsThatLibreOfficeReads()
    {
        WorkbookPart book = new WorkbookPart(1);
        CellTable cells = book.GetSheets()[0].GetData().GetRows();
        for (int i = 0; i < 3; i++)
        {
            cells.AddValueEvent(i, 0, i + 1);
            cells.AddValueEvent(i, 1, 3 - i);
        }
        book.GetSheets()[0].d("Data");
        ChartObjectPart column = book.GetSheets()[0].AddChart(1, 3, 15, 9, ChartKind.c);
        column.d().flh.bg("Data!$A$1:$A$3");
        column.d().flh.bg("Data!$B$1:$B$3");
        book.GetSheets()[0].AddChart(16, 3, 30, 9, ChartKind.h).d().flh.bg("Data!$A$1:$A$3");
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "charts.xls");
        book.SaveToFile(path);
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("libreoffice", "--headless --convert-to xlsx --outdir \"" + dir + "\" \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
        string charts = Unzip(Path.Combine(dir, "charts.xlsx"), "xl/charts/chart*.xml");
        Directory.Delete(dir, true);
        Assert.Contains("<c:barChart>", charts);
        Assert.Contains("<c:pieChart>", charts);
        Assert.Contains("Data!$A$1:$A$3", charts);
        Assert.Contains("Data!$B$1:$B$3", charts);
    }

    private static string Unzip(string zip, string part)
    {
        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("unzip", "-p \"" + zip + "\" \"" + part + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
        using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
