using System;
using System.Globalization;
using Valrozo.Documents.Transform;

/// <summary>
/// Values of HTML attributes and CSS properties turned into format-tree values (Operand): colours,
/// lengths, font sizes, font names, alignments, URLs; plus the tables the HTML writers escape text
/// with. The value syntax is that of the HTML 4.01 and CSS 2.1 specifications.
/// </summary>
internal static class HtmlValues
{
	/// <summary>
	/// How a number is read: d an HTML font size (1 to 7, or +n/-n relative), f a whole number, g a
	/// length (pixels when there is no unit, a percentage, or a CSS unit).
	/// </summary>
	internal enum NumberKind : byte
	{
		d = 1,
		f = 2,
		g = 3
	}

	/// <summary>
	/// A name of the text-align values, by the value the tree stores (0 left, 1 centre, 2 right, 3
	/// justify).
	/// </summary>
	internal struct AlignName
	{
		public string Name;

		public AlignName(string name)
		{
			this.Name = name;
		}
	}

	internal static readonly AlignName[] AlignNames = new AlignName[]
	{
		new AlignName("left"),
		new AlignName("center"),
		new AlignName("right"),
		new AlignName("justify")
	};

	/// <summary>
	/// The entity of each character from U+00A0 to U+00FF, indexed from 160.
	/// </summary>
	internal static readonly EntityName[] EntityMap = new EntityName[]
	{
		EntityName.nbsp, EntityName.iexcl, EntityName.cent, EntityName.pound, EntityName.curren,
		EntityName.yen, EntityName.brvbar, EntityName.sect, EntityName.uml, EntityName.copy, EntityName.ordf,
		EntityName.laquo, EntityName.not, EntityName.shy, EntityName.reg, EntityName.macr, EntityName.deg,
		EntityName.plusmn, EntityName.sup2, EntityName.sup3, EntityName.acute, EntityName.micro,
		EntityName.para, EntityName.middot, EntityName.cedil, EntityName.sup1, EntityName.ordm,
		EntityName.raquo, EntityName.frac14, EntityName.frac12, EntityName.frac34, EntityName.iquest,
		EntityName.Agrave, EntityName.Aacute, EntityName.Acirc, EntityName.Atilde, EntityName.Auml,
		EntityName.Aring, EntityName.AElig, EntityName.Ccedil, EntityName.Egrave, EntityName.Eacute,
		EntityName.Ecirc, EntityName.Euml, EntityName.Igrave, EntityName.Iacute, EntityName.Icirc,
		EntityName.Iuml, EntityName.ETH, EntityName.Ntilde, EntityName.Ograve, EntityName.Oacute,
		EntityName.Ocirc, EntityName.Otilde, EntityName.Ouml, EntityName.times, EntityName.Oslash,
		EntityName.Ugrave, EntityName.Uacute, EntityName.Ucirc, EntityName.Uuml, EntityName.Yacute,
		EntityName.THORN, EntityName.szlig, EntityName.agrave, EntityName.aacute, EntityName.acirc,
		EntityName.atilde, EntityName.auml, EntityName.aring, EntityName.aelig, EntityName.ccedil,
		EntityName.egrave, EntityName.eacute, EntityName.ecirc, EntityName.euml, EntityName.igrave,
		EntityName.iacute, EntityName.icirc, EntityName.iuml, EntityName.eth, EntityName.ntilde,
		EntityName.ograve, EntityName.oacute, EntityName.ocirc, EntityName.otilde, EntityName.ouml,
		EntityName.divide, EntityName.oslash, EntityName.ugrave, EntityName.uacute, EntityName.ucirc,
		EntityName.uuml, EntityName.yacute, EntityName.thorn, EntityName.yuml
	};

	/// <summary>
	/// Per character below U+0100: bit 1 when HTML text must escape it (&amp; &lt; &gt; &quot; and
	/// the characters that have an entity name), bit 2 when an attribute value must.
	/// </summary>
	internal static readonly byte[] EscapePreamble;

