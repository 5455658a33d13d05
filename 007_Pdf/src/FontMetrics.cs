/*
 * Turns the bytes of a simple PDF font's strings into text plus width and height, using a PDF font
 * dictionary. The constructor first looks for a standard Type 1 font name, or a Windows alias of
 * one, inside BaseFont. On a match it loads AFM metrics from embedded resources; otherwise it
 * reads the FirstChar/LastChar/Widths table and a single height from the font descriptor. In both
 * cases an Encoding Differences array is then read, and its entries override the code-page mapping
 * for the codes it lists. MeasureGlyphs combines the label lookup and the chosen metrics source
 * into one DecodedGlyph per byte.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Valrozo.Documents.Pdf;
using Valrozo.Documents.Pdf.Resources;

internal class FontMetrics : FontDecoder
{
    /// <summary>
    /// Inclusive code range of the width table; set only when no standard metrics matched, and left
    /// at 0 otherwise.
    /// </summary>
    int firstChar;
    int lastChar;
    /// <summary>
    /// Widths indexed by code minus firstChar; stays null on the AFM path, which MeasureGlyphs
    /// allows for by testing afmMetrics first.
    /// </summary>
    float[] widths;
    /// <summary>
    /// One height shared by every glyph on the width-table path.
    /// </summary>
    float height;
    AfmMetrics afmMetrics;

    /// <summary>
    /// The alternation takes the first alternative that matches at the leftmost position, so
    /// longer names are tried before their prefixes and a name like "Courier-BoldOblique" yields
    /// "Courier-BoldOblique"; the match also succeeds anywhere inside the base font name.
    /// </summary>
    static Regex standardFontPattern = new Regex("(Courier-BoldOblique)|(Courier-Bold)|(Courier-Oblique)|(Courier)|(Helvetica-BoldOblique)|(Helvetica-Bold)|(Helvetica-Oblique)|(Helvetica)|(Symbol)|(Times-BoldItalic)|(Times-Bold)|(Times-Italic)|(Times-Roman)|(ZapfDingbats)");
    /// <summary>
    /// Styled forms precede the plain names, so "CourierNew,Bold" matches as "CourierNew,Bold";
    /// every matched value must be a key of windowsFontNames or the lookup throws.
    /// </summary>
    static Regex windowsFontPattern = new Regex("(CourierNew,BoldItalic)|(CourierNew,Bold)|(CourierNew,Italic)|(CourierNew)|(Arial,BoldItalic)|(Arial,Bold)|(Arial,Italic)|(Arial)|(TimesNewRoman,BoldItalic)|(TimesNewRoman,Bold)|(TimesNewRoman,Italic)|(TimesNewRoman)");
    /// <summary>
    /// Maps Windows-style names to the standard names used as resource keys; filled once by the
    /// static constructor.
    /// </summary>
    static Dictionary<string, string> windowsFontNames = new Dictionary<string, string>();

    /// <summary>
    /// Byte code to Unicode text built from the Differences array; GetGlyphName checks it before
    /// the code page.
    /// </summary>
    Dictionary<byte, string> differences = new Dictionary<byte, string>();
    /// <summary>
    /// Code page 1252 decoder whose replacement fallback turns bytes it cannot decode into "?".
    /// </summary>
    Encoding encoding = Encoding.GetEncoding(1252, new EncoderReplacementFallback(), new DecoderReplacementFallback("?"));

    static FontMetrics()
    {
        windowsFontNames.Add("CourierNew", "Courier");
        windowsFontNames.Add("CourierNew,Italic", "Courier-Oblique");
        windowsFontNames.Add("CourierNew,Bold", "Courier-Bold");
        windowsFontNames.Add("CourierNew,BoldItalic", "Courier-BoldOblique");
        windowsFontNames.Add("Arial", "Helvetica");
        windowsFontNames.Add("Arial,Italic", "Helvetica-Oblique");
        windowsFontNames.Add("Arial,Bold", "Helvetica-Bold");
        windowsFontNames.Add("Arial,BoldItalic", "Helvetica-BoldOblique");
        windowsFontNames.Add("TimesNewRoman", "Times-Roman");
        windowsFontNames.Add("TimesNewRoman,Italic", "Times-Italic");
        windowsFontNames.Add("TimesNewRoman,Bold", "Times-Bold");
        windowsFontNames.Add("TimesNewRoman,BoldItalic", "Times-BoldItalic");
    }

    public FontMetrics(PdfDictionary fontDictionary)
    {
        // AFM data carries its own widths and heights, so Widths and FontDescriptor are read only
        // when no known base font matched.
        if (!this.LoadStandardMetrics(fontDictionary))
        {
            this.InitialWidthTable(fontDictionary);
            this.InitialHeight(fontDictionary);
        }

        // Runs on both paths, so a standard font can still have individual codes remapped.
        this.LoadDifferences(fontDictionary);
    }

    void LoadDifferences(PdfDictionary fontDictionary)
    {
        // Only a dictionary-form Encoding is examined; when CastAs yields null, the code-page
        // mapping alone is used.
        PdfDictionary encodingDictionary = PdfHelpers.CastAs<PdfDictionary>(fontDictionary.Get("Encoding"));

        if (encodingDictionary != null)
        {
            PdfArray differenceArray = PdfHelpers.CastAs<PdfArray>(encodingDictionary.Get("Differences"));

            if (differenceArray != null && differenceArray.Count() > 0)
            {
                // The first entry must be an integer: the code of the first name after it. For
                // example, [32 /space /a 65 /B] assigns 32 to /space, 33 to /a and 65 to /B. Codes
                // are cast to byte.
                byte b = (byte)PdfHelpers.CastAs<PdfInteger>(differenceArray.Get(0)).IntValue();

                for (int i = 1; i < differenceArray.Count(); i++)
                {
                    PdfInteger code = PdfHelpers.CastAs<PdfInteger>(differenceArray.Get(i));

                    // An integer restarts the running code without incrementing, because the next
                    // name takes exactly that code.
                    if (code != null)
                    {
                        b = (byte)code.IntValue();
                    }
                    else
                    {
                        PdfName glyphName = PdfHelpers.CastAs<PdfName>(differenceArray.Get(i));
                        string s = GlyphNameMap.GlyphNameToUnicode(glyphName.Value());

                        // Names the map cannot translate are skipped, but the code still advances
                        // so later names keep their positions. A code that repeats makes
                        // Dictionary.Add throw.
                        if (s != null)
                        {
                            this.differences.Add(b, s);
                        }

                        // Byte arithmetic wraps from 255 back to 0.
                        b++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true after loading AFM data. The resource key is the standard name with hyphens
    /// turned into underscores; for example, "Arial,Bold" becomes "Helvetica-Bold" and then
    /// "Helvetica_Bold".
    /// </summary>
    bool LoadStandardMetrics(PdfDictionary fontDictionary)
    {
        PdfName baseFont = PdfHelpers.CastAs<PdfName>(fontDictionary.Get("BaseFont"));

        // When this check succeeds, no standard metrics are loaded and the caller falls back to
        // the Widths table.
        if (PdfName.b(baseFont, null))
        {
            return false;
        }

        string s = baseFont.Value();
        // Match searches the whole string, so a prefixed name such as "ABCDEF+Helvetica" still
        // matches "Helvetica".
        Match match = standardFontPattern.Match(s);

        if (match.Success)
        {
            byte[] b = (byte[])PdfAfmResource.ResourceManager.GetObject(match.Value.Replace('-', '_'));
            this.afmMetrics = new AfmMetrics(b);

            return true;
        }

        match = windowsFontPattern.Match(s);

        if (match.Success)
        {
            // This lookup cannot miss, because every alternative in windowsFontPattern is a key of
            // windowsFontNames.
            string s2 = windowsFontNames[match.Value];
            byte[] b = (byte[])PdfAfmResource.ResourceManager.GetObject(s2.Replace('-', '_'));
            this.afmMetrics = new AfmMetrics(b);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Averages CapHeight and XHeight when both exist, else takes whichever exists, else 0. For
    /// example, CapHeight 700 and XHeight 500 give 600.
    /// </summary>
    void InitialHeight(PdfDictionary fontDictionary)
    {
        try
        {
            PdfDictionary descriptor = PdfHelpers.CastAs<PdfDictionary>(fontDictionary.Get("FontDescriptor"));

            if (descriptor == null)
            {
                this.height = 0f;

                return;
            }

            PdfInteger capHeight = PdfHelpers.CastAs<PdfInteger>(descriptor.Get("CapHeight"));
            PdfInteger xHeight = PdfHelpers.CastAs<PdfInteger>(descriptor.Get("XHeight"));

            this.height = 0f;

            if (capHeight != null && xHeight != null)
            {
                this.height = (capHeight.FloatValue() + xHeight.FloatValue()) / 2f;
            }
            else if (capHeight != null)
            {
                this.height = capHeight.FloatValue();
            }
            else if (xHeight != null)
            {
                this.height = xHeight.FloatValue();
            }
        }
        catch (System.Exception ex)
        {
            // Any exception is rethrown wrapped, with the original kept as the inner exception.
            throw new PdfTextReaderException("Unknown exception in PdfTextReader::InitialHeight", ex);
        }
    }

    /// <summary>
    /// Copies Widths into floats, with widths[0] belonging to FirstChar. A width entry that is not
    /// a PdfInteger leaves `width` null and throws. Every failure is rethrown as
    /// PdfTextReaderException.
    /// </summary>
    void InitialWidthTable(PdfDictionary fontDictionary)
    {
        try
        {
            PdfInteger first = PdfHelpers.CastAs<PdfInteger>(fontDictionary.Get("FirstChar"));
            PdfInteger last = PdfHelpers.CastAs<PdfInteger>(fontDictionary.Get("LastChar"));
            PdfArray widthArray = PdfHelpers.CastAs<PdfArray>(fontDictionary.Get("Widths"));

            this.firstChar = first.IntValue();
            this.lastChar = last.IntValue();
            this.widths = new float[widthArray.Count()];

            for (int i = 0; i < widthArray.Count(); i++)
            {
                PdfInteger width = widthArray.Get(i) as PdfInteger;

                this.widths[i] = width.FloatValue();
            }
        }
        catch (System.Exception ex)
        {
            throw new PdfTextReaderException("Unknown exception in PdfTextReader::InitialWidthTable.", ex);
        }
    }

    public bool IsVerticalMode() { return false; }
    bool FontDecoder.a() { return IsVerticalMode(); }

    /// <summary>
    /// A Differences entry wins; otherwise the single byte is decoded with code page 1252, so the
    /// result is never null.
    /// </summary>
    string GetGlyphName(byte code)
    {
        string result = null;

        if (this.differences.ContainsKey(code))
        {
            result = this.differences[code];
        }
        else
        {
            result = this.encoding.GetString(new byte[] { code });
        }

        return result;
    }

    /// <summary>
    /// Yields one glyph per byte, in order; hex is not consulted here. On the AFM path the text is
    /// mapped back to a glyph name for the lookup, and a name the map cannot find leaves width and
    /// height at 0.
    /// </summary>
    public List<DecodedGlyph> MeasureGlyphs(byte[] data, bool hex)
    {
        List<DecodedGlyph> list = new List<DecodedGlyph>();

        for (int i = 0; i < data.Length; i++)
        {
            byte b = data[i];
            string s = this.GetGlyphName(b);

            float width = 0f;
            float glyphHeight = 0f;

            if (this.afmMetrics != null)
            {
                string s1 = GlyphNameMap.UnicodeToGlyphName(s);

                if (s1 != null)
                {
                    this.afmMetrics.TryGetMetrics(s1, out width, out glyphHeight);
                }
            }
            else if (b >= firstChar && b <= lastChar && b - firstChar < widths.Length)
            {
                width = widths[b - firstChar];
                glyphHeight = height;
            }

            DecodedGlyph item = new DecodedGlyph(s, width, glyphHeight);

            list.Add(item);
        }

        return list;
    }

    /// <summary>
    /// Always reports a non-symbolic font.
    /// </summary>
    public bool IsSymbolic() { return false; }
    bool FontDecoder.b() { return IsSymbolic(); }

    private class WidthTable
    {
        public int FirstChar;
        public int LastChar;
        public float[] Widths;
        public float Height;
    }

    private class IndexedValue
    {
        public int Index;
        public float Value;

        public IndexedValue(int index, float value)
        {
            Index = index;
            Value = value;
        }
    }
}
