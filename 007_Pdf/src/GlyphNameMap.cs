/*
 * Translates between glyph names and the text they stand for, in both directions, using two fixed
 * string tables filled once by the static constructor. Lookups are exact, ordinal and
 * case-sensitive, and return null rather than throwing when a key is absent. The second table
 * holds the pairs of the first with key and value swapped, so a name looked up one way and its
 * result looked up the other way give back the starting string.
 */
using System.Collections.Generic;

static class GlyphNameMap {
    /// <summary>
    /// Starts with capacity 255, above the 229 entries added, so filling never resizes it. Keys
    /// compare ordinally, so "Eacute" and "eacute" are separate entries.
    /// </summary>
    private static Dictionary<string, string> nameToUnicode = new Dictionary<string, string>(255);
    /// <summary>
    /// Keyed by the text itself, and a key can be longer than one character, as with "fi" or "OE".
    /// </summary>
    private static Dictionary<string, string> unicodeToName = new Dictionary<string, string>(255);

    /// <summary>
    /// Runs once, before the first use of either lookup. A duplicate key in either fill method
    /// makes Add throw here, and the type then fails to initialise on every later use.
    /// </summary>
    static GlyphNameMap() {
        // The two fills touch separate tables, so their order does not change the result.
        FillUnicodeToName();
        FillNameToUnicode();
    }

    /// <summary>
    /// Returns the glyph name for an exact text match, or null. Example: "8" gives "eight" and "é"
    /// gives "eacute", while a base letter followed by a separate combining accent is a different
    /// string and gives null. A null argument makes ContainsKey throw ArgumentNullException.
    /// </summary>
    public static string UnicodeToGlyphName(string text) {
        string result = null;

        if (GlyphNameMap.unicodeToName.ContainsKey(text) == true) {
            result = GlyphNameMap.unicodeToName[text];
        }

        return result;
    }

    /// <summary>
    /// Returns the text for a glyph name, or null when the name is not in the table. Example:
    /// "quoteright" gives "’", but "Quoteright" gives null because matching is case-sensitive. A
    /// null name makes ContainsKey throw ArgumentNullException.
    /// </summary>
    public static string GlyphNameToUnicode(string glyphName) {
        string result = null;

        if (GlyphNameMap.nameToUnicode.ContainsKey(glyphName) == true) {
            result = GlyphNameMap.nameToUnicode[glyphName];
        }

        return result;
    }