	private static readonly string[] ColorNames = new string[]
	{
		"aliceblue", "f0f8ff", "antiquewhite", "faebd7", "aqua", "00ffff", "aquamarine", "7fffd4",
		"azure", "f0ffff", "beige", "f5f5dc", "bisque", "ffe4c4", "black", "000000",
		"blanchedalmond", "ffebcd", "blue", "0000ff", "blueviolet", "8a2be2", "brown", "a52a2a",
		"burlywood", "deb887", "cadetblue", "5f9ea0", "chartreuse", "7fff00", "chocolate", "d2691e",
		"coral", "ff7f50", "cornflowerblue", "6495ed", "cornsilk", "fff8dc", "crimson", "dc143c",
		"cyan", "00ffff", "darkblue", "00008b", "darkcyan", "008b8b", "darkgoldenrod", "b8860b",
		"darkgray", "a9a9a9", "darkgrey", "a9a9a9", "darkgreen", "006400", "darkkhaki", "bdb76b",
		"darkmagenta", "8b008b", "darkolivegreen", "556b2f", "darkorange", "ff8c00", "darkorchid", "9932cc",
		"darkred", "8b0000", "darksalmon", "e9967a", "darkseagreen", "8fbc8f", "darkslateblue", "483d8b",
		"darkslategray", "2f4f4f", "darkslategrey", "2f4f4f", "darkturquoise", "00ced1", "darkviolet", "9400d3",
		"deeppink", "ff1493", "deepskyblue", "00bfff", "dimgray", "696969", "dimgrey", "696969",
		"dodgerblue", "1e90ff", "firebrick", "b22222", "floralwhite", "fffaf0", "forestgreen", "228b22",
		"fuchsia", "ff00ff", "gainsboro", "dcdcdc", "ghostwhite", "f8f8ff", "gold", "ffd700",
		"goldenrod", "daa520", "gray", "808080", "grey", "808080", "green", "008000",
		"greenyellow", "adff2f", "honeydew", "f0fff0", "hotpink", "ff69b4", "indianred", "cd5c5c",
		"indigo", "4b0082", "ivory", "fffff0", "khaki", "f0e68c", "lavender", "e6e6fa",
		"lavenderblush", "fff0f5", "lawngreen", "7cfc00", "lemonchiffon", "fffacd", "lightblue", "add8e6",
		"lightcoral", "f08080", "lightcyan", "e0ffff", "lightgoldenrodyellow", "fafad2", "lightgray", "d3d3d3",
		"lightgrey", "d3d3d3", "lightgreen", "90ee90", "lightpink", "ffb6c1", "lightsalmon", "ffa07a",
		"lightseagreen", "20b2aa", "lightskyblue", "87cefa", "lightslategray", "778899", "lightslategrey", "778899",
		"lightsteelblue", "b0c4de", "lightyellow", "ffffe0", "lime", "00ff00", "limegreen", "32cd32",
		"linen", "faf0e6", "magenta", "ff00ff", "maroon", "800000", "mediumaquamarine", "66cdaa",
		"mediumblue", "0000cd", "mediumorchid", "ba55d3", "mediumpurple", "9370db", "mediumseagreen", "3cb371",
		"mediumslateblue", "7b68ee", "mediumspringgreen", "00fa9a", "mediumturquoise", "48d1cc", "mediumvioletred", "c71585",
		"midnightblue", "191970", "mintcream", "f5fffa", "mistyrose", "ffe4e1", "moccasin", "ffe4b5",
		"navajowhite", "ffdead", "navy", "000080", "oldlace", "fdf5e6", "olive", "808000",
		"olivedrab", "6b8e23", "orange", "ffa500", "orangered", "ff4500", "orchid", "da70d6",
		"palegoldenrod", "eee8aa", "palegreen", "98fb98", "paleturquoise", "afeeee", "palevioletred", "db7093",
		"papayawhip", "ffefd5", "peachpuff", "ffdab9", "peru", "cd853f", "pink", "ffc0cb",
		"plum", "dda0dd", "powderblue", "b0e0e6", "purple", "800080", "red", "ff0000",
		"rosybrown", "bc8f8f", "royalblue", "4169e1", "saddlebrown", "8b4513", "salmon", "fa8072",
		"sandybrown", "f4a460", "seagreen", "2e8b57", "seashell", "fff5ee", "sienna", "a0522d",
		"silver", "c0c0c0", "skyblue", "87ceeb", "slateblue", "6a5acd", "slategray", "708090",
		"slategrey", "708090", "snow", "fffafa", "springgreen", "00ff7f", "steelblue", "4682b4",
		"tan", "d2b48c", "teal", "008080", "thistle", "d8bfd8", "tomato", "ff6347",
		"turquoise", "40e0d0", "violet", "ee82ee", "wheat", "f5deb3", "white", "ffffff",
		"whitesmoke", "f5f5f5", "yellow", "ffff00", "yellowgreen", "9acd32"
	};

	private static readonly string[] FontSizeNames = new string[]
	{
		"xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large"
	};

