using System;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Xunit;

public class CompoundFileTests
{
    [Fact]
    public void StreamsSurviveWriteAndRead()
    {
        var small = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
        var big = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();
        var path = Path.Combine(Path.GetTempPath(), "cfb-" + Guid.NewGuid().ToString("N") + ".xls");
        try
        {
            using (var writer = new CompoundFileWriter(Guid.Empty))
            {
                writer.AddStream("Workbook", new CommittableStream(big));
                writer.AddStream("\u0005SummaryInformation", new CommittableStream(small));
                writer.Save(path);
            }
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(path).Take(4));
            using (var stream = File.OpenRead(path))
            using (var reader = new CompoundFileReader())
            {
                reader.Load(stream);
                Assert.Equal(big, ((MemoryStream)reader.Streams["Workbook"]).ToArray());
                Assert.Equal(small, ((MemoryStream)reader.Streams["\u0005SummaryInformation"]).ToArray());
                Assert.Equal(2, reader.Streams.Count);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void XlsTemplateMadeByAnotherProgramReads()
    {
        using (var stream = typeof(CellAddress).Assembly.GetManifestResourceStream("Valrozo.Documents.Spreadsheets.Resources.Book97-2003.xls"))
        using (var reader = new CompoundFileReader())
        {
            reader.Load(stream);
            var workbook = ((MemoryStream)reader.Streams["Workbook"]).ToArray();
            Assert.Equal(new byte[] { 0x09, 0x08 }, workbook.Take(2));
            Assert.True(reader.Streams.ContainsKey("\u0005SummaryInformation"));
        }
    }
}
