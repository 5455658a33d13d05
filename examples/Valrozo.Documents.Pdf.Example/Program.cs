/*
 * The document is built and saved, then reopened by path twice. The editor merges the saved file
 * into itself and writes the merged copy, and it is disposed before the reader opens that copy.
 */
using System;
using System.Drawing;
using System.IO;
using Valrozo.Documents.Pdf;

// Creates a PDF with a paragraph, a numbered list and an attachment, merges it with itself through
// the editor, and reads the text back.
internal static class Program
{
	private static void Main(string[] args)
	{
		// The folder is not created here, unlike in the other examples.
		string folder = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
		string created = Path.Combine(folder, "example.pdf");
		string merged = Path.Combine(folder, "example-merged.pdf");

		PdfDocument document = new PdfDocument();
		document.DocumentInformation.Title = "Valrozo PDF example";
		PdfPage page = document.Pages.Add();
		PdfTextParagraph paragraph = new PdfTextParagraph();
		// This fragment ends with a space so the next fragment's text does not run into it.
		paragraph.Fragments.Add(new PdfTextFragment("Hello from Valrozo.Documents.Pdf. ", new PdfFont(PdfFontFamily.StandardFonts.Helvetica, 14)));
		paragraph.Fragments.Add(new PdfTextFragment("In colour.", new PdfFont(PdfFontFamily.StandardFonts.TimesRoman, 14), new PdfSolidBrush(Color.DarkBlue)));
		paragraph.Draw(page);
		PdfNumberedList list = new PdfNumberedList(new PdfFont(PdfFontFamily.StandardFonts.Helvetica, 12));
		// RomanUpper numbers the three items I, II and III.
		list.Heading.Style = PdfNumberedHeadingStyle.RomanUpper;
		list.Items.Add("create");
		list.Items.Add("edit");
		list.Items.Add("read");
		list.Draw(page.Graphics, 0, 60);
		document.Attachments.Add(new PdfAttachment("note.txt", System.Text.Encoding.UTF8.GetBytes("attached")));
		document.Save(created);

		using (PdfDocumentEditor editor = new PdfDocumentEditor(created))
		{
			editor.Merge(created);
			editor.Save(merged);
			Console.WriteLine("Pages after merge: " + editor.PageCount);
		}
		using (PdfTextReader reader = new PdfTextReader(merged))
		{
			Console.WriteLine(reader.ReadLine());
		}
		Console.WriteLine("Wrote " + created + " and " + merged);
	}
}
