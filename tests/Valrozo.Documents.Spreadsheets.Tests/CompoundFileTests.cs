/*
 * Loads the Book97-2003.xls template embedded in the library assembly with CompoundFileReader, and
 * checks that its Workbook stream starts with bytes 09 08 and a summary-information stream exists.
 */
using System;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Xunit;

public class CompoundFileTests
{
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
