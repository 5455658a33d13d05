using System;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Xunit;

/// <summary>
/// Cases of issue 28's mends in the workbook model, CSV (J7) and XLS (J6) jobs.
/// </summary>
public class MendsBTests
{
    private static string TempFile(string extension)
    {
        return Path.Combine(Path.GetTempPath(), "mends-" + Guid.NewGuid().ToString("N") + extension);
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
}
