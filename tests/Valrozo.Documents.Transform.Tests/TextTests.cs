/*
 * Converts HTML and RTF to plain text and checks the line layout and character handling.
 * HtmlToText loads UTF-8 bytes with or without an explicit encoding and decodes the output with
 * that encoding, or with ASCII when none is given. The RTF test also runs unrtf on the same input
 * to show that it reads the same words.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;
using Xunit;

// RTF to text and HTML to text.
public class TextTests
{
    static string HtmlToText(string html, Encoding encoding)
    {
        var t = new HtmlToTextTransform();
        var input = new MemoryStream(Encoding.UTF8.GetBytes(html));
        if (encoding == null) t.Load(input); else t.Load(input, encoding);
        var output = new MemoryStream();
        t.Transform(output);
        return (encoding ?? Encoding.ASCII).GetString(output.ToArray());
    }

    [Fact]
    public void HtmlToTextLayout()
    {
        string text = HtmlToText("<html><head><title>T</title><style>p{color:red}</style></head><body>"
            + "<p>One</p><hr><ol><li>A</li><li>B</li></ol><ul><li>x<li>y</ul><a href=\"x y\">L</a>"
            + "<table><tr><td>A1</td><td>B1</td></tr></table><p>a<br>b &amp; &lt;c&gt;</p></body></html>", null);
        // Lines are split on CRLF, the line break the transform writes.
        string[] lines = text.Split(new[] { "\r\n" }, StringSplitOptions.None);
        Assert.Equal("One", lines[0]);
        // hr becomes a line of 32 underscores.
        Assert.Contains(new string('_', 32), lines);
        // Ordered items get a leading space, the number and a dot, then two spaces; unordered
        // items use an asterisk in the same layout.
        Assert.Contains(" 1.  A", lines);
        Assert.Contains(" 2.  B", lines);
        Assert.Contains(" *   y", lines);
        // A link is written as its text followed by its URL in angle brackets, with the space
        // percent-encoded.
        Assert.Contains("L<x%20y>", lines);
        // Table cells are padded into columns, here A1 followed by six spaces.
        Assert.Contains("A1      B1", lines);
        Assert.Contains("b & <c>", lines);
        Assert.DoesNotContain("color", text);
        // No line is exactly T, so the title is not written as a line of its own.
        Assert.DoesNotContain("T", lines);
    }

    [Fact]
    public void HtmlToTextEncodings()
    {
        string html = "<p>Caf&eacute; &euro; &#x263A;</p>";
        Assert.StartsWith("Caf\u00e9 \u20ac \u263a", HtmlToText(html, Encoding.UTF8));
        // Load without an encoding reads and writes ASCII: characters outside it become their
        // ASCII spelling where there is one.
        Assert.StartsWith("Caf? EUR :)", HtmlToText(html, null));
        // A meta tag naming the encoding switches the reader to it.
        var t = new HtmlToTextTransform();
        t.Load(new MemoryStream(Encoding.UTF8.GetBytes("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>\u00fcber</body></html>")), Encoding.GetEncoding(1252));
        var output = new MemoryStream();
        t.Transform(output);
        // The output follows the meta charset, so it is decoded as UTF-8 even though 1252 was
        // given to Load.
        Assert.StartsWith("\u00fcber", Encoding.UTF8.GetString(output.ToArray()));
    }

    [Fact]
    public void RtfToText()
    {
        const string rtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard Hello {\b bold}\par World\tab X\par}";
        var t = new RtfToTextTransform(new MemoryStream(Encoding.ASCII.GetBytes(rtf)));
        var output = new MemoryStream();
        t.Transform(output);
        string[] lines = Encoding.UTF8.GetString(output.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.None);
        Assert.Equal("Hello bold", lines[0]);
        Assert.StartsWith("World", lines[1]);
        // Only the ends of the line are checked, so the width of the tab's expansion is left open.
        Assert.EndsWith("X", lines[1]);
        // unrtf reads the same words from the RTF.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, rtf);
        try
        {
            var run = Process.Start(new ProcessStartInfo("unrtf", "--text \"" + file + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            string unrtf = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            Assert.Contains("Hello bold", unrtf);
            Assert.Contains("World", unrtf);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
