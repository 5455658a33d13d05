/*
 * Builds, for one page at a time, a table from the page's font resource names to decoder objects,
 * and answers readiness, text decoding and IsWideFont calls by forwarding to the decoder found
 * there. LoadFonts must run for a page before the other methods, which look fonts up by FontFamily
 * in that table. A font reached through an entry that passes the reference check is cached by
 * object number for the loader's lifetime, so a font shared by many pages is built once.
 */
using System;
using System.Collections.Generic;

class FontLoader {
    private Dictionary<string, FontDecoder> sharedFonts = new Dictionary<string, FontDecoder>();
    private Dictionary<string, FontDecoder> pageFonts = new Dictionary<string, FontDecoder>();

    public void LoadFonts(Page page) {
        // Only the per-page table is reset; the object-number cache keeps its decoders across
        // pages.
        this.pageFonts.Clear();

        PdfDictionary resources = PdfHelpers.CastAs<PdfDictionary>(page.Dictionary.Get("Resources"));

        if (resources == null) {
            return;
        }

        PdfDictionary fonts = PdfHelpers.CastAs<PdfDictionary>(resources.Get("Font"));

        if (fonts == null) {
            return;
        }

        foreach (PdfName fontName in fonts.Keys()) {
            string referenceKey = null;

            if (PdfReference.a(fonts.Get(fontName) as PdfReference, null) == true) {
                referenceKey = (fonts.Get(fontName) as PdfReference).ObjectNumber().ToString();
            }

            FontDecoder decoder = null;
            
            // A cache hit skips construction. An entry without a key is built anew each time and
            // is not cached.
            if (referenceKey == null || this.sharedFonts.ContainsKey(referenceKey) == false) {
                PdfDictionary fontDictionary = PdfHelpers.CastAs<PdfDictionary>(fonts.Get(fontName.Value()));
                PdfName subtype = PdfHelpers.CastAs<PdfName>(fontDictionary.Get("Subtype"));

                switch (subtype.Value()) {
                    case "Type3":
                    case "Type1":
                    case "TrueType":
                        decoder = new FontMetrics(fontDictionary);
                        break;
                    case "Type0":
                        decoder = new CidFontDecoder(fontDictionary);
                        break;
                    default:
                        // Any other subtype stops the whole load and leaves the page table partly
                        // filled.
                        throw new ArgumentOutOfRangeException(string.Format("Unknown font subtype: {0}", subtype.Value()));
                }

                if (referenceKey != null) {
                    this.sharedFonts.Add(referenceKey, decoder);
                }
            }

            if (referenceKey == null) {
                this.pageFonts.Add(fontName.Value(), decoder);
            } else {
                this.pageFonts.Add(fontName.Value(), this.sharedFonts[referenceKey]);
            }
        }
    }

    public bool IsFontReady(FontResource font) {
        bool ready = false;

        if (this.pageFonts.ContainsKey(font.FontFamily) == true) {
            ready = this.pageFonts[font.FontFamily].a();
        }

        return ready;
    }

    public List<DecodedGlyph> DecodeText(FontResource font, byte[] data, bool flag) {
        // Throws KeyNotFoundException if LoadFonts did not register this name; IsFontReady returns
        // false instead.
        FontDecoder decoder = this.pageFonts[font.FontFamily];
        List<DecodedGlyph> glyphs = decoder.MeasureGlyphs(data, flag);

        return glyphs;
    }

    public bool IsWideFont(FontResource font) {
        FontDecoder decoder = this.pageFonts[font.FontFamily];
        bool wide = decoder.b();

        return wide;
    }
}
