/*
 * Converts RTF to HTML with RtfToHtmlTransform and checks the markup, the output encodings and the
 * handling of \pict pictures. ToHtml loads RTF text, lets a test set options or subscribe to
 * PictureDataProcessed before Transform runs, and decodes the output with the encoding the test
 * expects. The picture tests wrap one small PNG as a pngblip group. They either only raise events
 * or write files into a temporary directory that is always removed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Valrozo.Documents.Transform;
using Xunit;

// RTF to HTML, and the pictures of RTF.
public class RtfToHtmlTests
{
    const string Rtf = @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}{\colortbl;\red255\green0\blue0;}"
        + @"\pard Caf\'e9 {\b bold} {\i italic} {\ul under} {\cf1 red}\u8364? end.\par"
        + @"\trowd\cellx1000\cellx2000\pard\intbl A1\cell B1\cell\row\pard after\par}";

    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAIAAAA7ljmRAAAAEElEQVR42mP4z8AARww4OQD1MQv13XpUDQAAAABJRU5ErkJggg==");

    /// <summary>
    /// Bytes are written as lowercase hex pairs; picwgoal60 and pichgoal45 are 15 twips per unit of
    /// picw4 and pich3.
    /// </summary>
    static readonly string PngPict = @"{\pict\pngblip\picw4\pich3\picwgoal60\pichgoal45 " + string.Concat(Png.Select(b => b.ToString("x2"))) + "}";

    /// <summary>
    /// setup runs after LoadContent and before Transform; null keeps the defaults.
    /// </summary>
    static string ToHtml(string rtf, Action<RtfToHtmlTransform> setup, Encoding read)
    {
        var t = new RtfToHtmlTransform();
        t.LoadContent(rtf);
        setup?.Invoke(t);
        var output = new MemoryStream();
        t.Transform(output);
        return read.GetString(output.ToArray());
    }

    [Fact]
    public void FullDocumentKeepsTextAndFormatting()
    {
        string html = ToHtml(Rtf, null, Encoding.GetEncoding(1252));
        Assert.StartsWith("<html>", html);
        // By default the output declares Windows-1252, so it is decoded with that code page.
        Assert.Contains("charset=Windows-1252", html);
        foreach (string part in new[] { "Café", "<b>bold</b>", "<i>italic</i>", "<u>under</u>", "<font color=\"#FF0000\">red</font>", "€ end.", "<td>\r\n<div>B1</div>", "</table>", "<div>after</div>", "</html>" })
            Assert.Contains(part, html);
        // Two td elements, one per cell of the single row.
        Assert.Equal(2, html.Split(new[] { "<td>" }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void FragmentAndOutputEncoding()
    {
        string fragment = ToHtml(Rtf, t => t.OutputHtmlFragment = true, Encoding.GetEncoding(1252));
        Assert.StartsWith("<div class=\"BodyFragment\">", fragment);
        Assert.DoesNotContain("<html>", fragment);
        var t2 = new RtfToHtmlTransform();
        t2.LoadContent(Rtf);
        t2.OutputEncoding = Encoding.UTF8;
        var output = new MemoryStream();
        Encoding used;
        // The out parameter reports the encoding actually used, which must match OutputEncoding.
        t2.Transform(output, out used);
        string html = Encoding.UTF8.GetString(output.ToArray());
        Assert.Equal(Encoding.UTF8.WebName, used.WebName);
        Assert.Contains("charset=utf-8", html);
        Assert.Contains("Café", html);
    }

    [Fact]
    public void LibreOfficeDocument()
    {
        // Data/libreoffice.rtf: Data/libreoffice-source.html saved as RTF by LibreOffice Writer 7.4.
        string html = ToHtml(File.ReadAllText("Data/libreoffice.rtf"), null, Encoding.GetEncoding(1252));
        foreach (string part in new[] { "<b>Report Title</b>", "<b>bold</b>", "<i>italic</i>", "<u>underlined</u>", "<ul", "<li>First item</li>", "Second item</li>", "<td>", "A2", "B2", "<a href=\"http://example.com/\">", "the site" })
            Assert.Contains(part, html);
    }

    [Fact]
    public void PlainWithoutFontZeroInTheTable()
    {
        // \plain leaves no font set; the table has no \f0 entry.
        Assert.Contains("<div>Hi</div>", ToHtml(@"{\rtf1\ansi{\fonttbl{\f1 Arial;}}\pard\plain Hi\par}", null, Encoding.GetEncoding(1252)));
    }

    [Fact]
    public void PicturesRaiseEventsAndAreSaved()
    {
        byte[] png = Png;
        string rtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard Before " + PngPict + @" after.\par}";
        var seen = new System.Collections.Generic.List<RtfPictureDataEvent>();
        // The handler asks for the picture to be output and names its URL, which the img element
        // then uses.
        string html = ToHtml(rtf, t => t.PictureDataProcessed += (s, e) => { seen.Add(e); e.OutputPicture = true; e.Url = "picture1.png"; }, Encoding.UTF8);
        Assert.Single(seen);
        Assert.Equal(png, seen[0].Data);
        Assert.Equal(4, seen[0].PictureWidth);
        Assert.Equal(3, seen[0].PictureHeight);
        Assert.Contains("<img src=\"picture1.png\"", html);

        string dir = Path.Combine(Path.GetTempPath(), "transform-pictures-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // With OutputPicture and a directory set and no handler, the transform writes the file
            // itself and links it by file name.
            html = ToHtml(rtf, t => { t.OutputPicture = true; t.OutputPictureDirectoryLocation = dir; }, Encoding.UTF8);
            string[] files = Directory.GetFiles(dir, "*.png");
            Assert.Single(files);
            using (var image = System.Drawing.Image.FromFile(files[0]))
                Assert.Equal(4, image.Width);
            Assert.Contains(Path.GetFileName(files[0]), html);
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void TruncatedPictureDataKeepsItsWholeBytes()
    {
        // The last hex digit is cut off, so the data has an odd number of digits.
        string rtf = @"{\rtf1\ansi\pard Before " + PngPict.Remove(PngPict.Length - 2, 1) + @" after.\par}";
        var seen = new System.Collections.Generic.List<RtfPictureDataEvent>();
        Assert.Contains("after.", ToHtml(rtf, t => t.PictureDataProcessed += (s, e) => seen.Add(e), Encoding.UTF8));
        // The lone trailing digit is dropped, so the data holds every byte but the last.
        Assert.Equal(Png.Take(Png.Length - 1), Assert.Single(seen).Data);
    }

    [Fact]
    public void ShapePictureAndItsFallbackGiveOnePicture()
    {
        // Word and LibreOffice write each picture twice: in {\*\shppict}, which this reader skips, and in
        // {\nonshppict}, the copy for readers that do not know shppict.
        string rtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard Before {\*\shppict" + PngPict + @"}{\nonshppict" + PngPict + @"} after.\par}";
        var seen = new System.Collections.Generic.List<RtfPictureDataEvent>();
        ToHtml(rtf, t => t.PictureDataProcessed += (s, e) => seen.Add(e), Encoding.UTF8);
        // One event here, and one file and one img below, so the copy inside shppict is not
        // counted.
        Assert.Single(seen);
        Assert.Equal(Png, seen[0].Data);

        string dir = Path.Combine(Path.GetTempPath(), "transform-pictures-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            string html = ToHtml(rtf, t => { t.OutputPicture = true; t.OutputPictureDirectoryLocation = dir; }, Encoding.UTF8);
            Assert.Single(Directory.GetFiles(dir));
            Assert.Single(html.Split(new[] { "<img " }, StringSplitOptions.None).Skip(1));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void EncapsulatedHtml()
    {
        // RTF that carries HTML (\fromhtml1), as mail programs write it.
        const string rtf = @"{\rtf1\ansi\ansicpg1252\fromhtml1 \deff0{\fonttbl{\f0\fswiss Arial;}}"
            + @"{\*\htmltag19 <html>}{\*\htmltag34 <head>}{\*\htmltag1 <title>}T{\*\htmltag41 </title>}{\*\htmltag41 </head>}"
            + @"{\*\htmltag50 <body>}\htmlrtf \pard\plain\htmlrtf0 {\*\htmltag64 <p class=""x"">}\htmlrtf {\htmlrtf0 Hello "
            + @"{\*\htmltag84 <b>}\htmlrtf {\b \htmlrtf0 bold\htmlrtf }\htmlrtf0 {\*\htmltag92 </b>} A & B caf\'e9\htmlrtf\par\htmlrtf0}"
            + @"{\*\htmltag72 </p>}{\*\htmltag58 </body>}{\*\htmltag27 </html>}}";
        // The & in the text is escaped to &amp;, and \'e9 becomes é.
        Assert.StartsWith("<html><head><title>T</title></head><body><p class=\"x\">Hello <b>bold</b> A &amp; B caf\u00e9</p></body></html>",
            ToHtml(rtf, null, Encoding.GetEncoding(1252)));
        string fragment = ToHtml(rtf, t => t.OutputHtmlFragment = true, Encoding.GetEncoding(1252));
        Assert.StartsWith("<div class=\"BodyFragment\">", fragment);
        // The fragment keeps body content only, so the head and its title are dropped.
        Assert.DoesNotContain("<title>", fragment);
        Assert.Contains("<p class=\"x\">Hello <b>bold</b>", fragment);
    }
}
