/*
 * Provides the metrics and encodings for three kinds of PDF font that share the abstract Font
 * base: the standard 14 fonts measured from AFM data, TrueType fonts embedded as subsets, and CJK
 * fonts that are not embedded. A caller measures text through Width or MeasureString, turns it
 * into a Tj operand with EncodeForShow, and puts the object from GetFontObject into a page's
 * resources. For TrueType, EncodeForShow also records every glyph it emits. The font dictionary
 * stays empty until OnWriting fills it, so the subset and ToUnicode map cover all text encoded
 * before the document is written. Parsed AFM data, standard font dictionaries and opened TrueType
 * files sit in static caches, keyed by font name or path and guarded by locks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

/// <summary>
/// A font text is drawn and measured with. Metrics are in thousandths of the em; a size in points
/// turns them into points.
/// </summary>
internal abstract class Font
{
	/// <summary>
	/// The size in points; the constructor ensures it is greater than zero.
	/// </summary>
	protected float size;
	protected FontStyleFlags style;
	/// <summary>
	/// Left unset here; each subclass constructor assigns it, for instance the base font or
	/// PostScript name.
	/// </summary>
	protected string name;

	protected Font(float size, FontStyleFlags style)
	{
		// A zero or negative size is rejected, so every metric scaled by size stays positive.
		if (size <= 0f)
		{
			throw new ArgumentOutOfRangeException("size");
		}
		this.size = size;
		this.style = style;
	}

	public float Size()
	{
		return size;
	}

	public FontStyleFlags Style()
	{
		return style;
	}

	public string Name()
	{
		return name;
	}

	public bool IsBold()
	{
		return (style & FontStyleFlags.Bold) != 0;
	}

	public bool IsItalic()
	{
		return (style & FontStyleFlags.Italic) != 0;
	}

	public bool IsUnderline()
	{
		return (style & FontStyleFlags.Underline) != 0;
	}

	public bool IsStrikeout()
	{
		return (style & FontStyleFlags.Strikeout) != 0;
	}

	/// <summary>
	/// The line height: ascent, descent and line gap at this size.
	/// </summary>
	public float Height()
	{
		// The unit metrics are summed and scaled once. For example, with AscentUnits 800,
		// DescentUnits 200, no line gap and size 12, the result is (800 + 200) * 12 / 1000 = 12
		// points.
		return (AscentUnits + DescentUnits + LineGapUnits) * size / 1000f;
	}

	/// <summary>
	/// How far glyphs reach below the baseline, in points.
	/// </summary>
	public float Descent
	{
		// Subclasses report DescentUnits as a positive number, so this value is positive as well.
		get { return DescentUnits * size / 1000f; }
	}

	internal float Ascent()
	{
		return AscentUnits * size / 1000f;
	}

	internal abstract float AscentUnits { get; }

	internal abstract float DescentUnits { get; }

	/// <summary>
	/// Only TrueTypeFontImpl overrides this. The other fonts add no gap between lines.
	/// </summary>
	internal virtual float LineGapUnits
	{
		get { return 0f; }
	}

	/// <summary>
	/// The advance of a character in thousandths of the em.
	/// </summary>
	internal abstract float CharWidth(char c);

	/// <summary>
	/// The font object for a page's resources.
	/// </summary>
	internal abstract object GetFontObject();

	/// <summary>
	/// The text as a PDF string operand for Tj.
	/// </summary>
	internal abstract string EncodeForShow(string text);

	/// <summary>
	/// True when EncodeForShow writes one byte per character. The Unicode TrueType font and the CJK
	/// font override it to return false.
	/// </summary>
	internal virtual bool IsSingleByte()
	{
		return true;
	}

	/// <summary>
	/// Sums the per-character unit widths, then scales once by size. Two characters of 500 units
	/// each at size 10 give 1000 * 10 / 1000 = 10 points. There is no kerning, and text must not be
	/// null, because foreach over null throws.
	/// </summary>
	internal float Width(string text)
	{
		float total = 0f;
		foreach (char c in text)
		{
			total += CharWidth(c);
		}
		return total * size / 1000f;
	}

	public SizeF MeasureString(string text)
	{
		// A null text counts as empty, so its width is 0 but its height is still one line.
		return new SizeF(Width(text ?? string.Empty), Height());
	}

	public SizeF Measure(string text)
	{
		return MeasureString(text);
	}

	/// <summary>
	/// The size text takes when wrapped to the width of layoutArea (no wrapping when it is 0).
	/// </summary>
	public SizeF MeasureString(string text, SizeF layoutArea, StringFormat format)
	{
		// A layout width of zero or less becomes float.MaxValue, so the text then breaks only
		// where TextMeasurer.BreakLines breaks it without a width limit. The result is the widest
		// line by the lines' count times TextMeasurer's line height.
		List<string> lines = TextMeasurer.BreakLines(text ?? string.Empty, this, format, layoutArea.Width > 0f ? layoutArea.Width : float.MaxValue);
		float width = 0f;
		foreach (string line in lines)
		{
			width = Math.Max(width, TextMeasurer.Width(line, this, format));
		}
		return new SizeF(width, lines.Count * TextMeasurer.LineHeight(this, format));
	}

	protected static string Literal(byte[] bytes)
	{
		// Writes the bytes as a PDF string through ByteEncoding and a Serializer on a memory
		// stream, then reads them back with Serializer.Latin1 so they can be returned as a string.
		using (MemoryStream stream = new MemoryStream())
		{
			new ByteEncoding(bytes, false).a(new Serializer(stream));
			return Serializer.Latin1.GetString(stream.ToArray());
		}
	}
}

/// <summary>
/// One of the standard 14 fonts, not embedded. Widths come from the Adobe AFM files; text fonts use
/// WinAnsiEncoding, Symbol and ZapfDingbats their built-in encodings.
/// </summary>
internal class FontStyle : Font
{
	/// <summary>
	/// One dictionary per base font name, shared by every FontStyle instance, so all pages
	/// reference the same object. Access is locked.
	/// </summary>
	private static Dictionary<string, PdfDictionary> dictionaries = new Dictionary<string, PdfDictionary>();
	/// <summary>
	/// Parsed AFM data per base font name. Each AFM resource is parsed only once per process.
	/// </summary>
	private static Dictionary<string, AfmMetrics> metrics = new Dictionary<string, AfmMetrics>();
	/// <summary>
	/// Windows code page 1252 with "?" as fallback, so any character outside it is encoded and
	/// measured as "?".
	/// </summary>
	private static readonly Encoding WinAnsi = Encoding.GetEncoding(1252, new EncoderReplacementFallback("?"), new DecoderReplacementFallback("?"));
	private BlendMode family;
	private AfmMetrics afm;

	public FontStyle(BlendMode family, float size) : this(family, size, FontStyleFlags.Regular)
	{
	}

	public FontStyle(BlendMode family, float size, FontStyleFlags style) : base(size, style)
	{
		this.family = family;
		// The name depends only on the family and the bold and italic bits. Underline and
		// strikeout do not change which metrics or font are used.
		name = BaseFontName(family, style);
		lock (metrics)
		{
			if (!metrics.TryGetValue(name, out afm))
			{
				// Resource keys use '_' in place of '-'; for example, "Times-Bold" is looked up as
				// "Times_Bold". PdfAfmResource.GetObject turns it back.
				afm = new AfmMetrics((byte[])Valrozo.Documents.Pdf.Resources.PdfAfmResource.ResourceManager.GetObject(name.Replace('-', '_')));
				metrics[name] = afm;
			}
		}
	}

	/// <summary>
	/// Builds the standard base font name. For example, TimesRoman with bold and italic gives
	/// "Times-BoldItalic", and Courier with italic gives "Courier-Oblique". Symbol and ZapfDingbats
	/// ignore the style, and any other family becomes a Helvetica variant.
	/// </summary>
	private static string BaseFontName(BlendMode family, FontStyleFlags style)
	{
		bool bold = (style & FontStyleFlags.Bold) != 0;
		bool italic = (style & FontStyleFlags.Italic) != 0;
		switch (family)
		{
		case BlendMode.Courier:
			return "Courier" + (bold ? (italic ? "-BoldOblique" : "-Bold") : (italic ? "-Oblique" : string.Empty));
		case BlendMode.TimesRoman:
			return "Times-" + (bold ? (italic ? "BoldItalic" : "Bold") : (italic ? "Italic" : "Roman"));
		case BlendMode.Symbol:
			return "Symbol";
		case BlendMode.ZapfDingbats:
			return "ZapfDingbats";
		default:
			return "Helvetica" + (bold ? (italic ? "-BoldOblique" : "-Bold") : (italic ? "-Oblique" : string.Empty));
		}
	}

	private bool IsSymbolic
	{
		get { return family == BlendMode.Symbol || family == BlendMode.ZapfDingbats; }
	}

	internal override float AscentUnits
	{
		get { return afm.Ascender; }
	}

	internal override float DescentUnits
	{
		// AFM descenders are negative below the baseline; the sign is flipped to match the
		// positive DescentUnits contract.
		get { return -afm.Descender; }
	}

	internal override float CharWidth(char c)
	{
		if (IsSymbolic)
		{
			// Symbolic fonts are measured by the low byte of the character, the same byte
			// EncodeForShow writes for it.
			return afm.WidthOfCode(c & 0xff);
		}
		// Looks up the width by glyph name first. If the name is missing or unknown to the AFM, it
		// falls back to the width of the character's code-page 1252 byte, which is the code of "?"
		// when the character cannot be mapped.
		string glyph = GlyphNameMap.UnicodeToGlyphName(c.ToString());
		float width, height;
		if (glyph != null && afm.TryGetMetrics(glyph, out width, out height))
		{
			return width;
		}
		byte[] code = WinAnsi.GetBytes(c.ToString());
		return afm.WidthOfCode(code[0]);
	}

	internal override object GetFontObject()
	{
		// Locked because the cache is static and shared across documents that use the same base
		// font.
		lock (dictionaries)
		{
			PdfDictionary font;
			if (!dictionaries.TryGetValue(name, out font))
			{
				font = new PdfDictionary();
				font.SetName("Type", "Font");
				font.SetName("Subtype", "Type1");
				font.SetName("BaseFont", name);
				// Symbol and ZapfDingbats get no Encoding entry, so viewers use the font's
				// built-in encoding.
				if (!IsSymbolic)
				{
					font.SetName("Encoding", "WinAnsiEncoding");
				}
				dictionaries[name] = font;
			}
			return font;
		}
	}

	internal override string EncodeForShow(string text)
	{
		byte[] bytes;
		if (IsSymbolic)
		{
			// Each character is cut to its low byte, so only codes below 256 keep their value.
			bytes = new byte[text.Length];
			for (int i = 0; i < text.Length; i++)
			{
				bytes[i] = (byte)text[i];
			}
		}
		else
		{
			// Characters outside code page 1252 become "?" here, matching the fallback in
			// CharWidth.
			bytes = WinAnsi.GetBytes(text);
		}
		return Literal(bytes);
	}
}

/// <summary>
/// Reads an AFM file: the width and box of each glyph by name and code, and the ascender,
/// descender, cap height and x height. Blank lines are skipped.
/// </summary>
internal class AfmMetrics
{
	/// <summary>
	/// Glyph name mapped to { width, box height } from each character metric line.
	/// </summary>
	private Dictionary<string, float[]> glyphs = new Dictionary<string, float[]>();
	/// <summary>
	/// Character code mapped to width. Glyphs with code -1 (unencoded) are not stored here.
	/// </summary>
	private Dictionary<int, float> codes = new Dictionary<int, float>();
	internal float Ascender;
	internal float Descender;
	internal float CapHeight;
	internal float XHeight;
	/// <summary>
	/// FontBBox values in the order llx, lly, urx, ury. They are used only when the file gives no
	/// ascender or descender.
	/// </summary>
	private float[] box = new float[4];

	public AfmMetrics(byte[] data)
	{
		using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.ASCII))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
				{
					continue;
				}
				// Lines starting with "C " are character metric lines. Every other line is split
				// into a keyword and values, and unknown keywords are ignored.
				if (line.StartsWith("C "))
				{
					ReadMetric(line);
					continue;
				}
				string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				switch (parts[0])
				{
				case "Ascender":
					Ascender = Number(parts[1]);
					break;
				case "Descender":
					Descender = Number(parts[1]);
					break;
				case "CapHeight":
					CapHeight = Number(parts[1]);
					break;
				case "XHeight":
					XHeight = Number(parts[1]);
					break;
				case "FontBBox":
					for (int i = 0; i < 4; i++)
					{
						box[i] = Number(parts[i + 1]);
					}
					break;
				}
			}
		}
		// When neither Ascender nor Descender was read, the top and bottom of the font box stand
		// in for them.
		if (Ascender == 0f && Descender == 0f)
		{
			Ascender = box[3];
			Descender = box[1];
		}
		// A missing cap height falls back to the ascender, so TryGetMetrics never reports zero
		// height for a font that has an ascender.
		if (CapHeight == 0f)
		{
			CapHeight = Ascender;
		}
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private void ReadMetric(string line)
	{
		int code = -1;
		float width = 0f;
		string glyph = null;
		float height = 0f;
		// A metric line is a list of "key values" pairs separated by ';'. For example, "C 65 ; WX
		// 600 ; N A ; B 10 0 590 700 ;" gives code 65, width 600, name A and height 700 - 0 = 700.
		foreach (string item in line.Split(';'))
		{
			string[] parts = item.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Skips the empty item after the trailing ';' and any pair with no value.
			if (parts.Length < 2)
			{
				continue;
			}
			switch (parts[0])
			{
			case "C":
				code = int.Parse(parts[1], CultureInfo.InvariantCulture);
				break;
			case "WX":
				width = Number(parts[1]);
				break;
			case "N":
				glyph = parts[1];
				break;
			case "B":
				if (parts.Length >= 5)
				{
					// The box is llx lly urx ury, so the height is ury minus lly.
					height = Number(parts[4]) - Number(parts[2]);
				}
				break;
			}
		}
		if (glyph != null)
		{
			// If a glyph name appears twice, the later line wins.
			glyphs[glyph] = new float[] { width, height };
		}
		if (code >= 0)
		{
			// Unencoded glyphs (C -1) are reachable only by name, through TryGetMetrics.
			codes[code] = width;
		}
	}

	/// <summary>
	/// The width and height of a glyph; false, with zeros, for a name the file does not have.
	/// </summary>
	public bool TryGetMetrics(string glyphName, out float width, out float height)
	{
		float[] metric;
		if (glyphName != null && glyphs.TryGetValue(glyphName, out metric))
		{
			width = metric[0];
			// The reported height is always the font's cap height, not the per-glyph box height
			// stored in metric[1].
			height = CapHeight;
			return true;
		}
		width = 0f;
		height = 0f;
		return false;
	}

	internal float WidthOfCode(int code)
	{
		float width;
		if (codes.TryGetValue(code, out width))
		{
			return width;
		}
		// An unknown code takes the width of code 32 if the file has it, or 500 otherwise.
		return codes.TryGetValue(32, out width) ? width : 500f;
	}
}

/// <summary>
/// A TrueType font read from its file and embedded as a subset. A Unicode font is a Type0 font
/// (Identity-H, glyph ids as codes) with a ToUnicode map; otherwise it is a simple TrueType font
/// with WinAnsiEncoding. The subset keeps the glyph ids and empties the glyphs not used.
/// </summary>
internal class TrueTypeFontImpl : Font
{
	/// <summary>
	/// True writes a Type0 font whose codes are 2-byte glyph ids. False writes a simple TrueType
	/// font with code-page 1252 bytes.
	/// </summary>
	private bool unicode;
	private TrueTypeFile file;
	/// <summary>
	/// Glyph id mapped to the character it was encoded from. The keys decide which glyphs the
	/// subset keeps, and the values feed the ToUnicode map.
	/// </summary>
	private Dictionary<int, char> used = new Dictionary<int, char>();
	/// <summary>
	/// Created on first request and left empty until OnWriting fills it.
	/// </summary>
	private PdfDictionary fontDictionary;
	private static readonly Encoding WinAnsi = Encoding.GetEncoding(1252, new EncoderReplacementFallback("?"), new DecoderReplacementFallback("?"));

	public TrueTypeFontImpl(System.Drawing.Font font) : this(font, font.SizeInPoints, true)
	{
	}

	public TrueTypeFontImpl(System.Drawing.Font font, bool unicode) : this(font, font.SizeInPoints, unicode)
	{
	}

	public TrueTypeFontImpl(System.Drawing.Font font, float size) : this(font, size, true)
	{
	}

	/// <summary>
	/// The System.Drawing style bits are cast straight to FontStyleFlags. The font file is found by
	/// family name and the bold and italic flags.
	/// </summary>
	public TrueTypeFontImpl(System.Drawing.Font font, float size, bool unicode) : base(size, (FontStyleFlags)(int)font.Style)
	{
		this.unicode = unicode;
		file = TrueTypeFile.Open(FindFile(font.FontFamily.Name, font.Bold, font.Italic));
		name = file.PostScriptName;
	}

	public TrueTypeFontImpl(string fontFile, float size) : this(fontFile, size, FontStyleFlags.Regular)
	{
	}

	public TrueTypeFontImpl(string fontFile, float size, FontStyleFlags style) : base(size, style)
	{
		unicode = true;
		// Fonts built from a file path are always written as Unicode fonts.
		file = TrueTypeFile.Open(PdfHelpers.ResolveExistingFile(fontFile));
		name = file.PostScriptName;
	}

	/// <summary>
	/// Whether the font is written as a Unicode (Type0) font.
	/// </summary>
	public bool IsUnicode()
	{
		return unicode;
	}

	/// <summary>
	/// The file of an installed font: asked of fontconfig, or found by its family name among the
	/// font folders.
	/// </summary>
	private static string FindFile(string family, bool bold, bool italic)
	{
		try
		{
			// Asks fc-match for the file of the family in the requested weight and slant. The
			// answer is taken only if the file exists, ends in .ttf or .otf, and has glyf and loca
			// tables. Any exception, including fc-match not being available, falls through to the
			// folder scan.
			ProcessStartInfo info = new ProcessStartInfo("fc-match", "-f %{file} \"" + family + ":" + (bold ? "bold" : "regular") + (italic ? ":italic" : string.Empty) + "\"");
			info.RedirectStandardOutput = true;
			info.UseShellExecute = false;
			using (Process process = Process.Start(info))
			{
				string path = process.StandardOutput.ReadToEnd().Trim();
				process.WaitForExit();
				if (path.Length > 0 && File.Exists(path) && (path.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".otf", StringComparison.OrdinalIgnoreCase)))
				{
					TrueTypeFile candidate = TrueTypeFile.Open(path);
					if (candidate.HasGlyf)
					{
						return path;
					}
				}
			}
		}
		catch (Exception)
		{
		}
		// The fonts special folder and two common Unix font folders. Entries that are empty or do
		// not exist are skipped.
		string[] folders = { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" };
		foreach (string folder in folders)
		{
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				continue;
			}
			// Only .ttf files are searched. A match needs the same family name (ignoring case) and
			// the same macStyle bold and italic bits, and files that fail to parse are skipped.
			foreach (string path in Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories))
			{
				try
				{
					TrueTypeFile candidate = TrueTypeFile.Open(path);
					if (string.Equals(candidate.FamilyName, family, StringComparison.OrdinalIgnoreCase) && candidate.Bold == bold && candidate.Italic == italic)
					{
						return path;
					}
				}
				catch (Exception)
				{
				}
			}
		}
		// Reached only when neither fc-match nor the folder scan found a file.
		throw new Valrozo.Documents.Pdf.PdfException("No TrueType file was found for the font " + family + ".");
	}

	internal override float AscentUnits
	{
		// Converts font units to thousandths of the em. For example, an ascent of 1854 with
		// UnitsPerEm 2048 gives 1854 * 1000 / 2048 ≈ 905.3.
		get { return file.Ascent * 1000f / file.UnitsPerEm; }
	}

	internal override float DescentUnits
	{
		// The hhea descent is negative, so its sign is flipped to give a positive DescentUnits.
		get { return -file.Descent * 1000f / file.UnitsPerEm; }
	}

	internal override float LineGapUnits
	{
		get { return file.LineGap * 1000f / file.UnitsPerEm; }
	}

	internal override float CharWidth(char c)
	{
		// A character missing from the cmap uses glyph 0, so its width is glyph 0's advance.
		return file.Advance(file.GlyphOf(c)) * 1000f / file.UnitsPerEm;
	}

	internal override bool IsSingleByte()
	{
		return !unicode;
	}

	internal override string EncodeForShow(string text)
	{
		if (!unicode)
		{
			// The bytes are decoded back to characters, so a "?" replacement records the glyph of
			// "?". That way the subset holds the glyphs the bytes actually show.
			byte[] bytes = WinAnsi.GetBytes(text);
			foreach (char c in WinAnsi.GetString(bytes))
			{
				used[file.GlyphOf(c)] = c;
			}
			return Literal(bytes);
		}
		// Each character becomes its glyph id as four hex digits. For example, glyph 36 is written
		// as "0024" inside the angle brackets.
		StringBuilder hex = new StringBuilder("<");
		foreach (char c in text)
		{
			int glyph = file.GlyphOf(c);
			// The first character seen for a glyph is the one the ToUnicode map will report for
			// it.
			if (!used.ContainsKey(glyph))
			{
				used[glyph] = c;
			}
			hex.Append(glyph.ToString("X4"));
		}
		return hex.Append('>').ToString();
	}

	internal override object GetFontObject()
	{
		if (fontDictionary == null)
		{
			fontDictionary = new PdfDictionary();
			// Returns the dictionary before it has any entries, so pages can reference it while
			// text is still being encoded. OnWriting, registered as its data-changed handler,
			// supplies the entries.
			fontDictionary.AddDataChanged(new DataChangedHandler(OnWriting));
		}
		return fontDictionary;
	}

	/// <summary>
	/// Builds the font objects just before they are written, when every glyph used is known.
	/// </summary>
	private void OnWriting(object sender, WriterEventArgs e)
	{
		// The subset tag plus "+" is prefixed to the PostScript name, as PDF requires for subset
		// fonts.
		string tag = SubsetTag();
		string baseFont = tag + "+" + name;
		ContentStream program = new ContentStream();
		// Length1 is the length of the unencoded TrueType program that the subset produces.
		byte[] subset = file.Subset(used.Keys);
		program.SetData(subset);
		program.Set("Length1", subset.Length);
		PdfDictionary descriptor = new PdfDictionary();
		descriptor.SetName("Type", "FontDescriptor");
		descriptor.SetName("FontName", baseFont);
		// Flag 32 marks the font nonsymbolic, and 64 is added for italic.
		descriptor.Set("Flags", 32 + (IsItalic() ? 64 : 0));
		float scale = 1000f / file.UnitsPerEm;
		// The font box and the metrics below are scaled from font units to the thousandths PDF
		// expects.
		descriptor.Set("FontBBox", new PdfArray(new float[] { file.XMin * scale, file.YMin * scale, file.XMax * scale, file.YMax * scale }));
		descriptor.Set("ItalicAngle", new PdfInteger(file.ItalicAngle));
		descriptor.Set("Ascent", new PdfInteger(AscentUnits));
		// DescentUnits is positive, so it is negated to give PDF's negative descent.
		descriptor.Set("Descent", new PdfInteger(-DescentUnits));
		descriptor.Set("CapHeight", new PdfInteger(file.CapHeight * scale));
		descriptor.Set("StemV", 80);
		descriptor.Set("FontFile2", new PdfReference(program));
		fontDictionary.SetName("Type", "Font");
		fontDictionary.SetName("BaseFont", baseFont);
		if (!unicode)
		{
			fontDictionary.SetName("Subtype", "TrueType");
			fontDictionary.SetName("Encoding", "WinAnsiEncoding");
			// Widths cover codes 32 to 255. Each code is decoded through code page 1252 and
			// measured by its character, so the widths line up with the bytes EncodeForShow
			// writes.
			fontDictionary.Set("FirstChar", 32);
			fontDictionary.Set("LastChar", 255);
			PdfArray widths = new PdfArray();
			for (int code = 32; code <= 255; code++)
			{
				string text = WinAnsi.GetString(new byte[] { (byte)code });
				widths.Add(new PdfInteger((int)Math.Round(CharWidth(text[0]))));
			}
			fontDictionary.Set("Widths", widths);
			fontDictionary.Set("FontDescriptor", new PdfReference(descriptor));
			return;
		}
		fontDictionary.SetName("Subtype", "Type0");
		fontDictionary.SetName("Encoding", "Identity-H");
		// The Type0 font has one CIDFontType2 descendant. CIDToGIDMap is Identity because the
		// codes written are already glyph ids.
		PdfDictionary cidFont = new PdfDictionary();
		cidFont.SetName("Type", "Font");
		cidFont.SetName("Subtype", "CIDFontType2");
		cidFont.SetName("BaseFont", baseFont);
		PdfDictionary systemInfo = new PdfDictionary();
		systemInfo.Set("Registry", new ByteEncoding("Adobe"));
		systemInfo.Set("Ordering", new ByteEncoding("Identity"));
		systemInfo.Set("Supplement", 0);
		cidFont.Set("CIDSystemInfo", systemInfo);
		cidFont.Set("FontDescriptor", new PdfReference(descriptor));
		cidFont.SetName("CIDToGIDMap", "Identity");
		// One "glyph [width]" pair per used glyph, in glyph order. For example, glyph 36 with
		// advance 1366 at UnitsPerEm 2048 gives 36 [667].
		PdfArray w = new PdfArray();
		List<int> glyphs = new List<int>(used.Keys);
		glyphs.Sort();
		foreach (int glyph in glyphs)
		{
			w.Add(new PdfInteger(glyph));
			w.Add(new PdfArray(new int[] { (int)Math.Round(file.Advance(glyph) * scale) }));
		}
		cidFont.Set("W", w);
		// The array is stored first and then read back to add the descendant reference.
		fontDictionary.Set("DescendantFonts", new PdfArray());
		((PdfArray)fontDictionary.Get("DescendantFonts")).Add(new PdfReference(cidFont));
		ContentStream toUnicode = new ContentStream();
		// The ToUnicode stream maps the glyph ids in the content back to Unicode for text
		// extraction and search.
		toUnicode.SetData(Serializer.Latin1.GetBytes(ToUnicode(glyphs)));
		fontDictionary.Set("ToUnicode", new PdfReference(toUnicode));
	}

	private string ToUnicode(List<int> glyphs)
	{
		StringBuilder map = new StringBuilder();
		// The CMap declares one 2-byte code space from 0000 to FFFF, matching the four-hex-digit
		// codes EncodeForShow writes.
		map.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
		// Entries are written in blocks of at most 100, the limit for one beginbfchar section. For
		// example, 250 glyphs give blocks of 100, 100 and 50.
		for (int start = 0; start < glyphs.Count; start += 100)
		{
			int count = Math.Min(100, glyphs.Count - start);
			map.Append(count + " beginbfchar\n");
			for (int i = start; i < start + count; i++)
			{
				// Each entry maps a glyph id to the UTF-16 code of the character recorded for it,
				// both as four hex digits.
				map.Append("<" + glyphs[i].ToString("X4") + "> <" + ((int)used[glyphs[i]]).ToString("X4") + ">\n");
			}
			map.Append("endbfchar\n");
		}
		map.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
		return map.ToString();
	}

	private string SubsetTag()
	{
		// The seed comes from the name and the number of used glyphs, so the same inputs always
		// give the same six uppercase letters.
		int seed = name.GetHashCode() ^ used.Count * 7919;
		Random random = new Random(seed);
		char[] tag = new char[6];
		for (int i = 0; i < 6; i++)
		{
			tag[i] = (char)('A' + random.Next(26));
		}
		return new string(tag);
	}
}

/// <summary>
/// The tables of a TrueType file that measuring and subsetting need, read with the TrueType table
/// structs: head, hhea, hmtx, maxp, cmap (formats 4 and 12), name, OS/2, post, loca and glyf.
/// </summary>
internal class TrueTypeFile
{
	/// <summary>
	/// The whole font file. The table directory and every read go by offsets into this array.
	/// </summary>
	private byte[] data;
	/// <summary>
	/// Table tag mapped to { offset, length } from the table directory.
	/// </summary>
	private Dictionary<string, int[]> tables = new Dictionary<string, int[]>();
	/// <summary>
	/// Files are cached by path for the life of the process, so TrueTypeFontImpl instances for the
	/// same file share one parsed TrueTypeFile.
	/// </summary>
	private static Dictionary<string, TrueTypeFile> opened = new Dictionary<string, TrueTypeFile>();
	private ushort[] advances;
	private int glyphCount;
	/// <summary>
	/// Unicode code mapped to glyph id. Only codes up to 0xFFFF are kept.
	/// </summary>
	private Dictionary<int, int> cmap = new Dictionary<int, int>();
	private GlyphMetrics metrics;
	private FontHeader os2;
	/// <summary>
	/// True when loca holds 32-bit offsets, false for 16-bit offsets stored halved.
	/// </summary>
	private bool longLoca;
	internal int UnitsPerEm;
	internal string PostScriptName = "Font";
	internal string FamilyName = string.Empty;
	internal bool Bold;
	internal bool Italic;

	/// <summary>
	/// Locked so concurrent opens of the same path share one instance. A file that fails to parse
	/// is not cached.
	/// </summary>
	internal static TrueTypeFile Open(string path)
	{
		lock (opened)
		{
			TrueTypeFile file;
			if (!opened.TryGetValue(path, out file))
			{
				file = new TrueTypeFile(File.ReadAllBytes(path));
				opened[path] = file;
			}
			return file;
		}
	}

	private TrueTypeFile(byte[] data)
	{
		this.data = data;
		// numTables is at offset 4. Directory records are 16 bytes from offset 12: tag, checksum,
		// offset and length.
		int count = U16(4);
		for (int i = 0; i < count; i++)
		{
			int entry = 12 + 16 * i;
			string tag = Encoding.ASCII.GetString(data, entry, 4);
			tables[tag] = new int[] { (int)U32(entry + 8), (int)U32(entry + 12) };
		}
		int head = Table("head");
		// head fields: unitsPerEm at 18, the bounding box at 36 to 42, macStyle at 44 and
		// indexToLocFormat at 50.
		UnitsPerEm = U16(head + 18);
		metrics.MinX = S16(head + 36);
		metrics.MinY = S16(head + 38);
		metrics.MaxX = S16(head + 40);
		metrics.MaxY = S16(head + 42);
		int macStyle = U16(head + 44);
		longLoca = S16(head + 50) == 1;
		int hhea = Table("hhea");
		metrics.Ascent = S16(hhea + 4);
		metrics.Descent = S16(hhea + 6);
		metrics.LineGap = S16(hhea + 8);
		// numberOfHMetrics. Glyphs past the last long metric reuse its advance; for example, with
		// 3 long metrics, glyph 5 reads hmtx + 8.
		int longMetrics = U16(hhea + 34);
		glyphCount = U16(Table("maxp") + 4);
		advances = new ushort[glyphCount];
		int hmtx = Table("hmtx");
		for (int g = 0; g < glyphCount; g++)
		{
			advances[g] = (ushort)U16(hmtx + 4 * Math.Min(g, longMetrics - 1));
		}
		if (tables.ContainsKey("OS/2"))
		{
			int table = Table("OS/2");
			os2.Version = (ushort)U16(table);
			os2.WeightClass = (ushort)U16(table + 4);
			os2.Selection = (ushort)U16(table + 62);
			os2.TypoAscender = S16(table + 68);
			os2.TypoDescender = S16(table + 70);
			// sCapHeight exists only from OS/2 version 2, at offset 88; older tables leave it 0.
			os2.CapHeight = os2.Version >= 2 ? S16(table + 88) : (short)0;
		}
		// Falls back to the hhea ascent when OS/2 gives no cap height.
		metrics.CapHeight = os2.CapHeight != 0 ? os2.CapHeight : metrics.Ascent;
		if (tables.ContainsKey("post"))
		{
			int post = Table("post");
			// italicAngle is a 16.16 fixed number. For example, -12.5 is stored as 0xFFF3 then
			// 0x8000, which gives -13 + 32768 / 65536 = -12.5.
			metrics.ItalicAngle = S16(post + 4) + U16(post + 6) / 65536f;
		}
		// macStyle bit 0 is bold and bit 1 is italic. These bits drive the folder scan's style
		// match.
		Bold = (macStyle & 1) != 0;
		Italic = (macStyle & 2) != 0;
		ReadNames();
		ReadCmap();
	}

	internal bool HasGlyf
	{
		get { return tables.ContainsKey("glyf") && tables.ContainsKey("loca"); }
	}

	internal short Ascent { get { return metrics.Ascent; } }
	internal short Descent { get { return metrics.Descent; } }
	internal short LineGap { get { return metrics.LineGap; } }
	internal short CapHeight { get { return metrics.CapHeight; } }
	internal short XMin { get { return metrics.MinX; } }
	internal short YMin { get { return metrics.MinY; } }
	internal short XMax { get { return metrics.MaxX; } }
	internal short YMax { get { return metrics.MaxY; } }
	internal float ItalicAngle { get { return metrics.ItalicAngle; } }

	private int Table(string tag)
	{
		int[] entry;
		if (!tables.TryGetValue(tag, out entry))
		{
			throw new Valrozo.Documents.Pdf.PdfException("The font has no " + tag + " table.");
		}
		return entry[0];
	}

	private int U16(int at)
	{
		// TrueType data is big-endian.
		return (data[at] << 8) | data[at + 1];
	}

	private short S16(int at)
	{
		// Reinterprets the 16 bits as signed; for example, 0xFFF3 becomes -13.
		return (short)U16(at);
	}

	private uint U32(int at)
	{
		return (uint)((data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3]);
	}

	private void ReadNames()
	{
		if (!tables.ContainsKey("name"))
		{
			return;
		}
		int table = Table("name");
		int count = U16(table + 2);
		// Name strings are stored at this offset from the table start, and each record's offset is
		// relative to it.
		int strings = table + U16(table + 4);
		for (int i = 0; i < count; i++)
		{
			int at = table + 6 + 12 * i;
			NameTable record = new NameTable();
			record.PlatformId = (ushort)U16(at);
			record.EncodingId = (ushort)U16(at + 2);
			record.NameId = (ushort)U16(at + 6);
			record.Length = (ushort)U16(at + 8);
			record.Offset = (ushort)U16(at + 10);
			// Platforms 0 and 3 store names as UTF-16BE; every other platform is read as ASCII.
			bool wide = record.PlatformId == 3 || record.PlatformId == 0;
			record.Value = wide ? Encoding.BigEndianUnicode.GetString(data, strings + record.Offset, record.Length) : Encoding.ASCII.GetString(data, strings + record.Offset, record.Length);
			// Name id 6 is the PostScript name and id 1 the family name. A wide record always
			// overwrites, and an ASCII record is used only while nothing has been set yet.
			if (record.NameId == 6 && (wide || PostScriptName == "Font"))
			{
				PostScriptName = record.Value.Replace(" ", string.Empty);
			}
			if (record.NameId == 1 && (wide || FamilyName.Length == 0))
			{
				FamilyName = record.Value;
			}
		}
	}

	private void ReadCmap()
	{
		int table = Table("cmap");
		int count = U16(table + 2);
		int best = -1;
		int bestFormat = 0;
		for (int i = 0; i < count; i++)
		{
			int platform = U16(table + 4 + 8 * i);
			int encoding = U16(table + 6 + 8 * i);
			int offset = table + (int)U32(table + 8 + 8 * i);
			int format = U16(offset);
			// Accepts platform 0, or platform 3 with encoding 1 or 10. Format 12 is preferred over
			// format 4, and among equals the last subtable wins.
			bool unicodeTable = platform == 0 || platform == 3 && (encoding == 1 || encoding == 10);
			if (unicodeTable && (format == 12 || format == 4 && bestFormat != 12))
			{
				best = offset;
				bestFormat = format;
			}
		}
		if (best < 0)
		{
			return;
		}
		if (bestFormat == 12)
		{
			// Format 12 groups start at +16, 12 bytes each: start code, end code, start glyph. For
			// example, a group 0x41 to 0x43 starting at glyph 36 maps 0x42 to 37, and codes above
			// 0xFFFF are dropped.
			int groups = (int)U32(best + 12);
			for (int g = 0; g < groups; g++)
			{
				int at = best + 16 + 12 * g;
				uint start = U32(at), end = U32(at + 4), glyph = U32(at + 8);
				for (uint c = start; c <= end && c <= 0xffff; c++)
				{
					cmap[(int)c] = (int)(glyph + c - start);
				}
			}
			return;
		}
		TrueTypeTables format4 = new TrueTypeTables();
		format4.Format = (ushort)U16(best);
		format4.SegCountX2 = (ushort)U16(best + 6);
		int segments = format4.SegCountX2 / 2;
		format4.EndCodes = new ushort[segments];
		format4.StartCodes = new ushort[segments];
		format4.IdDeltas = new ushort[segments];
		format4.IdRangeOffsets = new ushort[segments];
		// Format 4 arrays follow the header: endCode at +14, then a 2-byte pad, then startCode,
		// idDelta and idRangeOffset, each segCount entries long.
		int ends = best + 14, starts = ends + 2 * segments + 2, deltas = starts + 2 * segments, ranges = deltas + 2 * segments;
		for (int s = 0; s < segments; s++)
		{
			format4.EndCodes[s] = (ushort)U16(ends + 2 * s);
			format4.StartCodes[s] = (ushort)U16(starts + 2 * s);
			format4.IdDeltas[s] = (ushort)U16(deltas + 2 * s);
			format4.IdRangeOffsets[s] = (ushort)U16(ranges + 2 * s);
		}
		for (int s = 0; s < segments; s++)
		{
			// The final 0xFFFF code is not mapped.
			for (int c = format4.StartCodes[s]; c <= format4.EndCodes[s] && c != 0xffff; c++)
			{
				int glyph;
				if (format4.IdRangeOffsets[s] == 0)
				{
					// The delta is added modulo 65536. For example, code 0x41 with delta 0xFFE3
					// gives (65 + 65507) & 0xFFFF = 36.
					glyph = (c + format4.IdDeltas[s]) & 0xffff;
				}
				else
				{
					// idRangeOffset counts bytes from its own slot into the glyph id array. A
					// glyph of 0 stays 0, and reads beyond the file give 0.
					int at = ranges + 2 * s + format4.IdRangeOffsets[s] + 2 * (c - format4.StartCodes[s]);
					glyph = at + 1 < data.Length ? U16(at) : 0;
					if (glyph != 0)
					{
						glyph = (glyph + format4.IdDeltas[s]) & 0xffff;
					}
				}
				cmap[c] = glyph;
			}
		}
	}

	internal int GlyphOf(char c)
	{
		int glyph;
		// Unmapped characters give glyph 0.
		return cmap.TryGetValue(c, out glyph) ? glyph : 0;
	}

	internal int Advance(int glyph)
	{
		// Glyph ids outside the table give an advance of 0.
		return glyph < advances.Length ? advances[glyph] : 0;
	}

	private int GlyphOffset(int glyph)
	{
		int loca = Table("loca");
		// A short loca stores offsets divided by two, so they are doubled here.
		return longLoca ? (int)U32(loca + 4 * glyph) : U16(loca + 2 * glyph) * 2;
	}

	/// <summary>
	/// The font file with only the glyphs used (and the glyphs their composites use) left in
	/// glyf; every glyph keeps its id.
	/// </summary>
	internal byte[] Subset(IEnumerable<int> usedGlyphs)
	{
		// A font without glyf and loca is embedded whole.
		if (!HasGlyf)
		{
			return data;
		}
		int glyf = Table("glyf");
		HashSet<int> keep = new HashSet<int>(usedGlyphs);
		// Glyph 0 is always kept.
		keep.Add(0);
		Queue<int> pending = new Queue<int>(keep);
		while (pending.Count > 0)
		{
			int glyph = pending.Dequeue();
			if (glyph >= glyphCount)
			{
				continue;
			}
			int start = glyf + GlyphOffset(glyph), end = glyf + GlyphOffset(glyph + 1);
			// A negative contour count marks a composite glyph, whose component records start
			// after the 10-byte glyph header. Each component it names is kept and queued, so
			// nested composites are followed too.
			if (end - start >= 10 && S16(start) < 0)
			{
				int at = start + 10;
				while (true)
				{
					// Each component record holds flags, a glyph index and arguments (4 bytes when
					// bit 0x01 is set, else 2). Then comes a transform of 2, 4 or 8 bytes for bit
					// 0x08, 0x40 or 0x80, and bit 0x20 means more components follow.
					int flags = U16(at);
					int component = U16(at + 2);
					if (keep.Add(component))
					{
						pending.Enqueue(component);
					}
					at += 4 + ((flags & 1) != 0 ? 4 : 2);
					at += (flags & 8) != 0 ? 2 : (flags & 0x40) != 0 ? 4 : (flags & 0x80) != 0 ? 8 : 0;
					if ((flags & 0x20) == 0)
					{
						break;
					}
				}
			}
		}
		MemoryStream newGlyf = new MemoryStream();
		uint[] newLoca = new uint[glyphCount + 1];
		for (int g = 0; g < glyphCount; g++)
		{
			// Every glyph id keeps a loca entry. A glyph that is not kept gets the same offset as
			// the next, so it is empty but ids do not shift.
			newLoca[g] = (uint)newGlyf.Length;
			if (keep.Contains(g))
			{
				int start = GlyphOffset(g), end = GlyphOffset(g + 1);
				newGlyf.Write(data, glyf + start, Math.Max(0, end - start));
				// Each kept glyph is padded to a 4-byte boundary.
				while (newGlyf.Length % 4 != 0)
				{
					newGlyf.WriteByte(0);
				}
			}
		}
		newLoca[glyphCount] = (uint)newGlyf.Length;
		MemoryStream locaStream = new MemoryStream();
		foreach (uint offset in newLoca)
		{
			// loca is always written with 32-bit offsets, which is why head is switched to the
			// long format below.
			locaStream.Write(new byte[] { (byte)(offset >> 24), (byte)(offset >> 16), (byte)(offset >> 8), (byte)offset }, 0, 4);
		}
		Dictionary<string, byte[]> output = new Dictionary<string, byte[]>();
		// Only these tables are copied into the subset; any others are left out. "cvt " has a
		// trailing space as part of its tag.
		foreach (string tag in new string[] { "head", "hhea", "hmtx", "maxp", "cvt ", "fpgm", "prep", "OS/2", "post", "name", "cmap" })
		{
			int[] entry;
			if (tables.TryGetValue(tag, out entry))
			{
				byte[] bytes = new byte[entry[1]];
				Array.Copy(data, entry[0], bytes, 0, entry[1]);
				output[tag] = bytes;
			}
		}
		output["glyf"] = newGlyf.ToArray();
		output["loca"] = locaStream.ToArray();
		byte[] headTable = output["head"];
		// indexToLocFormat is set to 1 to match the long loca, and checkSumAdjustment at bytes 8
		// to 11 is zeroed.
		headTable[50] = 0;
		headTable[51] = 1;
		headTable[8] = headTable[9] = headTable[10] = headTable[11] = 0;
		return Assemble(output);
	}

	private static byte[] Assemble(Dictionary<string, byte[]> output)
	{
		List<string> tags = new List<string>(output.Keys);
		// Table records are written in ordinal tag order.
		tags.Sort(string.CompareOrdinal);
		MemoryStream file = new MemoryStream();
		int count = tags.Count;
		// Finds the largest power of two not above the table count. For example, 13 tables give
		// power 8 and log 3, so searchRange is 128 and rangeShift is 208 - 128 = 80.
		int power = 1, log = 0;
		while (power * 2 <= count)
		{
			power *= 2;
			log++;
		}
		// The sfnt version 1.0 marks TrueType outlines.
		WriteU32(file, 0x00010000);
		WriteU16(file, count);
		WriteU16(file, power * 16);
		WriteU16(file, log);
		WriteU16(file, count * 16 - power * 16);
		// Tables start right after the directory, and each offset is rounded up to a multiple of
		// 4, matching the padding written below.
		int offset = 12 + 16 * count;
		foreach (string tag in tags)
		{
			byte[] table = output[tag];
			file.Write(Encoding.ASCII.GetBytes(tag), 0, 4);
			WriteU32(file, Checksum(table));
			WriteU32(file, (uint)offset);
			WriteU32(file, (uint)table.Length);
			offset += (table.Length + 3) & ~3;
		}
		foreach (string tag in tags)
		{
			byte[] table = output[tag];
			file.Write(table, 0, table.Length);
			while (file.Length % 4 != 0)
			{
				file.WriteByte(0);
			}
		}
		return file.ToArray();
	}

	private static uint Checksum(byte[] table)
	{
		// Sums the table as big-endian 32-bit words, with the last word padded with zero bytes.
		uint sum = 0;
		for (int i = 0; i < table.Length; i += 4)
		{
			uint word = 0;
			for (int k = 0; k < 4; k++)
			{
				word = (word << 8) | (i + k < table.Length ? table[i + k] : 0u);
			}
			sum += word;
		}
		return sum;
	}

	private static void WriteU16(Stream stream, int value)
	{
		stream.WriteByte((byte)(value >> 8));
		stream.WriteByte((byte)value);
	}

	private static void WriteU32(Stream stream, uint value)
	{
		WriteU16(stream, (int)(value >> 16));
		WriteU16(stream, (int)(value & 0xffff));
	}
}

/// <summary>
/// A Chinese, Japanese or Korean font that is not embedded: a Type0 font over a CIDFontType0 with
/// the Adobe character collection of its language and a UCS-2 CMap, so the codes are the text's
/// UTF-16 units.
/// </summary>
internal class CjkFontImpl : Font
{
	/// <summary>
	/// Selects both the base font name and the character collection.
	/// </summary>
	private CjkFontCode code;
	private PdfDictionary fontDictionary;

	public CjkFontImpl(CjkFontCode code, float size) : this(code, size, FontStyleFlags.Regular)
	{
	}

	public CjkFontImpl(CjkFontCode code, float size, FontStyleFlags style) : base(size, style)
	{
		this.code = code;
		switch (code)
		{
		case CjkFontCode.HeiseiKakuGothicW5:
			name = "HeiseiKakuGo-W5";
			break;
		case CjkFontCode.HeiseiMinchoW3:
			name = "HeiseiMin-W3";
			break;
		case CjkFontCode.HanyangSystemsGothicMedium:
			name = "HYGoThic-Medium";
			break;
		case CjkFontCode.HanyangSystemsShinMyeongJoMedium:
			name = "HYSMyeongJo-Medium";
			break;
		case CjkFontCode.MonotypeHeiMedium:
			name = "MHei-Medium";
			break;
		case CjkFontCode.MonotypeSungLight:
			name = "MSung-Light";
			break;
		default:
			name = "STSong-Light";
			break;
		}
	}

	/// <summary>
	/// Returns the CMap name, the collection ordering and its supplement. For example, the Japanese
	/// fonts give UniJIS-UCS2-H, Japan1 and 2, and any other code gives the GB1 values.
	/// </summary>
	private string[] Collection()
	{
		switch (code)
		{
		case CjkFontCode.HeiseiKakuGothicW5:
		case CjkFontCode.HeiseiMinchoW3:
			return new string[] { "UniJIS-UCS2-H", "Japan1", "2" };
		case CjkFontCode.HanyangSystemsGothicMedium:
		case CjkFontCode.HanyangSystemsShinMyeongJoMedium:
			return new string[] { "UniKS-UCS2-H", "Korea1", "1" };
		case CjkFontCode.MonotypeHeiMedium:
		case CjkFontCode.MonotypeSungLight:
			return new string[] { "UniCNS-UCS2-H", "CNS1", "0" };
		default:
			return new string[] { "UniGB-UCS2-H", "GB1", "2" };
		}
	}

	internal override float AscentUnits
	{
		// Fixed metrics, because no font data is read. They match the Ascent and Descent in the
		// descriptor.
		get { return 880f; }
	}

	internal override float DescentUnits
	{
		get { return 120f; }
	}

	internal override float CharWidth(char c)
	{
		// Codes below 0x80 and in 0xFF61 to 0xFF9F are half width (500); everything else is full
		// width (1000).
		return c < 0x80 || c >= 0xff61 && c <= 0xff9f ? 500f : 1000f;
	}

	internal override bool IsSingleByte()
	{
		return false;
	}

	/// <summary>
	/// Writes each UTF-16 unit as four hex digits; for example, U+65E5 becomes &lt;65E5&gt;. This
	/// matches the UCS2 CMap named in the dictionary.
	/// </summary>
	internal override string EncodeForShow(string text)
	{
		StringBuilder hex = new StringBuilder("<");
		foreach (char c in text)
		{
			hex.Append(((int)c).ToString("X4"));
		}
		return hex.Append('>').ToString();
	}

	internal override object GetFontObject()
	{
		if (fontDictionary == null)
		{
			string[] collection = Collection();
			// Style is appended to the name: ",Bold", ",Italic", or ",BoldItalic" for both. For
			// example, HeiseiMin-W3 in bold gives a Type0 BaseFont of
			// "HeiseiMin-W3,Bold-UniJIS-UCS2-H".
			string baseFont = name + (IsBold() ? ",Bold" : string.Empty) + (IsItalic() ? (IsBold() ? "Italic" : ",Italic") : string.Empty);
			fontDictionary = new PdfDictionary();
			fontDictionary.SetName("Type", "Font");
			fontDictionary.SetName("Subtype", "Type0");
			fontDictionary.SetName("BaseFont", baseFont + "-" + collection[0]);
			fontDictionary.SetName("Encoding", collection[0]);
			PdfDictionary cidFont = new PdfDictionary();
			cidFont.SetName("Type", "Font");
			cidFont.SetName("Subtype", "CIDFontType0");
			cidFont.SetName("BaseFont", baseFont);
			PdfDictionary systemInfo = new PdfDictionary();
			systemInfo.Set("Registry", new ByteEncoding("Adobe"));
			systemInfo.Set("Ordering", new ByteEncoding(collection[1]));
			systemInfo.Set("Supplement", int.Parse(collection[2], CultureInfo.InvariantCulture));
			cidFont.Set("CIDSystemInfo", systemInfo);
			PdfDictionary descriptor = new PdfDictionary();
			descriptor.SetName("Type", "FontDescriptor");
			descriptor.SetName("FontName", baseFont);
			// Flag 4 marks the font symbolic.
			descriptor.Set("Flags", 4);
			descriptor.Set("FontBBox", new PdfArray(new int[] { -200, -120, 1000, 880 }));
			descriptor.Set("ItalicAngle", 0);
			descriptor.Set("Ascent", 880);
			descriptor.Set("Descent", -120);
			descriptor.Set("CapHeight", 700);
			descriptor.Set("StemV", 80);
			cidFont.Set("FontDescriptor", new PdfReference(descriptor));
			// Every CID takes the default width of 1000, except CIDs 1 to 95, which the W array
			// sets to 500.
			cidFont.Set("DW", 1000);
			PdfArray widths = new PdfArray(new int[] { 1, 95, 500 });
			cidFont.Set("W", widths);
			PdfArray descendants = new PdfArray();
			descendants.Add(new PdfReference(cidFont));
			fontDictionary.Set("DescendantFonts", descendants);
		}
		return fontDictionary;
	}
}

namespace Valrozo.Documents.Pdf.Resources
{
	/// <summary>
	/// The Adobe Core14 AFM files, read from the manifest resources of UglyToad.PdfPig.Fonts (NuGet
	/// PdfPig). GetObject("Times_Roman") gives the bytes of Times-Roman.afm.
	/// </summary>
	internal class PdfAfmResource : ResourceManager
	{
		/// <summary>
		/// Created on first use without a lock and kept for the process.
		/// </summary>
		private static PdfAfmResource instance;
		private Assembly assembly;

		private PdfAfmResource()
		{
			// Loads the PdfPig fonts assembly by name. If it cannot be loaded, the constructor
			// throws.
			assembly = Assembly.Load("UglyToad.PdfPig.Fonts");
		}

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (instance == null)
				{
					instance = new PdfAfmResource();
				}
				return instance;
			}
		}

		public override object GetObject(string name)
		{
			// Turns '_' back into '-' to build the manifest resource name. A missing resource
			// returns null.
			using (Stream stream = assembly.GetManifestResourceStream("UglyToad.PdfPig.Fonts.Resources.AdobeFontMetrics." + name.Replace('_', '-') + ".afm"))
			{
				return stream == null ? null : ContentStream.ReadAllBytes(stream);
			}
		}
	}
}
