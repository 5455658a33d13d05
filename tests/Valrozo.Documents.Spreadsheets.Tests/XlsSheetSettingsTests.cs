/*
 * Exercises the sheet-level settings of BIFF8 workbooks end to end. Fixtures made by LibreOffice
 * are opened through WorkbookPart and checked field by field. New workbooks are filled, saved to a
 * temporary directory, reopened, and also handed to external tools. Run starts a command, collects
 * its standard output and waits for it to exit, which lets the LibreOffice conversion finish
 * writing out.xlsx beside out.xls before unzip prints its parts. The tests need libreoffice, unzip
 * and python3 with xlrd on the path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

/// <summary>
/// The settings of a BIFF8 sheet beside its cells, read and written: page setup, margins, header and
/// footer, protection, merged cells, hyperlinks, page breaks, default row height, views.
/// </summary>
public class XlsSheetSettingsTests
{
    /// <summary>
    /// Fixture files are looked up under Data next to the built test assembly, so they have to be
    /// copied to the output directory.
    /// </summary>
    private static string Fixture(string name)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(XlsSheetSettingsTests).Assembly.Location), "Data", name);
    }

    /// <summary>A sheet made by LibreOffice (Data/sheet.fods) reads as it was set there.</summary>
    [Fact]
    public void ReadsSettingsOfLibreOfficeSheet()
    {
        PageSetupSource sheet = new WorkbookPart(Fixture("sheet.xls")).GetSheets()[0].GetData();
        // Margins are rounded to two places before comparing, so small binary rounding in the
        // stored doubles does not fail the check; a margin that reads as null stays null and
        // cannot match.
        Assert.Equal(new double?[] { 0.5, 0.75, 1.34, 1.84, 1.0, 1.5 }, new[] { sheet.GetLeftMargin(), sheet.GetRightMargin(), sheet.GetTopMargin(), sheet.GetBottomMargin(), sheet.GetHeaderMargin(), sheet.GetFooterMargin() }.Select(m => m.HasValue ? (double?)Math.Round(m.Value, 2) : null));
        // Header and footer are joined with a bar so both are checked in one comparison; &C is the
        // header code for the centre section.
        Assert.Equal("&CHead|&CFoot", sheet.Header.GetText() + "|" + sheet.Footer.GetText());
        Assert.False(sheet.IsDefaultSetup());
        Assert.Equal((byte)0, sheet.Setup.GetPortrait());
        Assert.Equal(80, sheet.GetScale());
        Assert.Equal((short)1, sheet.GetSheetProtection().GetValue());
        // Single throws unless there is exactly one merge record with exactly one area, so extra
        // or missing merges fail here; 0 1 0 1 is rows 0 to 1 and columns 0 to 1, that is A1:B2.
        MergeRange merged = sheet.MergeCells.Single().GetAreas().Single();
        Assert.Equal("0 1 0 1", merged.FirstRow.Value + " " + merged.LastRow.Value + " " + merged.FirstColumn.Value + " " + merged.LastColumn.Value);
        HyperlinkSource link = sheet.Hyperlinks.GetItems().Single();
        // Zero-based column 2 is column C.
        Assert.Equal("2 http://example.com/ link", link.GetRange().FirstColumn.Value + " " + link.GetHyperlink() + " " + link.GetDescription());
        Assert.Equal((byte)1, sheet.SheetViews.Single().GetWindow2ExtendedRecord().GetShowGridLines());
    }

    /// <summary>
    /// Settings written on a new workbook reach LibreOffice: its xlsx of the saved file carries
    /// them, and the file reads back the same.
    /// </summary>
    [Fact]
    public void WritesSettingsThatLibreOfficeReads()
    {
        WorkbookPart book = new WorkbookPart(2);
        PageSetupSource sheet = book.GetSheets()[1].GetData();
        // Rows and columns are zero-based: the text lands in A1, A4 and A5, and the two hyperlinks
        // below are put on A4 and A5.
        sheet.GetRows().AddTextEvent(0, 0, "x");
        sheet.GetRows().AddTextEvent(3, 0, "docs");
        sheet.GetRows().AddTextEvent(4, 0, "b2");
        sheet.f(0.25);
        sheet.c(0.5);
        sheet.a(1.25);
        sheet.g(1.5);
        sheet.c((byte)1);
        sheet.b((ushort)75);
        // The xlsx check below expects this as A1:C2, so the four arguments span zero-based rows 0
        // to 1 and columns 0 to 2.
        sheet.MergeCellRange(0U, 0U, 1U, 2U);
        sheet.AddHyperlink(3, 0, 3, 0, "docs", "http://example.org/");
        // A null description with an internal target reads back as an empty description, which is
        // why the expected hyperlink text below ends in a space; LibreOffice writes it as a
        // location attribute, not a relationship.
        sheet.AddHyperlink(4, 0, 4, 0, null, "Sheet1!B2");
        book.GetSheets()[1].a(5U);
        sheet.a(true);
        sheet.b((short)400);
        // Two pixels get distinct colours so the check after the save can tell the picture came
        // back the right way round: (0,0) red and (2,1) blue must read as FFFF0000 and FF0000FF.
        using (System.Drawing.Bitmap background = new System.Drawing.Bitmap(3, 2))
        {
            background.SetPixel(0, 0, System.Drawing.Color.Red);
            background.SetPixel(2, 1, System.Drawing.Color.Blue);
            sheet.a(background);
        }
        // Each run works in its own directory named by a fresh GUID, so parallel runs and the
        // fixed names out.xls and out.xlsx do not collide.
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "out.xls");
        book.SaveToFile(path);
        // Reopening from disk makes every value below pass through both the writer and the reader.
        PageSetupSource read = new WorkbookPart(path).GetSheets()[1].GetData();
        // Values are concatenated unformatted, so the margins must come back as exactly these
        // doubles; the trailing 0 from GetPortrait goes with the landscape orientation expected in
        // the xlsx.
        Assert.Equal("0.25 0.5 1.25 1.5 75 0", read.GetLeftMargin() + " " + read.GetRightMargin() + " " + read.GetTopMargin() + " " + read.GetBottomMargin() + " " + read.GetScale() + " " + read.Setup.GetPortrait());
        Assert.Equal("http://example.org/ docs|Sheet1!B2 ", string.Join("|", read.Hyperlinks.GetItems().Select(l => l.GetHyperlink() + " " + l.GetDescription())));
        Assert.Equal("True 400", read.GetZeroHeight() + " " + read.GetDefaultRowHeight());
        using (System.Drawing.Bitmap background = (System.Drawing.Bitmap)read.GetBackgroundPicture())
        {
            Assert.Equal("3x2 FFFF0000 FF0000FF", background.Width + "x" + background.Height + " " + background.GetPixel(0, 0).ToArgb().ToString("X") + " " + background.GetPixel(2, 1).ToArgb().ToString("X"));
        }

        // Run waits for LibreOffice to exit, so out.xlsx is complete before unzip reads it.
        Run("libreoffice", "--headless --convert-to xlsx --outdir \"" + dir + "\" \"" + path + "\"");
        // The sheet XML and its relationships part are printed together because an external
        // hyperlink target sits in the relationships, while margins, merges, breaks and internal
        // locations are in the sheet.
        string xml = Run("unzip", "-p \"" + Path.Combine(dir, "out.xlsx") + "\" xl/worksheets/sheet2.xml xl/worksheets/_rels/sheet2.xml.rels");
        // The directory is removed before the assertions, so a failing check below leaves no files
        // behind.
        Directory.Delete(dir, true);
        // Only substrings are matched, so the order of LibreOffice's other attributes does not
        // matter; the failure message carries the whole XML.
        foreach (string part in new[] { "<pageMargins left=\"0.25\" right=\"0.5\" top=\"1.25\" bottom=\"1.5\"", "scale=\"75\"", "orientation=\"landscape\"", "<mergeCell ref=\"A1:C2\"/>", "<brk id=\"5\"", "location=\"Sheet1!B2\"", "Target=\"http://example.org/\"", "zeroHeight=\"true\"" })
        {
            Assert.True(xml.Contains(part), part + " in " + xml);
        }
    }

    /// <summary>
    /// UseShellExecute must be false to redirect output, and output is read to the end before
    /// WaitForExit so the child cannot block on a full pipe; standard error and the exit code are
    /// not checked, so a failing tool shows up only through assertions on its output.
    /// </summary>
    private static string Run(string file, string arguments)
    {
        using (Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// Comments and pictures made by LibreOffice (Data/sheet.fods, Data/pic.fods) read back, and
    /// the ones written to a new workbook reach xlrd and LibreOffice.
    /// </summary>
    [Fact]
    public void ReadsAndWritesCommentsAndPictures()
    {
        // Single requires the fixture sheet to hold exactly one note.
        CommentSource note = new WorkbookPart(Fixture("sheet.xls")).GetSheets()[0].GetData().GetNoteRecords().Single();
        Assert.Equal("0 3 Ann note text", note.GetRow() + " " + note.GetColumn() + " " + note.GetAuthor() + " " + note.Text);
        PictureSource picture = new WorkbookPart(Fixture("pic.xls")).GetSheets()[0].GetPictures().Single();
        Assert.Equal("image/png 0 1 4 3", picture.GetId() + " " + picture.GetRow() + " " + picture.GetColumn() + " " + picture.GetHeight() + " " + picture.GetWidth());
        // The bytes from GetBitmap are decoded with System.Drawing to prove they form a whole
        // image, 4 pixels wide and 3 high.
        byte[] png = picture.GetBitmap();
        using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(png)))
        {
            Assert.Equal("4x3", image.Width + "x" + image.Height);
        }

        WorkbookPart book = new WorkbookPart(2);
        book.GetSheets()[1].GetData().GetRows().AddTextEvent(1, 1, "x");
        book.GetSheets()[1].GetData().AddComment(1U, 1U, "Bob", "first note");
        book.GetSheets()[1].GetData().AddComment(4U, 0U, "Cy", "second");
        // The fixture's picture bytes are reused as the source image, so the written picture has
        // known content.
        using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(png)))
        {
            // The picture goes on the first sheet and the comments on the second, so each is
            // checked on its own sheet.
            book.GetSheets()[0].AddPicture(2, 1, 6, 3, image);
        }
        string dir = Path.Combine(Path.GetTempPath(), "xls-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "out.xls");
        book.SaveToFile(path);
        WorkbookPart read = new WorkbookPart(path);
        // The expected string fixes the order of notes read back as the order in which they were
        // added.
        Assert.Equal("Bob:first note|Cy:second", string.Join("|", read.GetSheets()[1].GetData().GetNoteRecords().Select(n => n.GetAuthor() + ":" + n.Text)));
        Assert.Equal("2 1 6 3", string.Join(" ", read.GetSheets()[0].GetPictures().Select(p => p.GetRow() + " " + p.GetColumn() + " " + p.GetHeight() + " " + p.GetWidth())));
        // xlrd loads notes only with formatting_info=True; cell_note_map is keyed by (row, column)
        // tuples, and sorting makes the printed list independent of dictionary order.
        Assert.Equal("[((1, 1), 'first note', 'Bob'), ((4, 0), 'second', 'Cy')]", Run("/usr/bin/python3", "-c \"import xlrd,sys; s=xlrd.open_workbook(sys.argv[1],formatting_info=True).sheet_by_index(1); print(sorted((k,v.text,v.author) for k,v in s.cell_note_map.items()))\" \"" + path + "\"").Trim());
        Run("libreoffice", "--headless --convert-to xlsx --outdir \"" + dir + "\" \"" + path + "\"");
        // unzip -l lists the parts of the xlsx to show that the picture was kept as a PNG media
        // part; the comments part is matched with a wildcard because LibreOffice chooses its
        // number.
        string parts = Run("unzip", "-l \"" + Path.Combine(dir, "out.xlsx") + "\"");
        string comments = Run("unzip", "-p \"" + Path.Combine(dir, "out.xlsx") + "\" xl/comments*.xml");
        Directory.Delete(dir, true);
        Assert.Contains("xl/media/image1.png", parts);
        Assert.Contains("first note", comments);
    }
}
