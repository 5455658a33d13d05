/// <summary>
/// Maps one UTF-16 code unit to replacement ASCII text, or to null when there is none. Any value
/// without a case, plain ASCII letters and digits included, also yields null.
/// </summary>
class CharTransliterator
{
	/// <summary>
	/// Surrogate halves never match a case, so characters outside the Basic Multilingual Plane
	/// always yield null.
	/// </summary>
	public static string Transliterate(char A_0)
	{
		// Case labels must stay unique, because C# rejects a duplicate label at compile time.
		// Check this before adding a mapping, since some values appear far from their neighbours,
		// such as 0x9C next to the OE ligatures.
		switch (A_0)
		{
			// C0 controls, DEL, and the C1 values that Windows-1252 leaves undefined all yield
			// null, so none of them survives into the output.
			case (char)0x0:
			case (char)0x1:
			case (char)0x2:
			case (char)0x3:
			case (char)0x4:
			case (char)0x5:
			case (char)0x6:
			case (char)0x7:
			case (char)0x8:
			case (char)0x9:
			case (char)0xA:
			case (char)0xB:
			case (char)0xC:
			case (char)0xD:
			case (char)0xE:
			case (char)0xF:
			case (char)0x10:
			case (char)0x11:
			case (char)0x12:
			case (char)0x13:
			case (char)0x14:
			case (char)0x15:
			case (char)0x16:
			case (char)0x17:
			case (char)0x18:
			case (char)0x19:
			case (char)0x1A:
			case (char)0x1B:
			case (char)0x1C:
			case (char)0x1D:
			case (char)0x1E:
			case (char)0x1F:
			case (char)0x7F:
			case (char)0x80:
			case (char)0x81:
			case (char)0x90:
			case (char)0x9D:
				// These are control characters which should be stripped.
				return null;


			// From here up to 0x9B, C1 values are mapped as their Windows-1252 meanings. This
			// handles text whose cp1252 bytes were decoded as Latin-1, where 0x93 stands for a
			// left double quotation mark.
			case (char)0x82:
				// SINGLE LOW-9 QUOTATION MARK
				return "'";
			case (char)0x83:
				// LATIN SMALL LETTER F WITH HOOK
				return "f";
			case (char)0x84:
				// DOUBLE LOW-9 QUOTATION MARK
				return "\"";
			case (char)0x85:
				// HORIZONTAL ELLIPSIS
				return "...";
			case (char)0x88:
				// MODIFIER LETTER CIRCUMFLEX ACCENT
				return null;
			// Read as Windows-1252, this is the single left-pointing angle quotation mark, mapped
			// the same way as U+2039.
			case (char)0x8B:
				return "<";
			case (char)0x8C:
				// LATIN CAPITAL LIGATURE OE
				return "OE";
			// Both single quotation marks fall through to one apostrophe.
			case (char)0x91:
				// LEFT SINGLE QUOTATION MARK
			case (char)0x92:
				// RIGHT SINGLE QUOTATION MARK
				return "'";
			case (char)0x93:
				// LEFT DOUBLE QUOTATION MARK
				return "\"";
			case (char)0x94:
				// RIGHT DOUBLE QUOTATION MARK
				return "\"";
			case (char)0x95:
				// BULLET
				return "*";
			// Read as Windows-1252, these two values are the en dash and em dash, and both
			// collapse to a single hyphen like U+2013 and U+2014.
			case (char)0x96:
				return "-";
			case (char)0x97:
				return "-";
			case (char)0x98:
				// SMALL TILDE
				return "~";
			case (char)0x99:
				// TRADE MARK SIGN
				return "(tm)";
			// Read as Windows-1252, this is the single right-pointing angle quotation mark, mapped
			// the same way as U+203A.
			case (char)0x9B:
				return ">";
			case (char)0xA0:
				// NO-BREAK SPACE
				return " ";
			case (char)0xA2:
				// CENT SIGN
				return "c";
			case (char)0xA4:
				// CURRENCY SIGN
				return "$";
			case (char)0xA5:
				// YEN SIGN
				return "Y";
			case (char)0xA6:
				// BROKEN BAR
				return "|";
			case (char)0xA9:
				// COPYRIGHT SIGN
				return "(c)";
			case (char)0xAB:
				// LEFT-POINTING DOUBLE ANGLE QUOTATION MARK
				return "<";
			// Returns the empty string rather than null. Callers can therefore tell a character
			// that is deliberately removed apart from one that has no mapping.
			case (char)0xAD:
				// SOFT HYPHEN
				return "";
			case (char)0xAE:
				// REGISTERED SIGN
				return "(r)";
			case (char)0xB7:
				// MIDDLE DOT
				return "*";
			case (char)0xB8:
				// CEDILLA
				return ",";
			case (char)0xBB:
				// RIGHT-POINTING DOUBLE ANGLE QUOTATION MARK
				return ">";
			// Fractions are bracketed so they stay separate from adjacent digits. For example, "2"
			// followed by U+00BD becomes "2(1/2)" rather than "21/2".
			case (char)0xBC:
				// VULGAR FRACTION ONE QUARTER
				return "(1/4)";
			case (char)0xBD:
				// VULGAR FRACTION ONE HALF
				return "(1/2)";
			case (char)0xBE:
				// VULGAR FRACTION THREE QUARTERS
				return "(3/4)";
			case (char)0xBF:
				// INVERTED QUESTION MARK
				return null;
			// Accented letters have no ASCII fallback and yield null. Only the AE ligatures, which
			// expand to two letters, are mapped in this block.
			case (char)0xC0:
				// LATIN CAPITAL LETTER A WITH GRAVE
			case (char)0xC1:
				// LATIN CAPITAL LETTER A WITH ACUTE
			case (char)0xC2:
				// LATIN CAPITAL LETTER A WITH CIRCUMFLEX
			case (char)0xC3:
				// LATIN CAPITAL LETTER A WITH TILDE
			case (char)0xC4:
				// LATIN CAPITAL LETTER A WITH DIAERESIS
			case (char)0xC5:
				// LATIN CAPITAL LETTER A WITH RING ABOVE
				return null;
			case (char)0xC6:
				// LATIN CAPITAL LETTER AE
				return "AE";
			case (char)0xC7:
				// LATIN CAPITAL LETTER C WITH CEDILLA
			case (char)0xC8:
				// LATIN CAPITAL LETTER E WITH GRAVE
			case (char)0xC9:
				// LATIN CAPITAL LETTER E WITH ACUTE
			case (char)0xCA:
				// LATIN CAPITAL LETTER E WITH CIRCUMFLEX
			case (char)0xCB:
				// LATIN CAPITAL LETTER E WITH DIAERESIS
			case (char)0xCC:
				// LATIN CAPITAL LETTER I WITH GRAVE
			case (char)0xCD:
				// LATIN CAPITAL LETTER I WITH ACUTE
			case (char)0xCE:
				// LATIN CAPITAL LETTER I WITH CIRCUMFLEX
			case (char)0xCF:
				// LATIN CAPITAL LETTER I WITH DIAERESIS
			case (char)0xD0:
				// LATIN CAPITAL LETTER ETH
			case (char)0xD1:
				// LATIN CAPITAL LETTER N WITH TILDE
			case (char)0xD2:
				// LATIN CAPITAL LETTER O WITH GRAVE
			case (char)0xD3:
				// LATIN CAPITAL LETTER O WITH ACUTE
			case (char)0xD4:
				// LATIN CAPITAL LETTER O WITH CIRCUMFLEX
			case (char)0xD5:
				// LATIN CAPITAL LETTER O WITH TILDE
			case (char)0xD6:
				// LATIN CAPITAL LETTER O WITH DIAERESIS
			case (char)0xD7:
				// MULTIPLICATION SIGN
			case (char)0xD8:
				// LATIN CAPITAL LETTER O WITH STROKE
			case (char)0xD9:
				// LATIN CAPITAL LETTER U WITH GRAVE
			case (char)0xDA:
				// LATIN CAPITAL LETTER U WITH ACUTE
			case (char)0xDB:
				// LATIN CAPITAL LETTER U WITH CIRCUMFLEX
			case (char)0xDC:
				// LATIN CAPITAL LETTER U WITH DIAERESIS
			case (char)0xDD:
				// LATIN CAPITAL LETTER Y WITH ACUTE
			case (char)0xDE:
				// LATIN CAPITAL LETTER THORN
			case (char)0xDF:
				// LATIN SMALL LETTER SHARP S
			case (char)0xE0:
				// LATIN SMALL LETTER A WITH GRAVE
			case (char)0xE1:
				// LATIN SMALL LETTER A WITH ACUTE
			case (char)0xE2:
				// LATIN SMALL LETTER A WITH CIRCUMFLEX
			case (char)0xE3:
				// LATIN SMALL LETTER A WITH TILDE
			case (char)0xE4:
				// LATIN SMALL LETTER A WITH DIAERESIS
			case (char)0xE5:
				// LATIN SMALL LETTER A WITH RING ABOVE
				return null;
			case (char)0xE6:
				// LATIN SMALL LETTER AE
				return "ae";
			case (char)0xE7:
				// LATIN SMALL LETTER C WITH CEDILLA
			case (char)0xE8:
				// LATIN SMALL LETTER E WITH GRAVE
			case (char)0xE9:
				// LATIN SMALL LETTER E WITH ACUTE
			case (char)0xEA:
				// LATIN SMALL LETTER E WITH CIRCUMFLEX
			case (char)0xEB:
				// LATIN SMALL LETTER E WITH DIAERESIS
			case (char)0xEC:
				// LATIN SMALL LETTER I WITH GRAVE
			case (char)0xED:
				// LATIN SMALL LETTER I WITH ACUTE
			case (char)0xEE:
				// LATIN SMALL LETTER I WITH CIRCUMFLEX
			case (char)0xEF:
				// LATIN SMALL LETTER I WITH DIAERESIS
			case (char)0xF0:
				// LATIN SMALL LETTER ETH
			case (char)0xF1:
				// LATIN SMALL LETTER N WITH TILDE
			case (char)0xF2:
				// LATIN SMALL LETTER O WITH GRAVE
			case (char)0xF3:
				// LATIN SMALL LETTER O WITH ACUTE
			case (char)0xF4:
				// LATIN SMALL LETTER O WITH CIRCUMFLEX
			case (char)0xF5:
				// LATIN SMALL LETTER O WITH TILDE
			case (char)0xF6:
				// LATIN SMALL LETTER O WITH DIAERESIS
			case (char)0xF7:
				// DIVISION SIGN
			case (char)0xF8:
				// LATIN SMALL LETTER O WITH STROKE
			case (char)0xF9:
				// LATIN SMALL LETTER U WITH GRAVE
			case (char)0xFA:
				// LATIN SMALL LETTER U WITH ACUTE
			case (char)0xFB:
				// LATIN SMALL LETTER U WITH CIRCUMFLEX
			case (char)0xFC:
				// LATIN SMALL LETTER U WITH DIAERESIS
			case (char)0xFD:
				// LATIN SMALL LETTER Y WITH ACUTE
			case (char)0xFE:
				// LATIN SMALL LETTER THORN
			case (char)0xFF:
				// LATIN SMALL LETTER Y WITH DIAERESIS
				return null;


			// Only the en space and em space become a space. The narrower and zero-width spaces
			// and the direction marks below yield null.
			case (char)0x2002:
				// EN SPACE
			case (char)0x2003:
				// EM SPACE
				return " ";
			case (char)0x2009:
				// THIN SPACE
			case (char)0x200A:
				// HAIR SPACE
			case (char)0x200B:
				// ZERO WIDTH SPACE
			case (char)0x200C:
				// ZERO WIDTH NON-JOINER
			case (char)0x200D:
				// ZERO WIDTH JOINER
			case (char)0x200E:
				// LEFT-TO-RIGHT MARK
			case (char)0x200F:
				// RIGHT-TO-LEFT MARK
			case (char)0x2010:
				// HYPHEN
				return null;
			case (char)0x2011:
				// NON-BREAKING HYPHEN
				return "-";
			case (char)0x2012:
				// FIGURE DASH
				return null;
			case (char)0x2013:
				// EN DASH
				return "-";
			case (char)0x2014:
				// EM DASH
				return "-";
			case (char)0x2015:
				// HORIZONTAL BAR
			case (char)0x2016:
				// DOUBLE VERTICAL LINE
			case (char)0x2017:
				// DOUBLE LOW LINE
				return null;
			case (char)0x2018:
				// LEFT SINGLE QUOTATION MARK
			case (char)0x2019:
				// RIGHT SINGLE QUOTATION MARK
				return "'";
			case (char)0x201A:
				// SINGLE LOW-9 QUOTATION MARK
				return "'";
			case (char)0x201B:
				// SINGLE HIGH-REVERSED-9 QUOTATION MARK
				return null;
			case (char)0x201C:
				// LEFT DOUBLE QUOTATION MARK
			case (char)0x201D:
				// RIGHT DOUBLE QUOTATION MARK
				return "\"";
			case (char)0x201E:
				// DOUBLE LOW-9 QUOTATION MARK
				return "\"";
			case (char)0x201F:
				// DOUBLE HIGH-REVERSED-9 QUOTATION MARK
			case (char)0x2020:
				// DAGGER
			case (char)0x2021:
				// DOUBLE DAGGER
				return null;
			case (char)0x2022:
				// BULLET
				return "*";
			case (char)0x2026:
				// HORIZONTAL ELLIPSIS
				return "...";


			case (char)0x2039:
				// SINGLE LEFT-POINTING ANGLE QUOTATION MARK
				return "<";
			case (char)0x203A:
				// SINGLE RIGHT-POINTING ANGLE QUOTATION MARK
				return ">";


			// Multi-character results can be longer than the input. A single euro sign becomes
			// three characters, so output length cannot be assumed to equal input length.
			case (char)0x20AC:
				// EURO
				return "EUR";


			case (char)0x2122:
				// TRADE MARK SIGN
				return "(tm)";
			case (char)0x2639:
				// WHITE FROWNING FACE
				return ":(";
			case (char)0x263A:
				// WHITE SMILING FACE
				return ":)";


			case (char)0x0152:
				// LATIN CAPITAL LIGATURE OE
				return "OE";
			case (char)0x0153:
				// LATIN SMALL LIGATURE OE
				return "oe";
			case (char)0x0132:
				// LATIN CAPITAL LIGATURE IJ
				return "IJ";
			case (char)0x0133:
				// LATIN SMALL LIGATURE IJ
				return "ij";
			case (char)0x009C:
				// STRING TERMINATOR
				return "oe";


			// The caret marks the exponent, so "x" followed by U+00B2 becomes "x^2".
			case (char)0x00B9:
				// SUPERSCRIPT ONE
				return "^1";
			case (char)0x00B2:
				// SUPERSCRIPT TWO
				return "^2";
			case (char)0x00B3:
				// SUPERSCRIPT THREE
				return "^3";
		}
		// Reached for every value not listed above.
		return null;
	}
}
