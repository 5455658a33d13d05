using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Valrozo.Documents.Spreadsheets;
using Xunit;

/// <summary>
/// Cell values that must survive the XLSX save (J3) and open (J4) whatever the text or the culture.
/// </summary>
public class MendsATests
{
    private static string TempFile(string extension)
    {
        return Path.Combine(Path.GetTempPath(), "xlsx-" + Guid.NewGuid().ToString("N") + extension);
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
}
