using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

/// <summary>
/// The chart record grammar (J10 for .xls): the chart of Data/chart.xls (a column chart LibreOffice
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
        Func<IEnumerable<BiffRecord>, string> types = list => string.Join(" ", list.Select(r => r.ac().ToString("X")));
        Filter2 filter = new Filter2();

        IdFilterEnumerator reader = At(records, records.FindIndex(r => r.ac() == 0x1032));
        ChartTextBlock frame = ChartTextBlock.Parse(reader.Current, reader);
        Assert.Equal("1032 1033 1007 100A 1034", types(new ResourceInfoBlock(frame).EnumerateEntryChunks(filter)));

        reader = At(records, records.FindIndex(r => r.ac() == 0x101D));
        DeclarationHeader axis;
        Assert.True(DeclarationHeader.TryParse(reader.Current, reader, out axis));
        Assert.Equal("101D 1033 1020 1062 101E 1026 1021 1007 1034", types(new ObjectRecordSource(axis).EnumerateEntryChunks(filter)));

        reader = At(records, records.FindLastIndex(r => r.ac() == 0x1025));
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
            if (record.ac() >= 0x0800 && record.ac() <= 0x08FF && !writer.IsSealed())
            {
                writer.SetIsSealed(true);
                written.Add(writer.CreateIconChunk(filter).ac().ToString("X"));
            }
            written.Add(record.ac().ToString("X"));
        }
        Assert.Equal("1025 1033 104F 1026 1051 100D 1027 852 89D 853 1034", string.Join(" ", written));
        Assert.Empty(filter.fsm);
    }
}
