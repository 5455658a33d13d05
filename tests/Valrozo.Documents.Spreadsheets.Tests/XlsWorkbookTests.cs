using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

/// <summary>
/// Reading and writing BIFF8 workbooks below the model (J5, J6): the sheets and cells of a file
/// made by LibreOffice, and a written file read back by python3-xlrd.
/// </summary>
public class XlsWorkbookTests
{
    private static string Fixture(string name)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(XlsWorkbookTests).Assembly.Location), "Data", name);
    }

    private static string Cells(WorkbookPart book)
    {
        return string.Join(" | ", book.GetSheets().Select(sheet => sheet.GetName() + ": " + string.Join(", ",
            sheet.GetCells().Select(cell => CellAddress.ConvertToCell((int)cell.GetRow().Value, (int)cell.GetColumn().Value) + "=" + cell.GetCellType() + ":" + cell.GetValue()))));
    }

    /// <summary>
    /// A file made by LibreOffice (MULRK and shared strings, a formula) reads as xlrd reads it, and
    /// saved again it reads the same.
    /// </summary>
    [Fact]
    public void ReadsLibreOfficeFileAndSavesItBack()
    {
        WorkbookPart book = new WorkbookPart(Fixture("book.xls"));
        Assert.Equal("Data: A1=String:x, B1=Numeric:1.5, C1=Formula:SUM(B1:B2), A2=String:y, B2=Numeric:2, C2=Numeric:1 | Other: A1=String:second", Cells(book));
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        book.SaveToFile(path);
        Assert.Equal(Python(Xlrd, Fixture("book.xls")), Python(Xlrd, path));
        Assert.Equal(Python(Properties, Fixture("book.xls")), Python(Properties, path));
        Assert.Equal(Cells(book), Cells(new WorkbookPart(path)));
        File.Delete(path);
    }

    private static string Python(string script, string path)
    {
        ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "-c \"" + script + "\" \"" + path + "\"");
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.UseShellExecute = false;
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            string error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            Assert.True(process.ExitCode == 0, error);
            return output.Trim();
        }
    }

    private const string Properties = "import olefile,sys; m=olefile.OleFileIO(sys.argv[1]).get_metadata(); print(sorted((k,str(getattr(m,k))) for k in m.SUMMARY_ATTRIBS+m.DOCSUM_ATTRIBS if not k.startswith('codepage')))";

    private const string Xlrd = "import xlrd,sys; b=xlrd.open_workbook(sys.argv[1]); print(' | '.join(s.name+': '+repr([[c.value for c in s.row(r)] for r in range(s.nrows)]) for s in b.sheets()))";

    [Fact]
    public void WritesNewWorkbookThatXlrdReads()
    {
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        WorkbookPart book = new WorkbookPart(2);
        book.g()[0].d("Data");
        book.g()[1].d("Other");
        MidiTrack data = book.g()[0].l().GetRows();
        data.AddTextEvent(0, 0, "x");
        data.AddEventWithPayload(0, 1, new bpb(1.5));
        data.AddValueEvent(1, 1, 2);
        data.AddSysExEvent(0, 2, "SUM(B1:B2)");
        book.g()[1].l().GetRows().AddTextEvent(2, 1, "second");
        book.SaveToFile(path);
        Assert.Equal("Data: [['x', 1.5, 0.0], ['', 2.0, '']] | Other: [['', ''], ['', ''], ['', 'second']]", Python(Xlrd, path));
        Assert.Equal("Data: A1=String:x, B1=Numeric:1.5, C1=Formula:SUM(B1:B2), B2=Numeric:2 | Other: B3=String:second", Cells(new WorkbookPart(path)));
        File.Delete(path);
    }
}
