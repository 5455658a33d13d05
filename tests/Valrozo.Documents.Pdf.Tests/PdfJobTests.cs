using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Valrozo.Documents.Pdf.Tests
{
	public class PdfJobTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "pdftests-" + Guid.NewGuid().ToString("N"));

		public PdfJobTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private string F(string name)
		{
			return Path.Combine(dir, name);
		}

		private static string Run(string tool, string arguments, string input = null)
		{
			ProcessStartInfo info = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = input != null };
			using (Process process = Process.Start(info))
			{
				if (input != null)
				{
					process.StandardInput.Write(input);
					process.StandardInput.Close();
				}
				string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		private static string Words(string text)
		{
			return string.Join(" ", text.Split(new[] { ' ', '\r', '\n', '\f', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		}

		private static PdfFont Helvetica(float size = 12f)
		{
			return new PdfFont(PdfFontFamily.StandardFonts.Helvetica, size);
		}

		/// <summary>Groff makes a PDF with the given pages of text.</summary>
		private string Groff(string name, params string[] pages)
		{
			Run("sh", "-c \"groff -Tpdf > " + F(name) + "\"", string.Join("\n.bp\n", pages) + "\n");
			return F(name);
		}

		[Fact]
		public void CreateAndSave_PagesSizeInformationAndCompression()
		{
			PdfDocument document = new PdfDocument();
			document.PageSettings.Orientation = PdfPageOrientation.Landscape;
			document.DocumentInformation.Title = "Report";
			document.DocumentInformation.Author = "Valrozo";
			document.Pages.Add();
			new PdfTextFragment("first", Helvetica()).Draw(document.Pages.Add());
			document.CompressionLevel = PdfCompressionLevel.Best;
			document.Save(F("created.pdf"));
			Assert.Contains("No syntax or stream encoding errors", Run("qpdf", "--check " + F("created.pdf")));
			string info = Run("pdfinfo", F("created.pdf"));
			Assert.Contains("Pages:           2", info);
			Assert.Contains("Page size:       842 x 595", info);
			Assert.Contains("Title:           Report", info);
			Assert.Contains("Author:          Valrozo", info);
			Assert.Contains("/FlateDecode", File.ReadAllText(F("created.pdf"), Encoding.GetEncoding(28591)));
			PdfDocument plain = new PdfDocument();
			plain.CompressionLevel = PdfCompressionLevel.None;
			PdfTextParagraph section = new PdfTextParagraph();
			section.Fragments.Add(new PdfTextFragment("SECTION", Helvetica()));
			plain.Sections.Add(section);
			using (MemoryStream stream = new MemoryStream())
			{
				// Saving an empty document adds the blank page it needs, which stays in Pages.
				plain.Save(stream);
				Assert.Single(plain.Pages);
				Assert.DoesNotContain("/FlateDecode", Encoding.GetEncoding(28591).GetString(stream.ToArray()));
			}
			// A second save draws the section no second time, and a section added since once.
			PdfTextParagraph later = new PdfTextParagraph();
			later.Fragments.Add(new PdfTextFragment("LATER", Helvetica()));
			plain.Sections.Add(later);
			plain.Save(F("created-again.pdf"));
			string again = File.ReadAllText(F("created-again.pdf"), Encoding.GetEncoding(28591));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(again, @"\(SECTION\) Tj"));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(again, @"\(LATER\) Tj"));
		}

		[Fact]
		public void ParagraphFlowsOverPages_AndReadsBackInOrder()
		{
			string text = string.Join(" ", Enumerable.Range(0, 3000).Select(i => "word" + i));
			PdfDocument document = new PdfDocument();
			PdfTextParagraph paragraph = new PdfTextParagraph();
			paragraph.Fragments.Add(new PdfTextFragment(text, Helvetica(11), new PdfSolidBrush(Color.Red)));
			paragraph.Fragments.Add(new PdfTextFragment(" end", Helvetica(16)));
			paragraph.Draw(document.Pages.Add());
			document.Save(F("paragraph.pdf"));
			Assert.True(int.Parse(System.Text.RegularExpressions.Regex.Match(Run("pdfinfo", F("paragraph.pdf")), @"Pages:\s+(\d+)").Groups[1].Value) >= 2);
			Assert.Contains(text + " end", Words(Run("pdftotext", F("paragraph.pdf") + " -")));
			Assert.Matches(@"Helvetica\s+Type 1\s+WinAnsi\s+no", Run("pdffonts", F("paragraph.pdf")));
			using (PdfTextReader reader = new PdfTextReader(F("paragraph.pdf")))
			{
				Assert.Contains(text + " end", Words(reader.ReadToEnd()));
			}
			// The red brush of the paragraph's fragment reaches the page.
			Run("pdftoppm", "-r 50 -png -f 1 -l 1 " + F("paragraph.pdf") + " " + F("paragraph"));
			using (Bitmap page = new Bitmap(Directory.GetFiles(dir, "paragraph*.png")[0]))
			{
				bool red = false;
				for (int y = 40; y < page.Height && !red; y++)
				{
					for (int x = 0; x < page.Width && !red; x++)
					{
						Color c = page.GetPixel(x, y);
						red = c.R > 200 && c.G < 80 && c.B < 80;
					}
				}
				Assert.True(red);
			}
		}

		[Fact]
		public void ParagraphOfSeveralFragmentsFlowsOnLineAfterLine()
		{
			// Each later fragment starts on the line where the one before ended; its text goes on
			// below at full width, and the third, taller than that line, stays on the same page.
			string words = string.Join(" ", Enumerable.Range(1, 300).Select(i => "word" + i)) + " ";
			PdfDocument document = new PdfDocument();
			PdfTextParagraph paragraph = new PdfTextParagraph();
			paragraph.Fragments.Add(new PdfTextFragment("STARTFRAG one ", Helvetica()));
			paragraph.Fragments.Add(new PdfTextFragment(words, Helvetica()));
			paragraph.Fragments.Add(new PdfTextFragment("BIGGER tail words", Helvetica(20)));
			paragraph.Draw(document.Pages.Add());
			document.Save(F("fragments.pdf"));
			Assert.Contains("Pages:           1", Run("pdfinfo", F("fragments.pdf")));
			Assert.Equal("STARTFRAG one " + words + "BIGGER tail words", Words(Run("pdftotext", F("fragments.pdf") + " -")));
		}

		[Fact]
		public void TrueTypeIsEmbeddedAsSubset_CjkIsNot()
		{
			PdfDocument document = new PdfDocument();
			new PdfTextFragment("Grüße Ωμέγα", new PdfFont("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", 14f)).Draw(document.Pages.Add());
			// A System.Drawing font: its file is found through fontconfig.
			new PdfTextFragment("Fett ßü", new PdfFont(new System.Drawing.Font("DejaVu Sans", 14f, System.Drawing.FontStyle.Bold))).Draw(document.Pages.Add());
			new PdfTextFragment("日本語の文章", new PdfFont(PdfFontFamily.ChineseJapaneseKoreanFonts.HeiseiKakuGothicW5, 14f)).Draw(document.Pages.Add());
			document.Save(F("fonts.pdf"));
			string fonts = Run("pdffonts", F("fonts.pdf"));
			Assert.Matches(@"[A-Z]{6}\+DejaVuSans\s+CID TrueType\s+Identity-H\s+yes\s+yes", fonts);
			Assert.Matches(@"[A-Z]{6}\+DejaVuSans-Bold\s+CID TrueType\s+Identity-H\s+yes\s+yes", fonts);
			Assert.Matches(@"HeiseiKakuGo-W5\S*\s+CID Type 0\s+\S+\s+no", fonts);
			string text = Run("pdftotext", F("fonts.pdf") + " -");
			Assert.Contains("Grüße Ωμέγα", text);
			Assert.Contains("Fett ßü", text);
			Assert.Contains("日本語の文章", text);
			Assert.Throws<ArgumentException>(() => new PdfFont(PdfFontFamily.ChineseJapaneseKoreanFonts.HanyangSystemsShinMyeongJoMedium, 10f));
		}

		[Fact]
		public void ListsWithNumberBulletAndPictureHeadings()
		{
			PdfDocument document = new PdfDocument();
			PdfPage page = document.Pages.Add();
			PdfNumberedList numbers = new PdfNumberedList(Helvetica());
			numbers.Heading.Style = PdfNumberedHeadingStyle.RomanUpper;
			foreach (string item in new[] { "a", "b", "c" })
			{
				numbers.Items.Add(item);
			}
			numbers.Draw(page.Graphics, 0f, 0f);
			PdfBulletList bullets = new PdfBulletList(Helvetica());
			bullets.Heading.Style = PdfBulletHeadingStyle.Disk;
			bullets.Items.Add("disk");
			bullets.Draw(page.Graphics, 0f, 100f);
			using (Bitmap bitmap = new Bitmap(40, 30))
			{
				bitmap.Save(F("b.png"), System.Drawing.Imaging.ImageFormat.Png);
			}
			PdfImage image = PdfImage.FromFile(F("b.png"));
			Assert.Equal(40, image.Width);
			Assert.Equal(30, image.Height);
			PdfBulletList pictures = new PdfBulletList(Helvetica());
			pictures.Heading.Image = Image.FromFile(F("b.png"));
			pictures.Items.Add("picture");
			pictures.Draw(page.Graphics, 0f, 200f);
			document.Save(F("lists.pdf"));
			string text = Run("pdftotext", "-layout " + F("lists.pdf") + " -");
			Assert.Matches(@"I\.\s+a\s+II\.\s+b\s+III\.\s+c", text);
			Assert.Contains("ZapfDingbats", Run("pdffonts", F("lists.pdf")));
			Assert.Matches(@"image\s+40\s+30\s+rgb", Run("pdfimages", "-list " + F("lists.pdf")));
		}

		[Fact]
		public void GradientAndTilingFillsAreValid()
		{
			PdfDocument document = new PdfDocument();
			PdfTextParagraph paragraph = new PdfTextParagraph();
			paragraph.Fragments.Add(new PdfTextFragment("linear ", Helvetica(20), new PdfLinearGradientBrush(new PointF(0, 0), new PointF(200, 0), Color.Red, Color.Blue)));
			paragraph.Fragments.Add(new PdfTextFragment("radial ", Helvetica(20), new PdfRadialGradientBrush(new PointF(50, 50), 0, new PointF(50, 50), 80, Color.Green, Color.Yellow)));
			PdfTilingBrush tiling = new PdfTilingBrush(new SizeF(8, 8));
			PdfBulletList dots = new PdfBulletList(Helvetica(4));
			dots.Items.Add("x");
			dots.Draw(tiling.Graphics, 0, 0);
			paragraph.Fragments.Add(new PdfTextFragment("tiled", Helvetica(20), tiling));
			paragraph.Draw(document.Pages.Add());
			document.Save(F("fills.pdf"));
			Assert.Contains("No syntax or stream encoding errors", Run("qpdf", "--check " + F("fills.pdf")));
			Assert.DoesNotContain("Error", Run("pdftoppm", "-r 20 -png " + F("fills.pdf") + " " + F("fills")));
		}

		[Fact]
		public void AttachmentsHeadersAndViewerPreferences()
		{
			byte[] data = { 0, 1, 2, 250, 255 };
			PdfDocument document = new PdfDocument();
			document.Attachments.Add(new PdfAttachment("data.bin", data));
			PdfPageHeaderFooter odd = new PdfPageHeaderFooter(new RectangleF(0, 0, 300, 20));
			PdfBulletList oddText = new PdfBulletList(Helvetica(8));
			oddText.Items.Add("ODDHDR");
			oddText.Draw(odd.Graphics, 0, 0);
			PdfPageHeaderFooter even = new PdfPageHeaderFooter(new RectangleF(0, 0, 300, 20));
			PdfBulletList evenText = new PdfBulletList(Helvetica(8));
			evenText.Items.Add("EVENHDR");
			evenText.Draw(even.Graphics, 0, 0);
			document.OddHeader = odd;
			document.EvenHeader = even;
			document.ViewerPreferences.PageMode = PdfPageMode.UseOutlines;
			document.Pages.Add(3);
			document.Save(F("attachments.pdf"));
			Assert.Contains("1: data.bin", Run("pdfdetach", "-list " + F("attachments.pdf")));
			Run("pdfdetach", "-save 1 -o " + F("out.bin") + " " + F("attachments.pdf"));
			Assert.Equal(data, File.ReadAllBytes(F("out.bin")));
			for (int page = 1; page <= 3; page++)
			{
				Assert.Contains(page % 2 == 1 ? "ODDHDR" : "EVENHDR", Run("pdftotext", "-f " + page + " -l " + page + " " + F("attachments.pdf") + " -"));
			}
			// The band is drawn at its own width: "ODDHDR" in 8-point Helvetica is 35.104 wide.
			System.Text.RegularExpressions.Match word = System.Text.RegularExpressions.Regex.Match(Run("pdftotext", "-bbox -f 1 -l 1 " + F("attachments.pdf") + " -"), "xMin=\"([\\d.]+)\"[^>]*xMax=\"([\\d.]+)\"[^>]*>ODDHDR<");
			Assert.Equal(35.104, double.Parse(word.Groups[2].Value) - double.Parse(word.Groups[1].Value), 2);
			Assert.Contains("/PageMode /UseOutlines", Run("qpdf", "--qdf --object-streams=disable " + F("attachments.pdf") + " -"));
		}

		[Fact]
		public void EditorMergesExtractsSplitsAndOpensQpdfOutput()
		{
			string two = Groff("two.pdf", "alpha", "beta");
			string three = Groff("three.pdf", "gamma", "delta", "epsilon");
			using (PdfDocumentEditor editor = new PdfDocumentEditor(two))
			{
				editor.Merge(three);
				Assert.Equal(5, editor.PageCount);
				editor.Save(F("merged.pdf"));
				editor.Extract(new[] { 3, 0 }, F("extract.pdf"));
				editor.SplitToPages(F("out{0}.pdf"));
			}
			Assert.Contains("Pages:           5", Run("pdfinfo", F("merged.pdf")));
			Assert.Equal("delta alpha", Words(Run("pdftotext", F("extract.pdf") + " -")));
			for (int i = 0; i < 5; i++)
			{
				Assert.Contains("No syntax or stream encoding errors", Run("qpdf", "--check " + F("out" + i + ".pdf")));
			}
			Run("qpdf", "--encrypt user owner 128 --use-aes=y -- " + F("merged.pdf") + " " + F("aes.pdf"));
			using (PdfDocumentEditor editor = new PdfDocumentEditor(F("aes.pdf"), "user"))
			{
				Assert.Equal(5, editor.PageCount);
			}
			Assert.Throws<PdfException>(() => new PdfDocumentEditor(F("aes.pdf"), "wrong"));
			Run("qpdf", "--object-streams=generate " + three + " " + F("objstm.pdf"));
			using (PdfTextReader reader = new PdfTextReader(F("objstm.pdf")))
			{
				Assert.Equal("gamma delta epsilon", Words(reader.ReadToEnd()));
			}
		}

		[Fact]
		public void EditorInsertsAppendsMergesBackgroundsAndAddsActions()
		{
			string three = Groff("three.pdf", "gamma", "delta", "epsilon");
			string background = Groff("bg.pdf", ".sp 20\nBACKGROUND");
			using (PdfDocumentEditor editor = new PdfDocumentEditor(Groff("two.pdf", "alpha", "beta")))
			using (Stream stream = File.OpenRead(three))
			{
				editor.Insert(1, three, new[] { 2, 0 });
				editor.Append(stream, 1, 1);
				editor.AddOpenAction(new PdfAction(PdfNamedActionType.LastPage));
				editor.AddClosingAction(new PdfAction(PdfNamedActionType.PreviousPage));
				editor.Save(F("edited.pdf"));
			}
			Assert.Equal("alpha epsilon gamma beta delta", Words(Run("pdftotext", F("edited.pdf") + " -")));
			string catalog = Run("qpdf", "--qdf --object-streams=disable " + F("edited.pdf") + " -");
			Assert.Matches(@"/AA <<\s+/WC <<\s+/N /PrevPage\s+/S /Named", catalog);
			Assert.Matches(@"/OpenAction <<\s+/N /LastPage\s+/S /Named", catalog);
			// Each page of the range gets the background once; a location moves it (here 100 down).
			using (PdfDocumentEditor editor = new PdfDocumentEditor(three))
			using (PdfDocumentEditor source = new PdfDocumentEditor(background))
			{
				editor.MergePageAsBackground(background, 0, 0, 1);
				editor.MergePageAsBackground(source, 0, 2, 2, new PointF(0, 100));
				editor.Save(F("bg.out.pdf"));
			}
			Assert.Contains("No syntax or stream encoding errors", Run("qpdf", "--check " + F("bg.out.pdf")));
			string[] pages = Run("pdftotext", "-bbox " + F("bg.out.pdf") + " -").Split(new[] { "<page " }, StringSplitOptions.None);
			Assert.Equal(new[] { "gamma BACKGROUND", "delta BACKGROUND", "epsilon BACKGROUND" }, pages.Skip(1).Select(p => string.Join(" ", System.Text.RegularExpressions.Regex.Matches(p, ">(\\w+)</word>").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value))).ToArray());
			Assert.Contains("yMin=\"245.17", pages[1]);
			Assert.Contains("yMin=\"345.17", pages[3]);
		}

		[Fact]
		public void ReadsTextOfGroffAndGhostscriptPdf()
		{
			string groff = Groff("groff.pdf", "The quick brown fox jumps over the lazy dog.");
			using (PdfTextReader reader = new PdfTextReader(groff))
			{
				Assert.Equal(Words(Run("pdftotext", groff + " -")), Words(reader.ReadToEnd()));
			}
			File.WriteAllText(F("page.ps"), "/Times-Roman findfont 14 scalefont setfont 72 700 moveto (Ghostscript made this line) show showpage\n");
			Run("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=pdfwrite -sOutputFile=" + F("gs.pdf") + " " + F("page.ps"));
			using (PdfTextReader reader = new PdfTextReader(File.OpenRead(F("gs.pdf"))))
			{
				Assert.Equal("Ghostscript made this line", Words(reader.ReadToEnd()));
			}
		}

		[Fact]
		public void ReadsNestedStringsKernedArraysAndDecimalsUnderACommaLocale()
		{
			// One page whose content stream qpdf gives an xref: a string with balanced parentheses,
			// a TJ array with spaces between its elements, and decimal operands.
			string content = "BT /F1 12 Tf 1 0 0 1 72.5 700.25 Tm (Hello (nested) world) Tj 0 -20.5 Td [(Kern) -20 (ing) -600 (works)] TJ 0 -20 Td (Hel) Tj 18.0 0 Td (lo) Tj ET";
			File.WriteAllText(F("raw.pdf"), "%PDF-1.4\n1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n"
				+ "3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >> endobj\n"
				+ "4 0 obj << /Type /Font /Subtype /Type1 /BaseFont /Helvetica >> endobj\n5 0 obj << /Length " + content.Length + " >> stream\n" + content
				+ "\nendstream endobj\ntrailer << /Root 1 0 R /Size 6 >>\n%%EOF\n");
			Run("qpdf", F("raw.pdf") + " " + F("hand.pdf"));
			Assert.Equal("Hello (nested) world Kerning works Hello", Words(Run("pdftotext", F("hand.pdf") + " -")));
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				using (PdfTextReader reader = new PdfTextReader(F("hand.pdf")))
				{
					Assert.Equal("Hello (nested) world Kerning works Hello", Words(reader.ReadToEnd()));
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void LinkOnALoadedPageCoversItsText()
		{
			// The link's rectangle, in PDF space, reaches up to the top of the text drawn at y 100,
			// whatever the font's size.
			Page page = new global::PdfDocument(new MemoryStream(File.ReadAllBytes(Groff("link.pdf", "x")))).GetPages().GetItem(0);
			LinkTool link = new LinkTool();
			link.SetText("LINK");
			link.SetFont(new FontStyle(BlendMode.Helvetica, 10f));
			link.SetUrl("http://example.com/");
			link.PlaceLink(page.GetGraphics(), new PointF(50, 100));
			RectangleF rect = page.GetAnnotations().GetAnnotationAt(0).GetRectangle();
			Assert.Equal(page.GetSize().Height - 100, rect.Bottom, 2);
		}

		[Fact]
		public void TextFieldWithoutAppearanceGetsOneShowingItsValue()
		{
			PdfDictionary field = new PdfDictionary();
			field.Set("V", new ByteEncoding("Hello"));
			field.Set("Rect", new PdfArray(new float[] { 0, 0, 100, 20 }));
			new TextFieldWidget(field, null).UpdateAppearances();
			ContentStream normal = (ContentStream)((PdfReference)((PdfDictionary)field.Get("AP")).Get("N")).Target();
			Assert.Contains("(Hello) Tj", Encoding.GetEncoding(28591).GetString(normal.GetData()));
		}

		[Fact]
		public void Filters_LzwAndAdler32()
		{
			// The LZW example of the PDF reference: 80 0B 60 50 22 0C 0C 85 01 is "-----A---B".
			byte[] lzw = { 0x80, 0x0B, 0x60, 0x50, 0x22, 0x0C, 0x0C, 0x85, 0x01 };
			Assert.Equal("-----A---B", Encoding.ASCII.GetString(new LzwCodec().CompressBytes(lzw)));
			// The same codes without the leading clear code decode the same.
			byte[] noClear = { 0x16, 0xC0, 0xA0, 0x44, 0x18, 0x19, 0x0A, 0x02 };
			Assert.Equal("-----A---B", Encoding.ASCII.GetString(new LzwCodec().CompressBytes(noClear)));
			Assert.Equal(0x11E60398L, Adler32.Compute(Encoding.ASCII.GetBytes("Wikipedia"), 0, 9));
		}
	}
}