	static HtmlValues()
	{
		EscapePreamble = new byte[256];
		EscapePreamble['&'] = 3;
		EscapePreamble['<'] = 3;
		EscapePreamble['>'] = 3;
		EscapePreamble['"'] = 3;
		for (int c = 160; c < 256; c++)
		{
			if (EntityMap[c - 160] != EntityName.None)
			{
				EscapePreamble[c] = 1;
			}
		}
	}

	private static string Text(CharSegment value)
	{
		if (value.Buffer() == null || value.Length() <= 0)
		{
			return string.Empty;
		}
		return new string(value.Buffer(), value.Start(), value.Length()).Trim();
	}

	private static bool IsHex(string text)
	{
		if (text.Length == 0)
		{
			return false;
		}
		for (int i = 0; i < text.Length; i++)
		{
			if (!Uri.IsHexDigit(text[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A colour: #rrggbb, #rgb, rgb(r, g, b) (numbers or percentages) or one of the CSS colour
	/// names; in an HTML attribute (css false) also six hex digits without the '#'.
	/// </summary>
	internal static Operand ParseColor(CharSegment value, bool unused, bool css)
	{
		string text = Text(value).ToLowerInvariant();
		if (text.Length == 0)
		{
			return Operand.Unset;
		}
		if (text[0] == '#')
		{
			text = text.Substring(1);
		}
		else if (text.StartsWith("rgb(", StringComparison.Ordinal) && text.EndsWith(")", StringComparison.Ordinal))
		{
			string[] parts = text.Substring(4, text.Length - 5).Split(',');
			if (parts.Length != 3)
			{
				return Operand.Unset;
			}
			uint[] rgb = new uint[3];
			for (int i = 0; i < 3; i++)
			{
				string part = parts[i].Trim();
				bool percent = part.EndsWith("%", StringComparison.Ordinal);
				double number;
				if (!double.TryParse(percent ? part.Substring(0, part.Length - 1) : part, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				{
					return Operand.Unset;
				}
				if (percent)
				{
					number = number * 255.0 / 100.0;
				}
				rgb[i] = (uint)Math.Max(0.0, Math.Min(255.0, Math.Round(number)));
			}
			return new Operand(new PackedColor(rgb[0], rgb[1], rgb[2]));
		}
		else
		{
			for (int i = 0; i < ColorNames.Length; i += 2)
			{
				if (ColorNames[i] == text)
				{
					return new Operand(new PackedColor(Convert.ToUInt32(ColorNames[i + 1], 16)));
				}
			}
			if (css || text.Length != 6)
			{
				return Operand.Unset;
			}
		}
		if (!IsHex(text))
		{
			return Operand.Unset;
		}
		if (text.Length == 3)
		{
			text = new string(new char[] { text[0], text[0], text[1], text[1], text[2], text[2] });
		}
		if (text.Length != 6)
		{
			return Operand.Unset;
		}
		return new Operand(new PackedColor(Convert.ToUInt32(text, 16)));
	}

	/// <summary>
	/// The writing direction: true for rtl, false for ltr.
	/// </summary>
	internal static Operand ParseDirection(CharSegment value)
	{
		string text = Text(value).ToLowerInvariant();
		if (text == "rtl")
		{
			return new Operand(true);
		}
		if (text == "ltr")
		{
			return new Operand(false);
		}
		return Operand.Unset;
	}

	/// <summary>
	/// A list of font names (face attribute, font-family property): one name as a string, more as
	/// a list of strings. Quotes around a name are dropped.
	/// </summary>
	internal static Operand ParseFontNames(CharSegment value, FormatTreeBuilder writer)
	{
		string[] parts = Text(value).Split(',');
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		foreach (string part in parts)
		{
			string name = part.Trim();
			if (name.Length >= 2 && (name[0] == '"' || name[0] == '\'') && name[name.Length - 1] == name[0])
			{
				name = name.Substring(1, name.Length - 2).Trim();
			}
			if (name.Length != 0)
			{
				names.Add(name);
			}
		}
		if (names.Count == 0)
		{
			return Operand.Unset;
		}
		if (names.Count == 1)
		{
			return writer.CreateValue(false, names[0]);
		}
		NodeWriter items;
		ArrayRef list = writer.CreateList(false, out items);
		foreach (string name in names)
		{
			items.Add(writer.CreateValue(false, name));
		}
		items.Commit();
		return list.AsNode();
	}

	/// <summary>
	/// A number: an HTML font size, a whole number or a length (see NumberKind).
	/// </summary>
	internal static Operand ParseNumber(CharSegment value, NumberKind mode)
	{
		string text = Text(value).ToLowerInvariant();
		if (text.Length == 0)
		{
			return Operand.Unset;
		}
		int number;
		switch (mode)
		{
		case NumberKind.d:
			if (text[0] == '+' || text[0] == '-')
			{
				if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
				{
					return new Operand(ValueKind.RelativeHtmlFontUnits, Math.Max(-6, Math.Min(6, number)));
				}
				return Operand.Unset;
			}
			if (int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
			{
				return new Operand(ValueKind.HtmlFontUnits, Math.Max(1, Math.Min(7, number)));
			}
			return Operand.Unset;
		case NumberKind.f:
			if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
			{
				return new Operand(ValueKind.Integer, number);
			}
			return Operand.Unset;
		default:
			return Length(text);
		}
	}

	/// <summary>
	/// A length: a number of pixels, a percentage, a CSS length (px, pt, pc, in, cm, mm, em, ex) or
	/// a CSS font-size keyword.
	/// </summary>
	private static Operand Length(string text)
	{
		for (int i = 0; i < FontSizeNames.Length; i++)
		{
			if (FontSizeNames[i] == text)
			{
				return new Operand(ValueKind.HtmlFontUnits, i + 1);
			}
		}
		if (text == "smaller")
		{
			return new Operand(ValueKind.RelativeHtmlFontUnits, -1);
		}
		if (text == "larger")
		{
			return new Operand(ValueKind.RelativeHtmlFontUnits, 1);
		}
		int end = 0;
		while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || (end == 0 && (text[end] == '-' || text[end] == '+'))))
		{
			end++;
		}
		double number;
		if (end == 0 || !double.TryParse(text.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			return Operand.Unset;
		}
		string unit = text.Substring(end).Trim();
		switch (unit)
		{
		case "":
		case "px":
			return new Operand(ValueKind.Pixels, (int)Math.Round(number));
		case "%":
			return new Operand(ValueKind.Percentage, (int)Math.Round(number));
		case "pt":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 20.0));
		case "pc":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 240.0));
		case "in":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 1440.0));
		case "cm":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 1440.0 / 2.54));
		case "mm":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 144.0 / 2.54));
		case "em":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 240.0));
		case "ex":
			return new Operand(ValueKind.Twips, (int)Math.Round(number * 120.0));
		default:
			return Operand.Unset;
		}
	}

	/// <summary>
	/// A language name (lang attribute); the tree does not keep it.
	/// </summary>
	internal static Operand ParseLanguage(CharSegment value)
	{
		return Operand.Unset;
	}

	/// <summary>
	/// A link target: true when the link opens in a window of its own.
	/// </summary>
	internal static Operand ParseTarget(CharSegment value)
	{
		string text = Text(value);
		if (text.Length == 0)
		{
			return Operand.Unset;
		}
		return new Operand(!text.Equals("_self", StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// A horizontal alignment (align attribute, text-align property): 0 left, 1 centre, 2 right,
	/// 3 justify.
	/// </summary>
	internal static Operand ParseAlignment(CharSegment value)
	{
		string text = Text(value).ToLowerInvariant();
		for (int i = 0; i < AlignNames.Length; i++)
		{
			if (AlignNames[i].Name == text)
			{
				return new Operand((Enum)(RtfStateKind)i);
			}
		}
		if (text == "middle")
		{
			return new Operand((Enum)(RtfStateKind)1);
		}
		return Operand.Unset;
	}

	/// <summary>
	/// A URL or a name: the trimmed text as a string of the store.
	/// </summary>
	internal static Operand ParseUrl(CharSegment value, FormatTreeBuilder writer)
	{
		string text = Text(value);
		if (text.Length == 0)
		{
			return Operand.Unset;
		}
		return writer.CreateValue(false, text);
	}

	/// <summary>
	/// A vertical alignment (valign attribute): 0 top, 1 middle, 2 bottom, 3 baseline.
	/// </summary>
	internal static Operand ParseVerticalAlignment(CharSegment value)
	{
		switch (Text(value).ToLowerInvariant())
		{
		case "top":
			return new Operand((Enum)(StyleKind)0);
		case "middle":
		case "center":
			return new Operand((Enum)(StyleKind)1);
		case "bottom":
			return new Operand((Enum)(StyleKind)2);
		case "baseline":
			return new Operand((Enum)(StyleKind)255);
		default:
			return Operand.Unset;
		}
	}
}
