/*
 * Every input is written to the current directory just before its transform reads it, and each
 * output is printed after it is written. The RTF source is given to the constructor, whereas the
 * HTML source is loaded as UTF-8 through Load before Transform runs.
 */
using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

class Program
{
    static void Main()
    {
        // RTF to HTML.
        File.WriteAllText("Example.rtf", @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}{\colortbl;\red255\green0\blue0;}\f0\fs24 Hello {\b bold} and {\cf1 red} text.\par}");
        new RtfToHtmlTransform("Example.rtf").Transform("Example.htm");
        Console.WriteLine(File.ReadAllText("Example.htm"));

        // HTML to RTF and to text.
        File.WriteAllText("Example.html", "<h1>Title</h1><p>One <b>bold</b> word.</p><ol><li>A</li><li>B</li></ol>");
        var rtf = new HtmlToRtfTransform();
        rtf.Load("Example.html", Encoding.UTF8);
        rtf.Transform("Example2.rtf");
        Console.WriteLine(File.ReadAllText("Example2.rtf"));
        var text = new HtmlToTextTransform();
        text.Load("Example.html", Encoding.UTF8);
        text.Transform("Example.txt");
        Console.WriteLine(File.ReadAllText("Example.txt"));
    }
}