    /// <summary>
    /// Entries run in ordinal order of the glyph name, capitals before lowercase. The order only
    /// helps reading, since dictionary lookups ignore it. Each name may appear once, or the static
    /// constructor fails.
    /// </summary>
    private static void FillNameToUnicode() {
        // Capital letters: a plain letter maps to itself, and an accented name maps to one
        // precomposed character, as "Aacute" gives "Á".
        GlyphNameMap.nameToUnicode.Add("A", "A");
        GlyphNameMap.nameToUnicode.Add("AE", "Æ");
        GlyphNameMap.nameToUnicode.Add("Aacute", "Á");
        GlyphNameMap.nameToUnicode.Add("Acircumflex", "Â");
        GlyphNameMap.nameToUnicode.Add("Adieresis", "Ä");
        GlyphNameMap.nameToUnicode.Add("Agrave", "À");
        GlyphNameMap.nameToUnicode.Add("Aring", "Å");
        GlyphNameMap.nameToUnicode.Add("Atilde", "Ã");
        GlyphNameMap.nameToUnicode.Add("B", "B");
        GlyphNameMap.nameToUnicode.Add("C", "C");
        GlyphNameMap.nameToUnicode.Add("Ccedilla", "Ç");
        GlyphNameMap.nameToUnicode.Add("D", "D");
        GlyphNameMap.nameToUnicode.Add("E", "E");
        GlyphNameMap.nameToUnicode.Add("Eacute", "É");
        GlyphNameMap.nameToUnicode.Add("Ecircumflex", "Ê");
        GlyphNameMap.nameToUnicode.Add("Edieresis", "Ë");
        GlyphNameMap.nameToUnicode.Add("Egrave", "È");
        GlyphNameMap.nameToUnicode.Add("Eth", "Ð");
        // Euro sorts between Eth and F by name, so it sits in the capital block.
        GlyphNameMap.nameToUnicode.Add("Euro", "€");
        GlyphNameMap.nameToUnicode.Add("F", "F");
        GlyphNameMap.nameToUnicode.Add("G", "G");
        GlyphNameMap.nameToUnicode.Add("H", "H");
        GlyphNameMap.nameToUnicode.Add("I", "I");
        GlyphNameMap.nameToUnicode.Add("Iacute", "Í");
        GlyphNameMap.nameToUnicode.Add("Icircumflex", "Î");
        GlyphNameMap.nameToUnicode.Add("Idieresis", "Ï");
        GlyphNameMap.nameToUnicode.Add("Igrave", "Ì");
        GlyphNameMap.nameToUnicode.Add("J", "J");
        GlyphNameMap.nameToUnicode.Add("K", "K");
        GlyphNameMap.nameToUnicode.Add("L", "L");
        GlyphNameMap.nameToUnicode.Add("Lslash", "Ł");
        GlyphNameMap.nameToUnicode.Add("M", "M");
        GlyphNameMap.nameToUnicode.Add("N", "N");
        GlyphNameMap.nameToUnicode.Add("Ntilde", "Ñ");
        GlyphNameMap.nameToUnicode.Add("O", "O");
        // The value here is the two letters O and E, so this name decodes to a two-character
        // string.
        GlyphNameMap.nameToUnicode.Add("OE", "OE");
        GlyphNameMap.nameToUnicode.Add("Oacute", "Ó");
        GlyphNameMap.nameToUnicode.Add("Ocircumflex", "Ô");
        GlyphNameMap.nameToUnicode.Add("Odieresis", "Ö");
        GlyphNameMap.nameToUnicode.Add("Ograve", "Ò");
        GlyphNameMap.nameToUnicode.Add("Oslash", "Ø");
        GlyphNameMap.nameToUnicode.Add("Otilde", "Õ");
        GlyphNameMap.nameToUnicode.Add("P", "P");
        GlyphNameMap.nameToUnicode.Add("Q", "Q");
        GlyphNameMap.nameToUnicode.Add("R", "R");
        GlyphNameMap.nameToUnicode.Add("S", "S");
        GlyphNameMap.nameToUnicode.Add("Scaron", "Š");
        GlyphNameMap.nameToUnicode.Add("T", "T");
        GlyphNameMap.nameToUnicode.Add("Thorn", "Þ");
        GlyphNameMap.nameToUnicode.Add("U", "U");
        GlyphNameMap.nameToUnicode.Add("Uacute", "Ú");
        GlyphNameMap.nameToUnicode.Add("Ucircumflex", "Û");
        GlyphNameMap.nameToUnicode.Add("Udieresis", "Ü");
        GlyphNameMap.nameToUnicode.Add("Ugrave", "Ù");
        GlyphNameMap.nameToUnicode.Add("V", "V");
        GlyphNameMap.nameToUnicode.Add("W", "W");
        GlyphNameMap.nameToUnicode.Add("X", "X");
        GlyphNameMap.nameToUnicode.Add("Y", "Y");
        GlyphNameMap.nameToUnicode.Add("Yacute", "Ý");
        GlyphNameMap.nameToUnicode.Add("Ydieresis", "Ÿ");
        GlyphNameMap.nameToUnicode.Add("Z", "Z");
        GlyphNameMap.nameToUnicode.Add("Zcaron", "Ž");
        // Lowercase names start here. Besides letters they include accent marks, punctuation,
        // digits and symbols, each named in words.
        GlyphNameMap.nameToUnicode.Add("a", "a");
        GlyphNameMap.nameToUnicode.Add("aacute", "á");
        GlyphNameMap.nameToUnicode.Add("acircumflex", "â");
        // This and the other bare accent names (breve, caron, cedilla, circumflex, dieresis,
        // dotaccent, grave, hungarumlaut, macron, ogonek, ring, tilde) map to a standalone mark
        // character, so decoding one yields only the mark and no letter.
        GlyphNameMap.nameToUnicode.Add("acute", "´");
        GlyphNameMap.nameToUnicode.Add("adieresis", "ä");
        GlyphNameMap.nameToUnicode.Add("ae", "æ");
        GlyphNameMap.nameToUnicode.Add("agrave", "à");
        GlyphNameMap.nameToUnicode.Add("ampersand", "&");
        GlyphNameMap.nameToUnicode.Add("aring", "å");
        // asciicircum and asciitilde give the ASCII ^ and ~. The names circumflex and tilde
        // further down give different characters, so the two pairs stay apart.
        GlyphNameMap.nameToUnicode.Add("asciicircum", "^");
        GlyphNameMap.nameToUnicode.Add("asciitilde", "~");
        GlyphNameMap.nameToUnicode.Add("asterisk", "*");
        GlyphNameMap.nameToUnicode.Add("at", "@");
        GlyphNameMap.nameToUnicode.Add("atilde", "ã");
        GlyphNameMap.nameToUnicode.Add("b", "b");
        // The backslash is written escaped in C#, and the value is one character.
        GlyphNameMap.nameToUnicode.Add("backslash", "\\");
        GlyphNameMap.nameToUnicode.Add("bar", "|");
        GlyphNameMap.nameToUnicode.Add("braceleft", "{");
        GlyphNameMap.nameToUnicode.Add("braceright", "}");
        GlyphNameMap.nameToUnicode.Add("bracketleft", "[");
        GlyphNameMap.nameToUnicode.Add("bracketright", "]");
        GlyphNameMap.nameToUnicode.Add("breve", "˘");
        GlyphNameMap.nameToUnicode.Add("brokenbar", "¦");
        GlyphNameMap.nameToUnicode.Add("bullet", "•");
        GlyphNameMap.nameToUnicode.Add("c", "c");
        GlyphNameMap.nameToUnicode.Add("caron", "ˇ");
        GlyphNameMap.nameToUnicode.Add("ccedilla", "ç");
        GlyphNameMap.nameToUnicode.Add("cedilla", "¸");
        GlyphNameMap.nameToUnicode.Add("cent", "¢");
        GlyphNameMap.nameToUnicode.Add("circumflex", "ˆ");
        GlyphNameMap.nameToUnicode.Add("colon", ":");
        GlyphNameMap.nameToUnicode.Add("comma", ",");
        GlyphNameMap.nameToUnicode.Add("copyright", "©");
        GlyphNameMap.nameToUnicode.Add("currency", "¤");
        GlyphNameMap.nameToUnicode.Add("d", "d");
        GlyphNameMap.nameToUnicode.Add("dagger", "†");
        GlyphNameMap.nameToUnicode.Add("daggerdbl", "‡");
        GlyphNameMap.nameToUnicode.Add("degree", "°");
        GlyphNameMap.nameToUnicode.Add("dieresis", "¨");
        GlyphNameMap.nameToUnicode.Add("divide", "÷");
        GlyphNameMap.nameToUnicode.Add("dollar", "$");
        GlyphNameMap.nameToUnicode.Add("dotaccent", "˙");
        GlyphNameMap.nameToUnicode.Add("dotlessi", "ı");
        GlyphNameMap.nameToUnicode.Add("e", "e");
        GlyphNameMap.nameToUnicode.Add("eacute", "é");
        GlyphNameMap.nameToUnicode.Add("ecircumflex", "ê");
        GlyphNameMap.nameToUnicode.Add("edieresis", "ë");
        GlyphNameMap.nameToUnicode.Add("egrave", "è");
        // Digits are named in words: eight, five, four, nine, one, seven, six, three, two and zero
        // each map to the single digit.
        GlyphNameMap.nameToUnicode.Add("eight", "8");
        GlyphNameMap.nameToUnicode.Add("ellipsis", "…");
        GlyphNameMap.nameToUnicode.Add("emdash", "—");
        GlyphNameMap.nameToUnicode.Add("endash", "–");
        GlyphNameMap.nameToUnicode.Add("equal", "=");
        GlyphNameMap.nameToUnicode.Add("eth", "ð");
        GlyphNameMap.nameToUnicode.Add("exclam", "!");
        GlyphNameMap.nameToUnicode.Add("exclamdown", "¡");
        GlyphNameMap.nameToUnicode.Add("f", "f");
        // The names fi and fl map to two-letter strings, so their result is longer than one
        // character.
        GlyphNameMap.nameToUnicode.Add("fi", "fi");
        GlyphNameMap.nameToUnicode.Add("five", "5");
        GlyphNameMap.nameToUnicode.Add("fl", "fl");
        GlyphNameMap.nameToUnicode.Add("florin", "ƒ");
        GlyphNameMap.nameToUnicode.Add("four", "4");
        GlyphNameMap.nameToUnicode.Add("fraction", "⁄");
        GlyphNameMap.nameToUnicode.Add("g", "g");
        GlyphNameMap.nameToUnicode.Add("germandbls", "ß");
        GlyphNameMap.nameToUnicode.Add("grave", "`");
        GlyphNameMap.nameToUnicode.Add("greater", ">");
        GlyphNameMap.nameToUnicode.Add("guillemotleft", "«");
        GlyphNameMap.nameToUnicode.Add("guillemotright", "»");
        GlyphNameMap.nameToUnicode.Add("guilsinglleft", "‹");
        GlyphNameMap.nameToUnicode.Add("guilsinglright", "›");
        GlyphNameMap.nameToUnicode.Add("h", "h");
        GlyphNameMap.nameToUnicode.Add("hungarumlaut", "˝");
        // hyphen gives the ASCII hyphen-minus. minus further down gives a different character, so
        // the two names do not collapse into one.
        GlyphNameMap.nameToUnicode.Add("hyphen", "-");
        GlyphNameMap.nameToUnicode.Add("i", "i");
        GlyphNameMap.nameToUnicode.Add("iacute", "í");
        GlyphNameMap.nameToUnicode.Add("icircumflex", "î");
        GlyphNameMap.nameToUnicode.Add("idieresis", "ï");
        GlyphNameMap.nameToUnicode.Add("igrave", "ì");
        GlyphNameMap.nameToUnicode.Add("j", "j");
        GlyphNameMap.nameToUnicode.Add("k", "k");
        GlyphNameMap.nameToUnicode.Add("l", "l");
        GlyphNameMap.nameToUnicode.Add("less", "<");
        GlyphNameMap.nameToUnicode.Add("logicalnot", "¬");
        GlyphNameMap.nameToUnicode.Add("lslash", "ł");
        GlyphNameMap.nameToUnicode.Add("m", "m");
        GlyphNameMap.nameToUnicode.Add("macron", "¯");
        GlyphNameMap.nameToUnicode.Add("minus", "−");
        GlyphNameMap.nameToUnicode.Add("mu", "μ");
        GlyphNameMap.nameToUnicode.Add("multiply", "×");
        GlyphNameMap.nameToUnicode.Add("n", "n");
        GlyphNameMap.nameToUnicode.Add("nine", "9");
        GlyphNameMap.nameToUnicode.Add("ntilde", "ñ");
        GlyphNameMap.nameToUnicode.Add("numbersign", "#");
        GlyphNameMap.nameToUnicode.Add("o", "o");
        GlyphNameMap.nameToUnicode.Add("oacute", "ó");
        GlyphNameMap.nameToUnicode.Add("ocircumflex", "ô");
        GlyphNameMap.nameToUnicode.Add("odieresis", "ö");
        // Like OE, oe decodes to a two-letter string.
        GlyphNameMap.nameToUnicode.Add("oe", "oe");
        GlyphNameMap.nameToUnicode.Add("ogonek", "˛");
        GlyphNameMap.nameToUnicode.Add("ograve", "ò");
        GlyphNameMap.nameToUnicode.Add("one", "1");
        // The fraction and superscript names (onehalf, onequarter, threequarters, onesuperior,
        // twosuperior, threesuperior) each map to a single precomposed character.
        GlyphNameMap.nameToUnicode.Add("onehalf", "½");
        GlyphNameMap.nameToUnicode.Add("onequarter", "¼");
        GlyphNameMap.nameToUnicode.Add("onesuperior", "¹");
        GlyphNameMap.nameToUnicode.Add("ordfeminine", "ª");
        GlyphNameMap.nameToUnicode.Add("ordmasculine", "º");
        GlyphNameMap.nameToUnicode.Add("oslash", "ø");
        GlyphNameMap.nameToUnicode.Add("otilde", "õ");
        GlyphNameMap.nameToUnicode.Add("p", "p");
        GlyphNameMap.nameToUnicode.Add("paragraph", "¶");
        GlyphNameMap.nameToUnicode.Add("parenleft", "(");
        GlyphNameMap.nameToUnicode.Add("parenright", ")");
        GlyphNameMap.nameToUnicode.Add("percent", "%");
        GlyphNameMap.nameToUnicode.Add("period", ".");
        GlyphNameMap.nameToUnicode.Add("periodcentered", "·");
        GlyphNameMap.nameToUnicode.Add("perthousand", "‰");
        GlyphNameMap.nameToUnicode.Add("plus", "+");
        GlyphNameMap.nameToUnicode.Add("plusminus", "±");
        GlyphNameMap.nameToUnicode.Add("q", "q");
        GlyphNameMap.nameToUnicode.Add("question", "?");
        GlyphNameMap.nameToUnicode.Add("questiondown", "¿");
        // The double quote is escaped in C#, and the value is one character. The quote names keep
        // straight, curly and low quotes apart, each as a different character.
        GlyphNameMap.nameToUnicode.Add("quotedbl", "\"");
        GlyphNameMap.nameToUnicode.Add("quotedblbase", "„");
        GlyphNameMap.nameToUnicode.Add("quotedblleft", "“");
        GlyphNameMap.nameToUnicode.Add("quotedblright", "”");
        GlyphNameMap.nameToUnicode.Add("quoteleft", "‘");
        GlyphNameMap.nameToUnicode.Add("quoteright", "’");
        GlyphNameMap.nameToUnicode.Add("quotesinglbase", "‚");
        GlyphNameMap.nameToUnicode.Add("quotesingle", "'");
        GlyphNameMap.nameToUnicode.Add("r", "r");
        GlyphNameMap.nameToUnicode.Add("registered", "®");
        GlyphNameMap.nameToUnicode.Add("ring", "˚");
        GlyphNameMap.nameToUnicode.Add("s", "s");
        GlyphNameMap.nameToUnicode.Add("scaron", "š");
        GlyphNameMap.nameToUnicode.Add("section", "§");
        GlyphNameMap.nameToUnicode.Add("semicolon", ";");
        GlyphNameMap.nameToUnicode.Add("seven", "7");
        GlyphNameMap.nameToUnicode.Add("six", "6");
        GlyphNameMap.nameToUnicode.Add("slash", "/");
        // space maps to a single blank, so a blank in text looks back up to the name space.
        GlyphNameMap.nameToUnicode.Add("space", " ");
        GlyphNameMap.nameToUnicode.Add("sterling", "£");
        GlyphNameMap.nameToUnicode.Add("t", "t");
        GlyphNameMap.nameToUnicode.Add("thorn", "þ");
        GlyphNameMap.nameToUnicode.Add("three", "3");
        GlyphNameMap.nameToUnicode.Add("threequarters", "¾");
        GlyphNameMap.nameToUnicode.Add("threesuperior", "³");
        GlyphNameMap.nameToUnicode.Add("tilde", "˜");
        GlyphNameMap.nameToUnicode.Add("trademark", "™");
        GlyphNameMap.nameToUnicode.Add("two", "2");
        GlyphNameMap.nameToUnicode.Add("twosuperior", "²");
        GlyphNameMap.nameToUnicode.Add("u", "u");
        GlyphNameMap.nameToUnicode.Add("uacute", "ú");
        GlyphNameMap.nameToUnicode.Add("ucircumflex", "û");
        GlyphNameMap.nameToUnicode.Add("udieresis", "ü");
        GlyphNameMap.nameToUnicode.Add("ugrave", "ù");
        GlyphNameMap.nameToUnicode.Add("underscore", "_");
        GlyphNameMap.nameToUnicode.Add("v", "v");
        GlyphNameMap.nameToUnicode.Add("w", "w");
        GlyphNameMap.nameToUnicode.Add("x", "x");
        GlyphNameMap.nameToUnicode.Add("y", "y");
        GlyphNameMap.nameToUnicode.Add("yacute", "ý");
        // ydieresis and Ydieresis are distinct keys under the case-sensitive comparer.
        GlyphNameMap.nameToUnicode.Add("ydieresis", "ÿ");
        GlyphNameMap.nameToUnicode.Add("yen", "¥");
        GlyphNameMap.nameToUnicode.Add("z", "z");
        GlyphNameMap.nameToUnicode.Add("zcaron", "ž");
        GlyphNameMap.nameToUnicode.Add("zero", "0");
    }

