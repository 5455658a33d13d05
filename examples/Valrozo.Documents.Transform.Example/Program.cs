using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

class Program
{
    static void Main()
    {
        File.WriteAllText("Example.rtf", @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}{\colortbl;\red255\green0\blue0;}\f0\fs24 Hello \b bold\b0 and \cf1 red\cf0 text.\par}");
        new RtfToHtmlTransform("Example.rtf").Transform("Example.htm");
        Console.WriteLine(File.ReadAllText("Example.htm"));

        File.WriteAllText("Example.html", "<p>One</p><ol><li>A</li><li>B</li></ol>");
        var text = new HtmlToTextTransform();
        text.Load("Example.html", Encoding.UTF8);
        text.Transform("Example.txt");
        Console.WriteLine(File.ReadAllText("Example.txt"));
    }
}
