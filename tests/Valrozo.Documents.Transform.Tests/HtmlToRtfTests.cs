/*
 * Converts HTML to RTF with HtmlToRtfTransform and checks the result in two ways: by searching the
 * RTF for control words, and by running unrtf to get HTML and plain text back. ToRtf loads UTF-8
 * bytes, transforms into memory and reads the output as ASCII, because the RTF is expected to
 * escape every non-ASCII character. Unrtf writes the RTF to a temporary file, runs the tool with
 * --html or --text, and always deletes the file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;
using Xunit;

// HTML to RTF, read back with unrtf.
public class HtmlToRtfTests
{
    /// <summary>
    /// Covers a heading, inline styles, an entity, lists with and without end tags, a table with
    /// unclosed cells, a class rule, an id rule with an inline style, and a link; the title must
    /// not reach the output.
    /// </summary>
    const string Html = "<html><head><title>Not shown</title><style>p.note { color: #00ff00 } #c { text-align: center }</style></head><body>"
        + "<h1>Title</h1><p>Hello <b>bold</b>, <i>italic</i> and <u>under</u> caf&eacute;.</p>"
        + "<ul><li>One<li>Two</ul><ol><li>First</li><li>Second</li></ol>"
        + "<table border=1><tr><td>A1</td><td>B1</td></tr><tr><td>A2<td>B2</table>"
        + "<p class=\"note\">Green</p><p id=\"c\" style=\"color:red\">See <a href=\"http://example.com/\">the site</a>.</p></body></html>";

    static string ToRtf(string html)
    {
        var t = new HtmlToRtfTransform();
        t.Load(new MemoryStream(Encoding.UTF8.GetBytes(html)), Encoding.UTF8);
        var output = new MemoryStream();
        t.Transform(output);
        return Encoding.ASCII.GetString(output.ToArray());
    }

    static string Unrtf(string rtf, string format)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, rtf, Encoding.ASCII);
        try
        {
            var run = Process.Start(new ProcessStartInfo("unrtf", "--" + format + " \"" + file + "\"") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
            string text = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            return text;
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void RtfHoldsTextAndFormatting()
    {
        string rtf = ToRtf(Html);
        Assert.StartsWith(@"{\rtf1\ansi", rtf);
        foreach (string part in new[] { @"\fs48\b Title}", @"\b bold}", @"\i italic}", @"\ul under}", @"caf\u233?", @"\pntext", @"\trowd", @"\cell", @"\row", @"HYPERLINK ""http://example.com/""", @"\qc" })
            Assert.Contains(part, rtf);
        Assert.DoesNotContain("Not shown", rtf);
        // Counting "\cell " gives four, one per table cell, so unclosed td tags neither lose nor
        // add cells.
        Assert.Equal(4, rtf.Split(new[] { @"\cell " }, StringSplitOptions.None).Length - 1);
    }

    [Fact]
    public void CellWithoutEndTagIsClosedByTheNextCell()
    {
        string rtf = ToRtf("<table><tr><td>c1<td>c2</tr></table>");
        Assert.Equal(2, rtf.Split(new[] { @"\cell " }, StringSplitOptions.None).Length - 1);
        // Each cell's text group closes right before its \cell.
        Assert.Contains(@"c1}\cell ", rtf);
        Assert.Contains(@"c2}\cell ", rtf);
    }

    [Fact]
    public void UnrtfReadsIt()
    {
        string rtf = ToRtf(Html);
        string html = Unrtf(rtf, "html");
        // #00ff00 comes from the class rule and #ff0000 from the inline colour red.
        foreach (string part in new[] { "<b>Title</b>", "<b>bold</b>", "<i>italic</i>", "<u>under</u>", "<table", "A1</font>", "B2</font>", "One</font>", "1.", "2.", "the site", "#00ff00", "#ff0000" })
            Assert.Contains(part, html);
        string text = Unrtf(rtf, "text");
        foreach (string word in new[] { "Title", "Hello bold, italic and under", "First", "Second", "A1", "B2", "See the site." })
            Assert.Contains(word, text);
    }
}
