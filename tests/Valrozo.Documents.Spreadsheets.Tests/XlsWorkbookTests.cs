/*
 * Round-trips BIFF8 workbooks and checks them against python3 tools: xlrd for cell values, olefile
 * for document properties, and a raw walk over the records for EXTSST. Cells renders every sheet
 * of a WorkbookPart as one comparable line. Python runs a one-line script on a file path and fails
 * the test with the script's standard error when python exits non-zero. Each test saves to a fresh
 * temporary path and deletes it after the checks, and every comparison is against either the other
 * tool's output or a literal string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

/// <summary>
/// Reading and writing BIFF8 workbooks below the model: the sheets and cells of a file
/// made by LibreOffice, and a written file read back by python3-xlrd.
/// </summary>
public class XlsWorkbookTests
{
    private static string Fixture(string name)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(XlsWorkbookTests).Assembly.Location), "Data", name);
    }

    /// <summary>
    /// Produces "Sheet: A1=Type:Value, ..." for each sheet, joined by " | "; ConvertToCell takes a
    /// zero-based row and column, so row 0, column 2 becomes C1, and empty cells leave no entry.
    /// </summary>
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
        // The fixture's C1 reads back as formula text, while C2 is a plain number.
        Assert.Equal("Data: A1=String:x, B1=Numeric:1.5, C1=Formula:SUM(B1:B2), A2=String:y, B2=Numeric:2, C2=Numeric:1 | Other: A1=String:second", Cells(book));
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        book.SaveToFile(path);
        // xlrd's view of the saved file must equal its view of the original, so the rewrite keeps
        // every value xlrd sees.
        Assert.Equal(Python(Xlrd, Fixture("book.xls")), Python(Xlrd, path));
        Assert.Equal(Python(Properties, Fixture("book.xls")), Python(Properties, path));
        Assert.Equal(Cells(book), Cells(new WorkbookPart(path)));
        File.Delete(path);
    }

    private static string Python(string script, string path)
    {
        // The script is wrapped in double quotes on the command line, so the scripts below use
        // only single quotes inside.
        ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "-c \"" + script + "\" \"" + path + "\"");
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.UseShellExecute = false;
        using (Process process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            string error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            // Standard error reaches the message only when python fails.
            Assert.True(process.ExitCode == 0, error);
            return output.Trim();
        }
    }

    /// <summary>
    /// Prints the summary and document-summary properties as sorted (name, value) pairs; codepage
    /// entries are left out, so a saved file with a different code page still matches.
    /// </summary>
    private const string Properties = "import olefile,sys; m=olefile.OleFileIO(sys.argv[1]).get_metadata(); print(sorted((k,str(getattr(m,k))) for k in m.SUMMARY_ATTRIBS+m.DOCSUM_ATTRIBS if not k.startswith('codepage')))";

    /// <summary>
    /// Prints each sheet's name and its rows of cell values; xlrd pads rows to the sheet's width,
    /// which is why empty cells show as ''.
    /// </summary>
    private const string Xlrd = "import xlrd,sys; b=xlrd.open_workbook(sys.argv[1]); print(' | '.join(s.name+': '+repr([[c.value for c in s.row(r)] for r in range(s.nrows)]) for s in b.sheets()))";

    [Fact]
    public void WritesNewWorkbookThatXlrdReads()
    {
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        WorkbookPart book = new WorkbookPart(2);
        book.g()[0].d("Data");
        book.g()[1].d("Other");
        CellTable data = book.g()[0].l().GetRows();
        data.AddTextEvent(0, 0, "x");
        data.AddEventWithPayload(0, 1, new RkNumber(1.5));
        data.AddValueEvent(1, 1, 2);
        // Position (0,2) is C1, which reads back below as a formula.
        data.AddSysExEvent(0, 2, "SUM(B1:B2)");
        book.g()[1].l().GetRows().AddTextEvent(2, 1, "second");
        book.SaveToFile(path);
        // xlrd shows C1 as 0.0, the result stored with the formula, because it does not evaluate
        // formulas; Other is three rows by two columns because its only cell is B3.
        Assert.Equal("Data: [['x', 1.5, 0.0], ['', 2.0, '']] | Other: [['', ''], ['', ''], ['', 'second']]", Python(Xlrd, path));
        // The reader, unlike xlrd, lists only the cells that were written.
        Assert.Equal("Data: A1=String:x, B1=Numeric:1.5, C1=Formula:SUM(B1:B2), B2=Numeric:2 | Other: B3=String:second", Cells(new WorkbookPart(path)));
        File.Delete(path);
    }

    /// <summary>
    /// Walks the Workbook stream record by record until type 0xFF, then prints the
    /// strings-per-bucket count and, for each 8-byte entry, reads the stream position and in-record
    /// offset, steps back that offset to the start of the holding record to print its type in hex,
    /// and prints the compressed string found at the position.
    /// </summary>
    private const string ExtSst = "import olefile,struct,sys; d=olefile.OleFileIO(sys.argv[1]).openstream('Workbook').read(); p=0\nwhile struct.unpack('<H',d[p:p+2])[0]!=0xFF: p+=4+struct.unpack('<H',d[p+2:p+4])[0]\nl=struct.unpack('<H',d[p+2:p+4])[0]; b=d[p+4:p+4+l]; o=[str(struct.unpack('<H',b[:2])[0])]\nfor k in range(2,l,8):\n ib,cb=struct.unpack('<IH',b[k:k+6]); c,f=struct.unpack('<HB',d[ib:ib+3]); o.append('%X:%s'%(struct.unpack('<H',d[ib-cb:ib-cb+2])[0],d[ib+3:ib+3+c].decode('latin-1')))\nprint(' '.join(o))";

    /// <summary>
    /// EXTSST points at the first string of every bucket of eight, in the SST record or in the
    /// CONTINUE record it starts in.
    /// </summary>
    [Fact]
    public void WritesStringBucketPositions()
    {
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        WorkbookPart book = new WorkbookPart(1);
        // 3000 strings make 375 buckets of eight and enough SST data to spill into CONTINUE
        // records, so both cases are exercised.
        for (int i = 0; i < 3000; i++)
        {
            // D4 keeps every string five characters long.
            book.g()[0].l().GetRows().AddTextEvent(i, 0, "s" + i.ToString("D4"));
        }
        book.SaveToFile(path);
        string[] buckets = Python(ExtSst, path).Split(' ');
        File.Delete(path);
        // Eight strings per bucket.
        Assert.Equal("8", buckets[0]);
        // Bucket k must begin with string s(8k): bucket 0 with s0000, bucket 2 with s0016, up to
        // s2992.
        Assert.Equal(Enumerable.Range(0, 375).Select(i => "s" + (i * 8).ToString("D4")), buckets.Skip(1).Select(b => b.Substring(b.IndexOf(':') + 1)));
        // The holding records must be of both types: 3C (CONTINUE) and FC (SST).
        Assert.Equal(new[] { "3C:", "FC:" }, buckets.Skip(1).Select(b => b.Substring(0, 3)).Distinct().OrderBy(b => b));
    }

    /// <summary>
    /// A string of two-byte characters that runs over a record is split between two characters
    /// (the limit cut one in half), so xlrd and the reader get it whole.
    /// </summary>
    [Fact]
    public void SplitsLongUnicodeStringBetweenCharacters()
    {
        string path = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N") + ".xls");
        WorkbookPart book = new WorkbookPart(1);
        // Ten thousand copies of a character outside Latin-1 force two-byte storage for the whole
        // string, including the trailing "end".
        book.g()[0].l().GetRows().AddTextEvent(0, 0, new string('\u0436', 10000) + "end");
        book.SaveToFile(path);
        // Length 10003 and the last three characters "end" show that no character was lost,
        // duplicated or shifted across the record split.
        Assert.Equal("10003 end", Python("import xlrd,sys; v=xlrd.open_workbook(sys.argv[1]).sheet_by_index(0).cell_value(0,0); print(len(v), v[-3:])", path));
        Assert.Equal(10003, new WorkbookPart(path).GetSheets()[0].GetCells().First().GetValue().ToString().Length);
        File.Delete(path);
    }

    /// <summary>A title outside code page 1252 is written in Unicode, so LibreOffice reads it back.</summary>
    [Fact]
    public void WritesTitleOutsideWesternCodePage()
    {
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        WorkbookPart book = new WorkbookPart(1);
        // The title uses Cyrillic and Greek letters, none of which code page 1252 holds.
        book.GetSummaryInformation().Properties["Title"] = new PropertyValue(2, "Title", "\u0416\u0451\u043b\u0442\u044b\u0439 \u03c0");
        book.SaveToFile(Path.Combine(dir, "t.xls"));
        // LibreOffice is started directly and awaited; the core.xml it writes shows the title it
        // read.
        Process.Start(new ProcessStartInfo("libreoffice", "--headless --convert-to xlsx --outdir \"" + dir + "\" \"" + Path.Combine(dir, "t.xls") + "\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
        string core = Python("import zipfile,sys; print(zipfile.ZipFile(sys.argv[1]).read('docProps/core.xml').decode())", Path.Combine(dir, "t.xlsx"));
        Directory.Delete(dir, true);
        Assert.Contains("<dc:title>\u0416\u0451\u043b\u0442\u044b\u0439 \u03c0</dc:title>", core);
    }
}