    /// <summary>
    /// Built from the same pairs as FillNameToUnicode, in the same name order. A pair changed in
    /// one method needs the matching change in the other, or round trips break for that character.
    /// A key repeated here makes Add throw during type initialisation.
    /// </summary>
    private static void FillUnicodeToName() {
        // Keys are the text. A plain letter maps to the same letter, and an accented character
        // maps to its spelled-out name.
        GlyphNameMap.unicodeToName.Add("A", "A");
        GlyphNameMap.unicodeToName.Add("Æ", "AE");
        GlyphNameMap.unicodeToName.Add("Á", "Aacute");
        GlyphNameMap.unicodeToName.Add("Â", "Acircumflex");
        GlyphNameMap.unicodeToName.Add("Ä", "Adieresis");
        GlyphNameMap.unicodeToName.Add("À", "Agrave");
        GlyphNameMap.unicodeToName.Add("Å", "Aring");
        GlyphNameMap.unicodeToName.Add("Ã", "Atilde");
        GlyphNameMap.unicodeToName.Add("B", "B");
        GlyphNameMap.unicodeToName.Add("C", "C");
        GlyphNameMap.unicodeToName.Add("Ç", "Ccedilla");
        GlyphNameMap.unicodeToName.Add("D", "D");
        GlyphNameMap.unicodeToName.Add("E", "E");
        GlyphNameMap.unicodeToName.Add("É", "Eacute");
        GlyphNameMap.unicodeToName.Add("Ê", "Ecircumflex");
        GlyphNameMap.unicodeToName.Add("Ë", "Edieresis");
        GlyphNameMap.unicodeToName.Add("È", "Egrave");
        GlyphNameMap.unicodeToName.Add("Ð", "Eth");
        GlyphNameMap.unicodeToName.Add("€", "Euro");
        GlyphNameMap.unicodeToName.Add("F", "F");
        GlyphNameMap.unicodeToName.Add("G", "G");
        GlyphNameMap.unicodeToName.Add("H", "H");
        GlyphNameMap.unicodeToName.Add("I", "I");
        GlyphNameMap.unicodeToName.Add("Í", "Iacute");
        GlyphNameMap.unicodeToName.Add("Î", "Icircumflex");
        GlyphNameMap.unicodeToName.Add("Ï", "Idieresis");
        GlyphNameMap.unicodeToName.Add("Ì", "Igrave");
        GlyphNameMap.unicodeToName.Add("J", "J");
        GlyphNameMap.unicodeToName.Add("K", "K");
        GlyphNameMap.unicodeToName.Add("L", "L");
        GlyphNameMap.unicodeToName.Add("Ł", "Lslash");
        GlyphNameMap.unicodeToName.Add("M", "M");
        GlyphNameMap.unicodeToName.Add("N", "N");
        GlyphNameMap.unicodeToName.Add("Ñ", "Ntilde");
        GlyphNameMap.unicodeToName.Add("O", "O");
        // The key is the two-letter string, so "OE" gives "OE" only when passed as that exact
        // pair, while "O" alone gives "O".
        GlyphNameMap.unicodeToName.Add("OE", "OE");
        GlyphNameMap.unicodeToName.Add("Ó", "Oacute");
        GlyphNameMap.unicodeToName.Add("Ô", "Ocircumflex");
        GlyphNameMap.unicodeToName.Add("Ö", "Odieresis");
        GlyphNameMap.unicodeToName.Add("Ò", "Ograve");
        GlyphNameMap.unicodeToName.Add("Ø", "Oslash");
        GlyphNameMap.unicodeToName.Add("Õ", "Otilde");
        GlyphNameMap.unicodeToName.Add("P", "P");
        GlyphNameMap.unicodeToName.Add("Q", "Q");
        GlyphNameMap.unicodeToName.Add("R", "R");
        GlyphNameMap.unicodeToName.Add("S", "S");
        GlyphNameMap.unicodeToName.Add("Š", "Scaron");
        GlyphNameMap.unicodeToName.Add("T", "T");
        GlyphNameMap.unicodeToName.Add("Þ", "Thorn");
        GlyphNameMap.unicodeToName.Add("U", "U");
        GlyphNameMap.unicodeToName.Add("Ú", "Uacute");
        GlyphNameMap.unicodeToName.Add("Û", "Ucircumflex");
        GlyphNameMap.unicodeToName.Add("Ü", "Udieresis");
        GlyphNameMap.unicodeToName.Add("Ù", "Ugrave");
        GlyphNameMap.unicodeToName.Add("V", "V");
        GlyphNameMap.unicodeToName.Add("W", "W");
        GlyphNameMap.unicodeToName.Add("X", "X");
        GlyphNameMap.unicodeToName.Add("Y", "Y");
        GlyphNameMap.unicodeToName.Add("Ý", "Yacute");
        GlyphNameMap.unicodeToName.Add("Ÿ", "Ydieresis");
        GlyphNameMap.unicodeToName.Add("Z", "Z");
        GlyphNameMap.unicodeToName.Add("Ž", "Zcaron");
        GlyphNameMap.unicodeToName.Add("a", "a");
        GlyphNameMap.unicodeToName.Add("á", "aacute");
        GlyphNameMap.unicodeToName.Add("â", "acircumflex");
        GlyphNameMap.unicodeToName.Add("´", "acute");
        GlyphNameMap.unicodeToName.Add("ä", "adieresis");
        GlyphNameMap.unicodeToName.Add("æ", "ae");
        GlyphNameMap.unicodeToName.Add("à", "agrave");
        GlyphNameMap.unicodeToName.Add("&", "ampersand");
        GlyphNameMap.unicodeToName.Add("å", "aring");
        GlyphNameMap.unicodeToName.Add("^", "asciicircum");
        GlyphNameMap.unicodeToName.Add("~", "asciitilde");
        GlyphNameMap.unicodeToName.Add("*", "asterisk");
        GlyphNameMap.unicodeToName.Add("@", "at");
        GlyphNameMap.unicodeToName.Add("ã", "atilde");
        GlyphNameMap.unicodeToName.Add("b", "b");
        // The key is one backslash character, written escaped.
        GlyphNameMap.unicodeToName.Add("\\", "backslash");
        GlyphNameMap.unicodeToName.Add("|", "bar");
        GlyphNameMap.unicodeToName.Add("{", "braceleft");
        GlyphNameMap.unicodeToName.Add("}", "braceright");
        GlyphNameMap.unicodeToName.Add("[", "bracketleft");
        GlyphNameMap.unicodeToName.Add("]", "bracketright");
        GlyphNameMap.unicodeToName.Add("˘", "breve");
        GlyphNameMap.unicodeToName.Add("¦", "brokenbar");
        GlyphNameMap.unicodeToName.Add("•", "bullet");
        GlyphNameMap.unicodeToName.Add("c", "c");
        GlyphNameMap.unicodeToName.Add("ˇ", "caron");
        GlyphNameMap.unicodeToName.Add("ç", "ccedilla");
        GlyphNameMap.unicodeToName.Add("¸", "cedilla");
        GlyphNameMap.unicodeToName.Add("¢", "cent");
        GlyphNameMap.unicodeToName.Add("ˆ", "circumflex");
        GlyphNameMap.unicodeToName.Add(":", "colon");
        GlyphNameMap.unicodeToName.Add(",", "comma");
        GlyphNameMap.unicodeToName.Add("©", "copyright");
        GlyphNameMap.unicodeToName.Add("¤", "currency");
        GlyphNameMap.unicodeToName.Add("d", "d");
        GlyphNameMap.unicodeToName.Add("†", "dagger");
        GlyphNameMap.unicodeToName.Add("‡", "daggerdbl");
        GlyphNameMap.unicodeToName.Add("°", "degree");
        GlyphNameMap.unicodeToName.Add("¨", "dieresis");
        GlyphNameMap.unicodeToName.Add("÷", "divide");
        GlyphNameMap.unicodeToName.Add("$", "dollar");
        GlyphNameMap.unicodeToName.Add("˙", "dotaccent");
        GlyphNameMap.unicodeToName.Add("ı", "dotlessi");
        GlyphNameMap.unicodeToName.Add("e", "e");
        GlyphNameMap.unicodeToName.Add("é", "eacute");
        GlyphNameMap.unicodeToName.Add("ê", "ecircumflex");
        GlyphNameMap.unicodeToName.Add("ë", "edieresis");
        GlyphNameMap.unicodeToName.Add("è", "egrave");
        // Digit keys map to spelled-out names, as "8" gives "eight".
        GlyphNameMap.unicodeToName.Add("8", "eight");
        GlyphNameMap.unicodeToName.Add("…", "ellipsis");
        GlyphNameMap.unicodeToName.Add("—", "emdash");
        GlyphNameMap.unicodeToName.Add("–", "endash");
        GlyphNameMap.unicodeToName.Add("=", "equal");
        GlyphNameMap.unicodeToName.Add("ð", "eth");
        GlyphNameMap.unicodeToName.Add("!", "exclam");
        GlyphNameMap.unicodeToName.Add("¡", "exclamdown");
        GlyphNameMap.unicodeToName.Add("f", "f");
        // Keys fi and fl are two-character strings, while a single "f" gives "f".
        GlyphNameMap.unicodeToName.Add("fi", "fi");
        GlyphNameMap.unicodeToName.Add("5", "five");
        GlyphNameMap.unicodeToName.Add("fl", "fl");
        GlyphNameMap.unicodeToName.Add("ƒ", "florin");
        GlyphNameMap.unicodeToName.Add("4", "four");
        GlyphNameMap.unicodeToName.Add("⁄", "fraction");
        GlyphNameMap.unicodeToName.Add("g", "g");
        GlyphNameMap.unicodeToName.Add("ß", "germandbls");
        GlyphNameMap.unicodeToName.Add("`", "grave");
        GlyphNameMap.unicodeToName.Add(">", "greater");
        GlyphNameMap.unicodeToName.Add("«", "guillemotleft");
        GlyphNameMap.unicodeToName.Add("»", "guillemotright");
        GlyphNameMap.unicodeToName.Add("‹", "guilsinglleft");
        GlyphNameMap.unicodeToName.Add("›", "guilsinglright");
        GlyphNameMap.unicodeToName.Add("h", "h");
        GlyphNameMap.unicodeToName.Add("˝", "hungarumlaut");
        GlyphNameMap.unicodeToName.Add("-", "hyphen");
        GlyphNameMap.unicodeToName.Add("i", "i");
        GlyphNameMap.unicodeToName.Add("í", "iacute");
        GlyphNameMap.unicodeToName.Add("î", "icircumflex");
        GlyphNameMap.unicodeToName.Add("ï", "idieresis");
        GlyphNameMap.unicodeToName.Add("ì", "igrave");
        GlyphNameMap.unicodeToName.Add("j", "j");
        GlyphNameMap.unicodeToName.Add("k", "k");
        GlyphNameMap.unicodeToName.Add("l", "l");
        GlyphNameMap.unicodeToName.Add("<", "less");
        GlyphNameMap.unicodeToName.Add("¬", "logicalnot");
        GlyphNameMap.unicodeToName.Add("ł", "lslash");
        GlyphNameMap.unicodeToName.Add("m", "m");
        GlyphNameMap.unicodeToName.Add("¯", "macron");
        // This key is a different character from the ASCII hyphen key, so each looks up its own
        // name.
        GlyphNameMap.unicodeToName.Add("−", "minus");
        GlyphNameMap.unicodeToName.Add("μ", "mu");
        GlyphNameMap.unicodeToName.Add("×", "multiply");
        GlyphNameMap.unicodeToName.Add("n", "n");
        GlyphNameMap.unicodeToName.Add("9", "nine");
        GlyphNameMap.unicodeToName.Add("ñ", "ntilde");
        GlyphNameMap.unicodeToName.Add("#", "numbersign");
        GlyphNameMap.unicodeToName.Add("o", "o");
        GlyphNameMap.unicodeToName.Add("ó", "oacute");
        GlyphNameMap.unicodeToName.Add("ô", "ocircumflex");
        GlyphNameMap.unicodeToName.Add("ö", "odieresis");
        GlyphNameMap.unicodeToName.Add("oe", "oe");
        GlyphNameMap.unicodeToName.Add("˛", "ogonek");
        GlyphNameMap.unicodeToName.Add("ò", "ograve");
        GlyphNameMap.unicodeToName.Add("1", "one");
        GlyphNameMap.unicodeToName.Add("½", "onehalf");
        GlyphNameMap.unicodeToName.Add("¼", "onequarter");
        GlyphNameMap.unicodeToName.Add("¹", "onesuperior");
        GlyphNameMap.unicodeToName.Add("ª", "ordfeminine");
        GlyphNameMap.unicodeToName.Add("º", "ordmasculine");
        GlyphNameMap.unicodeToName.Add("ø", "oslash");
        GlyphNameMap.unicodeToName.Add("õ", "otilde");
        GlyphNameMap.unicodeToName.Add("p", "p");
        GlyphNameMap.unicodeToName.Add("¶", "paragraph");
        GlyphNameMap.unicodeToName.Add("(", "parenleft");
        GlyphNameMap.unicodeToName.Add(")", "parenright");
        GlyphNameMap.unicodeToName.Add("%", "percent");
        GlyphNameMap.unicodeToName.Add(".", "period");
        GlyphNameMap.unicodeToName.Add("·", "periodcentered");
        GlyphNameMap.unicodeToName.Add("‰", "perthousand");
        GlyphNameMap.unicodeToName.Add("+", "plus");
        GlyphNameMap.unicodeToName.Add("±", "plusminus");
        GlyphNameMap.unicodeToName.Add("q", "q");
        GlyphNameMap.unicodeToName.Add("?", "question");
        GlyphNameMap.unicodeToName.Add("¿", "questiondown");
        // The key is one double-quote character, written escaped.
        GlyphNameMap.unicodeToName.Add("\"", "quotedbl");
        GlyphNameMap.unicodeToName.Add("„", "quotedblbase");
        GlyphNameMap.unicodeToName.Add("“", "quotedblleft");
        GlyphNameMap.unicodeToName.Add("”", "quotedblright");
        GlyphNameMap.unicodeToName.Add("‘", "quoteleft");
        GlyphNameMap.unicodeToName.Add("’", "quoteright");
        GlyphNameMap.unicodeToName.Add("‚", "quotesinglbase");
        GlyphNameMap.unicodeToName.Add("'", "quotesingle");
        GlyphNameMap.unicodeToName.Add("r", "r");
        GlyphNameMap.unicodeToName.Add("®", "registered");
        GlyphNameMap.unicodeToName.Add("˚", "ring");
        GlyphNameMap.unicodeToName.Add("s", "s");
        GlyphNameMap.unicodeToName.Add("š", "scaron");
        GlyphNameMap.unicodeToName.Add("§", "section");
        GlyphNameMap.unicodeToName.Add(";", "semicolon");
        GlyphNameMap.unicodeToName.Add("7", "seven");
        GlyphNameMap.unicodeToName.Add("6", "six");
        GlyphNameMap.unicodeToName.Add("/", "slash");
        // A single blank maps to space. Other whitespace such as a tab has no entry and gives
        // null.
        GlyphNameMap.unicodeToName.Add(" ", "space");
        GlyphNameMap.unicodeToName.Add("£", "sterling");
        GlyphNameMap.unicodeToName.Add("t", "t");
        GlyphNameMap.unicodeToName.Add("þ", "thorn");
        GlyphNameMap.unicodeToName.Add("3", "three");
        GlyphNameMap.unicodeToName.Add("¾", "threequarters");
        GlyphNameMap.unicodeToName.Add("³", "threesuperior");
        GlyphNameMap.unicodeToName.Add("˜", "tilde");
        GlyphNameMap.unicodeToName.Add("™", "trademark");
        GlyphNameMap.unicodeToName.Add("2", "two");
        GlyphNameMap.unicodeToName.Add("²", "twosuperior");
        GlyphNameMap.unicodeToName.Add("u", "u");
        GlyphNameMap.unicodeToName.Add("ú", "uacute");
        GlyphNameMap.unicodeToName.Add("û", "ucircumflex");
        GlyphNameMap.unicodeToName.Add("ü", "udieresis");
        GlyphNameMap.unicodeToName.Add("ù", "ugrave");
        GlyphNameMap.unicodeToName.Add("_", "underscore");
        GlyphNameMap.unicodeToName.Add("v", "v");
        GlyphNameMap.unicodeToName.Add("w", "w");
        GlyphNameMap.unicodeToName.Add("x", "x");
        GlyphNameMap.unicodeToName.Add("y", "y");
        GlyphNameMap.unicodeToName.Add("ý", "yacute");
        GlyphNameMap.unicodeToName.Add("ÿ", "ydieresis");
        GlyphNameMap.unicodeToName.Add("¥", "yen");
        GlyphNameMap.unicodeToName.Add("z", "z");
        GlyphNameMap.unicodeToName.Add("ž", "zcaron");
        GlyphNameMap.unicodeToName.Add("0", "zero");
    }
}
