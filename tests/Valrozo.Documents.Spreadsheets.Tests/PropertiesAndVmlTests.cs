/*
 * Saves packages built with SpreadsheetDocument and reads their raw parts through
 * System.IO.Packaging to check the XML written. It also reopens the saved file to check that the
 * model reads back what it wrote. Each test writes to a fixed name in the temp folder, so a run
 * overwrites the previous one. The encrypted cases instead read prepared fixture files from the
 * Data folder.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using Valrozo.Documents.Spreadsheets;
using Xunit;

/// <summary>
/// Jobs of the document properties, the legacy (VML) drawing of comments and the password-protected
/// package through the public calls, checked in the saved package's parts.
/// </summary>
public class PropertiesAndVmlTests
{
    /// <summary>
    /// The part name is a package-relative URI such as /docProps/core.xml, and GetPart throws if
    /// the part is absent. The document is loaded fully while the package is open, because the
    /// package is closed on return.
    /// </summary>
    private static XmlDocument ReadPart(string path, string part)
    {
        using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
        using (Stream stream = package.GetPart(new Uri(part, UriKind.Relative)).GetStream())
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            return document;
        }
    }

    [Fact]
    public void CorePropertiesAreSavedAndReadBack()
    {
        string path = Path.Combine(Path.GetTempPath(), "valrozo-properties.xlsx");
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.CoreFileProperties.Title = "T";
        document.CoreFileProperties.Creator = "Me";
        document.Save(path);

        XmlDocument core = ReadPart(path, "/docProps/core.xml");
        // The Dublin Core title is checked in the part itself, not only through the model.
        Assert.Equal("T", core.GetElementsByTagName("title", "http://purl.org/dc/elements/1.1/")[0].InnerText);
        SpreadsheetDocument back = SpreadsheetDocument.Open(path);
        Assert.Equal("T", back.CoreFileProperties.Title);
        Assert.Equal("Me", back.CoreFileProperties.Creator);
    }

    /// <summary>app.xml booleans written as 1 or 0 (xsd:boolean) are read.</summary>
    [Fact]
    public void NumericBooleansOfExtendedPropertiesAreRead()
    {
        string path = Path.Combine(Path.GetTempPath(), "valrozo-app-boolean.xlsx");
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.ExtendedFileProperties.LinksUpToDate = true;
        document.Save(path);

        // ReadWrite lets the test rewrite app.xml inside the saved package. It replaces the
        // written true with 1, the numeric xsd:boolean form some producers use.
        using (Package package = Package.Open(path, FileMode.Open, FileAccess.ReadWrite))
        {
            PackagePart app = package.GetPart(new Uri("/docProps/app.xml", UriKind.Relative));
            string text = new StreamReader(app.GetStream()).ReadToEnd();
            Assert.Contains("LinksUpToDate>true<", text);
            // FileMode.Create truncates the part stream, so the shorter replacement text leaves no
            // bytes of the old content behind.
            using (StreamWriter writer = new StreamWriter(app.GetStream(FileMode.Create)))
                writer.Write(text.Replace("LinksUpToDate>true<", "LinksUpToDate>1<"));
        }
        Assert.True(SpreadsheetDocument.Open(path).ExtendedFileProperties.LinksUpToDate);
    }

    [Fact]
    public void CommentGetsNoteShapeInLegacyDrawing()
    {
        string path = Path.Combine(Path.GetTempPath(), "valrozo-comment.xlsx");
        SpreadsheetDocument document = SpreadsheetDocument.Create();
        document.Workbook.Worksheets[0].InsertComment("C4", "hello note", "Bob");
        document.Save(path);

        XmlDocument vml = ReadPart(path, "/xl/drawings/vmlDrawing1.vml");
        XmlNamespaceManager names = new XmlNamespaceManager(vml.NameTable);
        names.AddNamespace("v", "urn:schemas-microsoft-com:vml");
        names.AddNamespace("x", "urn:schemas-microsoft-com:office:excel");
        // The Note ClientData is the VML anchor that ties the drawing shape to a cell comment.
        System.Xml.XmlNode data = vml.SelectSingleNode("//v:shape/x:ClientData[@ObjectType='Note']", names);
        // Row and Column are zero-based, so C4 becomes row 3 and column 2.
        Assert.Equal("3", data.SelectSingleNode("x:Row", names).InnerText);
        Assert.Equal("2", data.SelectSingleNode("x:Column", names).InnerText);
        Comment comment = SpreadsheetDocument.Open(path).Workbook.Worksheets[0].Comments[0];
        Assert.Equal("C4", comment.Reference);
        Assert.Equal("Bob", comment.Author);
    }

    /// <summary>
    /// A LibreOffice book (a,1 / b,2) under agile (SHA-512, AES-256) and under standard (AES-128)
    /// encryption, password "secret"; both fixtures decrypt to it with python3-msoffcrypto-tool.
    /// </summary>
    [Theory]
    [InlineData("encrypted.xlsx")]
    [InlineData("encrypted-standard.xlsx")]
    public void EncryptedPackageOpensWithItsPassword(string file)
    {
        string path = Path.Combine("Data", file);
        // The Data path is relative to the current directory, so the fixtures must be copied
        // beside the test run.
        Worksheet sheet = SpreadsheetDocument.Open(path, "secret").Workbook.Worksheets[0];
        Assert.Equal("a", sheet["A1"].Text);
        Assert.Equal(2.0, sheet["B2"].Number);
        // A wrong password must fail for both encryption kinds, and any exception type is
        // accepted.
        Assert.ThrowsAny<Exception>(() => SpreadsheetDocument.Open(path, "wrong"));
    }
}
