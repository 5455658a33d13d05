/// <summary>
/// The HTML names (tags and attributes), indexed by FrameTag: each entry holds the Name, its Hash,
/// the Tag it names (TagKind.Value0 for an attribute only) and its Attribute id. HashIndex maps a
/// hash to the entry with that hash. The names are those of the HTML 4 specification.
/// </summary>
internal static class HtmlNames
{
	/// <summary>
	/// A plain mutable struct: an element copied out of Entries is a separate value, so assigning
	/// to the copy leaves the table unchanged.
	/// </summary>
	internal struct Entry
	{
		/// <summary>
		/// Empty for rows 0 to 6, which have no name and so no hash.
		/// </summary>
		public string Name;

		/// <summary>
		/// The value Hash computes over Name, from 0 to 4092; -1 marks an unnamed row, and the
		/// constructor stores only positive values in HashIndex.
		/// </summary>
		public short Hash;

		/// <summary>
		/// Zero for names that are only attributes, such as accept or href; a tag name carries its
		/// own TagKind, for example 81 for p.
		/// </summary>
		public TagKind Tag;

		public Record Attribute;

		/// <summary>
		/// Stores the four values unchanged; nothing here checks that hash equals Hash(name), so a
		/// new row needs its hash computed by hand.
		/// </summary>
		public Entry(string name, short hash, TagKind tag, Record attribute)
		{
			this.Name = name;
			this.Hash = hash;
			this.Tag = tag;
			this.Attribute = attribute;
		}
	}

	/// <summary>
	/// The table in row order; row 0 is an unnamed placeholder, so a HashIndex slot holding 0 reads
	/// as no match.
	/// </summary>
	internal static readonly Entry[] Entries;

	/// <summary>
	/// One short per possible hash value, 4093 slots for the results 0 to 4092 of Hash; each slot
	/// holds the row whose name has that hash, or 0.
	/// </summary>
	internal static readonly short[] HashIndex;

	/// <summary>
	/// Hash of a name in lower case; every name of the table has its own value.
	/// </summary>
	internal static short Hash(char[] buffer, int start, int length)
	{
		// Starting from 0 means an empty name hashes to 0, and slot 0 of HashIndex is never filled
		// because only positive hashes are stored, so it maps to the placeholder row 0.
		int hash = 0;
		for (int i = 0; i < length; i++)
		{
			// Each character multiplies the running value by 55, adds the folded character and
			// reduces modulo 4093, so the value stays below 4093 and, at most 4092 * 55 plus one
			// char, is far from int overflow. The stored hashes agree with Fold giving the
			// lower-case character code: for h1, (104 * 55 + 49) % 4093 = 5769 - 4093 = 1676, the
			// value in its row.
			hash = (hash * 55 + CharClass.Fold(buffer[start + i])) % 4093;
		}
		// The cast loses nothing, since the result is at most 4092. A name outside the table can
		// still land on a used slot, so a lookup that must reject unknown names has to compare
		// Name as well.
		return (short)hash;
	}

	/// <summary>
	/// Fills the rows and then derives HashIndex from them, so adding a name means adding a row
	/// with its computed hash; the hash index needs no separate edit.
	/// </summary>
	static HtmlNames()
	{
		Entry[] entries = new Entry[226];
		// Rows 0 to 6 carry a TagKind but no name and a hash of -1, so no name lookup can reach
		// them; only their index leads to their TagKind.
		entries[0] = new Entry("", -1, (TagKind)0, (Record)0);
		entries[1] = new Entry("", -1, (TagKind)2, (Record)0);
		entries[2] = new Entry("", -1, (TagKind)3, (Record)0);
		entries[3] = new Entry("", -1, (TagKind)4, (Record)0);
		entries[4] = new Entry("", -1, (TagKind)5, (Record)0);
		entries[5] = new Entry("", -1, (TagKind)6, (Record)0);
		entries[6] = new Entry("", -1, (TagKind)7, (Record)0);
		// From here each row is a real name; the hash written beside it must be the result of Hash
		// and must change together with the name.
		entries[7] = new Entry("abbr", 2841, (TagKind)9, (Record)7);
		entries[8] = new Entry("accept", 3845, (TagKind)0, (Record)8);
		entries[9] = new Entry("accept-charset", 925, (TagKind)0, (Record)9);
		entries[10] = new Entry("accesskey", 4006, (TagKind)0, (Record)10);
		entries[11] = new Entry("acronym", 3771, (TagKind)10, (Record)11);
		entries[12] = new Entry("action", 3717, (TagKind)0, (Record)12);
		entries[13] = new Entry("address", 3618, (TagKind)11, (Record)13);
		entries[14] = new Entry("alink", 3310, (TagKind)0, (Record)14);
		entries[15] = new Entry("alt", 692, (TagKind)0, (Record)15);
		entries[16] = new Entry("applet", 801, (TagKind)12, (Record)16);
		entries[17] = new Entry("archive", 3368, (TagKind)0, (Record)17);
		entries[18] = new Entry("area", 2273, (TagKind)13, (Record)18);
		entries[19] = new Entry("axis", 196, (TagKind)0, (Record)19);
		// Rows are not in alphabetical order (type sits among the a names), so a binary search on
		// Name would not work; HashIndex is the way from a name to its row.
		entries[20] = new Entry("type", 828, (TagKind)0, (Record)20);
		entries[21] = new Entry("background", 3988, (TagKind)0, (Record)21);
		entries[22] = new Entry("id", 1782, (TagKind)0, (Record)22);
		entries[23] = new Entry("base", 3393, (TagKind)15, (Record)23);
		entries[24] = new Entry("class", 1305, (TagKind)0, (Record)24);
		entries[25] = new Entry("basefont", 3976, (TagKind)16, (Record)25);
		entries[26] = new Entry("start", 1323, (TagKind)0, (Record)26);
		entries[27] = new Entry("bdo", 3272, (TagKind)17, (Record)27);
		entries[28] = new Entry("bgsound", 2966, (TagKind)18, (Record)28);
		entries[29] = new Entry("li", 1952, (TagKind)65, (Record)29);
		entries[30] = new Entry("big", 3539, (TagKind)19, (Record)30);
		entries[31] = new Entry("blink", 1987, (TagKind)20, (Record)31);
		entries[32] = new Entry("blockquote", 3200, (TagKind)21, (Record)32);
		entries[33] = new Entry("hr", 1741, (TagKind)53, (Record)33);
		entries[34] = new Entry("button", 1808, (TagKind)24, (Record)34);
		entries[35] = new Entry("cellpadding", 3692, (TagKind)0, (Record)35);
		entries[36] = new Entry("cellspacing", 813, (TagKind)0, (Record)36);
		entries[37] = new Entry("valign", 3772, (TagKind)0, (Record)37);
		entries[38] = new Entry("center", 3316, (TagKind)26, (Record)38);
		entries[39] = new Entry("char", 1688, (TagKind)0, (Record)39);
		entries[40] = new Entry("charoff", 1573, (TagKind)0, (Record)40);
		entries[41] = new Entry("charset", 1353, (TagKind)0, (Record)41);
		entries[42] = new Entry("checked", 1601, (TagKind)0, (Record)42);
		entries[43] = new Entry("face", 854, (TagKind)0, (Record)43);
		entries[44] = new Entry("cite", 1652, (TagKind)27, (Record)44);
		entries[45] = new Entry("classid", 3755, (TagKind)0, (Record)45);
		entries[46] = new Entry("clear", 135, (TagKind)0, (Record)46);
		entries[47] = new Entry("width", 557, (TagKind)0, (Record)47);
		entries[48] = new Entry("code", 2550, (TagKind)28, (Record)48);
		entries[49] = new Entry("codebase", 2375, (TagKind)0, (Record)49);
		entries[50] = new Entry("src", 2246, (TagKind)0, (Record)50);
		entries[51] = new Entry("codetype", 3903, (TagKind)0, (Record)51);
		// The names dir and div share the prefix di, which hashes to 1512; 1512 * 55 = 83160, plus
		// 114 for r is 83274, and modulo 4093 that is 1414, while v adds 4 more to give 1418.
		entries[52] = new Entry("dir", 1414, (TagKind)35, (Record)52);
		entries[53] = new Entry("colgroup", 1906, (TagKind)30, (Record)53);
		entries[54] = new Entry("div", 1418, (TagKind)36, (Record)54);
		entries[55] = new Entry("name", 2179, (TagKind)0, (Record)55);
		entries[56] = new Entry("cols", 3004, (TagKind)0, (Record)56);
		entries[57] = new Entry("lang", 1019, (TagKind)0, (Record)57);
		entries[58] = new Entry("comment", 2198, (TagKind)31, (Record)58);
		entries[59] = new Entry("compact", 1551, (TagKind)0, (Record)59);
		entries[60] = new Entry("coords", 3009, (TagKind)0, (Record)60);
		entries[61] = new Entry("data", 568, (TagKind)0, (Record)61);
		entries[62] = new Entry("font", 2894, (TagKind)42, (Record)62);
		entries[63] = new Entry("datetime", 1828, (TagKind)0, (Record)63);
		entries[64] = new Entry("dd", 1507, (TagKind)32, (Record)64);
		entries[65] = new Entry("colspan", 2889, (TagKind)0, (Record)65);
		entries[66] = new Entry("declare", 853, (TagKind)0, (Record)66);
		entries[67] = new Entry("defer", 3937, (TagKind)0, (Record)67);
		entries[68] = new Entry("caption", 3958, (TagKind)25, (Record)68);
		entries[69] = new Entry("del", 1188, (TagKind)33, (Record)69);
		entries[70] = new Entry("strike", 235, (TagKind)95, (Record)70);
		entries[71] = new Entry("dfn", 1245, (TagKind)34, (Record)71);
		entries[72] = new Entry("disabled", 2738, (TagKind)0, (Record)72);
		// The names dd, dl and dt start from 100 * 55 = 5500 for d; adding 100, 108 and 116 and
		// subtracting 4093 gives 1507, 1515 and 1523.
		entries[73] = new Entry("dl", 1515, (TagKind)37, (Record)73);
		entries[74] = new Entry("dt", 1523, (TagKind)38, (Record)74);
		entries[75] = new Entry("dynsrc", 4091, (TagKind)0, (Record)75);
		entries[76] = new Entry("em", 1571, (TagKind)39, (Record)76);
		entries[77] = new Entry("embed", 3554, (TagKind)40, (Record)77);
		// Single-letter names hash to their own character code, since one step gives (0 * 55 + 97)
		// % 4093 = 97 for a, and 98 for b.
		entries[78] = new Entry("a", 97, (TagKind)8, (Record)78);
		entries[79] = new Entry("b", 98, (TagKind)14, (Record)79);
		entries[80] = new Entry("enctype", 1318, (TagKind)0, (Record)80);
		entries[81] = new Entry("fieldset", 418, (TagKind)41, (Record)81);
		entries[82] = new Entry("for", 3701, (TagKind)0, (Record)82);
		entries[83] = new Entry("form", 3107, (TagKind)43, (Record)83);
		entries[84] = new Entry("frame", 643, (TagKind)44, (Record)84);
		entries[85] = new Entry("head", 1781, (TagKind)52, (Record)85);
		entries[86] = new Entry("border", 513, (TagKind)0, (Record)86);
		entries[87] = new Entry("frameborder", 876, (TagKind)0, (Record)87);
		entries[88] = new Entry("i", 105, (TagKind)55, (Record)88);
		entries[89] = new Entry("frameset", 1932, (TagKind)45, (Record)89);
		entries[90] = new Entry("span", 2876, (TagKind)94, (Record)90);
		// The names h1 to h6 share the prefix h, so their hashes differ only by the last
		// character: 5720 plus 49 to 54, minus 4093, gives 1676 to 1681.
		entries[91] = new Entry("h1", 1676, (TagKind)46, (Record)91);
		entries[92] = new Entry("br", 1411, (TagKind)23, (Record)92);
		entries[93] = new Entry("h2", 1677, (TagKind)47, (Record)93);
		entries[94] = new Entry("h3", 1678, (TagKind)48, (Record)94);
		entries[95] = new Entry("h4", 1679, (TagKind)49, (Record)95);
		entries[96] = new Entry("h5", 1680, (TagKind)50, (Record)96);
		entries[97] = new Entry("h6", 1681, (TagKind)51, (Record)97);
		entries[98] = new Entry("u", 117, (TagKind)111, (Record)98);
		entries[99] = new Entry("headers", 1982, (TagKind)0, (Record)99);
		entries[100] = new Entry("hreflang", 2462, (TagKind)0, (Record)100);
		entries[101] = new Entry("hspace", 2539, (TagKind)0, (Record)101);
		entries[102] = new Entry("iframe", 1949, (TagKind)56, (Record)102);
		entries[103] = new Entry("sup", 2424, (TagKind)99, (Record)103);
		entries[104] = new Entry("image", 3534, (TagKind)57, (Record)104);
		entries[105] = new Entry("input", 3233, (TagKind)59, (Record)105);
		entries[106] = new Entry("ins", 443, (TagKind)60, (Record)0);
		entries[107] = new Entry("isindex", 3260, (TagKind)61, (Record)1);
		entries[108] = new Entry("ismap", 2236, (TagKind)0, (Record)2);
		entries[109] = new Entry("kbd", 1725, (TagKind)62, (Record)3);
		entries[110] = new Entry("label", 3371, (TagKind)63, (Record)4);
		entries[111] = new Entry("sub", 2410, (TagKind)98, (Record)5);
		entries[112] = new Entry("language", 2522, (TagKind)0, (Record)6);
		entries[113] = new Entry("color", 1394, (TagKind)0, (Record)7);
		entries[114] = new Entry("leftmargin", 238, (TagKind)0, (Record)8);
		entries[115] = new Entry("legend", 1227, (TagKind)64, (Record)9);
		entries[116] = new Entry("link", 665, (TagKind)66, (Record)10);
		entries[117] = new Entry("listing", 2831, (TagKind)67, (Record)11);
		entries[118] = new Entry("target", 3544, (TagKind)0, (Record)12);
		entries[119] = new Entry("longdesc", 2916, (TagKind)0, (Record)13);
		entries[120] = new Entry("lowsrc", 3465, (TagKind)0, (Record)14);
		entries[121] = new Entry("map", 3639, (TagKind)68, (Record)15);
		entries[122] = new Entry("marginheight", 2736, (TagKind)0, (Record)16);
		entries[123] = new Entry("marginwidth", 2459, (TagKind)0, (Record)17);
		entries[124] = new Entry("marquee", 1041, (TagKind)69, (Record)18);
		entries[125] = new Entry("maxlength", 2532, (TagKind)0, (Record)19);
		entries[126] = new Entry("media", 2555, (TagKind)0, (Record)20);
		entries[127] = new Entry("menu", 3509, (TagKind)70, (Record)21);
		entries[128] = new Entry("method", 758, (TagKind)0, (Record)22);
		entries[129] = new Entry("multiple", 1825, (TagKind)0, (Record)23);
		entries[130] = new Entry("nextid", 3234, (TagKind)72, (Record)24);
		entries[131] = new Entry("nobr", 3007, (TagKind)73, (Record)25);
		entries[132] = new Entry("pre", 1359, (TagKind)84, (Record)26);
		entries[133] = new Entry("noembed", 586, (TagKind)74, (Record)27);
		entries[134] = new Entry("noframes", 3216, (TagKind)75, (Record)28);
		entries[135] = new Entry("table", 1351, (TagKind)100, (Record)29);
		entries[136] = new Entry("nohref", 2651, (TagKind)0, (Record)30);
		entries[137] = new Entry("noresize", 2666, (TagKind)0, (Record)31);
		entries[138] = new Entry("noscript", 3031, (TagKind)76, (Record)32);
		entries[139] = new Entry("href", 398, (TagKind)0, (Record)33);
		entries[140] = new Entry("noshade", 2547, (TagKind)0, (Record)34);
		entries[141] = new Entry("nowrap", 1336, (TagKind)0, (Record)35);
		entries[142] = new Entry("object", 3020, (TagKind)77, (Record)36);
		entries[143] = new Entry("onblur", 346, (TagKind)0, (Record)37);
		entries[144] = new Entry("onchange", 2911, (TagKind)0, (Record)38);
		entries[145] = new Entry("onclick", 1154, (TagKind)0, (Record)39);
		entries[146] = new Entry("ondblclick", 2050, (TagKind)0, (Record)40);
		entries[147] = new Entry("onfocus", 277, (TagKind)0, (Record)41);
		entries[148] = new Entry("onkeydown", 432, (TagKind)0, (Record)42);
		entries[149] = new Entry("onkeypress", 2719, (TagKind)0, (Record)43);
		entries[150] = new Entry("onkeyup", 915, (TagKind)0, (Record)44);
		entries[151] = new Entry("onload", 2113, (TagKind)0, (Record)45);
		entries[152] = new Entry("onmousedown", 1708, (TagKind)0, (Record)46);
		entries[153] = new Entry("onmousemove", 981, (TagKind)0, (Record)47);
		entries[154] = new Entry("onmouseout", 2301, (TagKind)0, (Record)48);
		entries[155] = new Entry("onmouseover", 1986, (TagKind)0, (Record)49);
		entries[156] = new Entry("onmouseup", 1481, (TagKind)0, (Record)50);
		entries[157] = new Entry("content", 3088, (TagKind)0, (Record)51);
		entries[158] = new Entry("onreset", 1279, (TagKind)0, (Record)52);
		entries[159] = new Entry("onselect", 2734, (TagKind)0, (Record)53);
		entries[160] = new Entry("align", 2928, (TagKind)0, (Record)54);
		entries[161] = new Entry("onsubmit", 11, (TagKind)0, (Record)55);
		entries[162] = new Entry("onunload", 2304, (TagKind)0, (Record)56);
		entries[163] = new Entry("optgroup", 805, (TagKind)79, (Record)57);
		entries[164] = new Entry("option", 3337, (TagKind)80, (Record)58);
		entries[165] = new Entry("p", 112, (TagKind)81, (Record)59);
		entries[166] = new Entry("param", 1237, (TagKind)82, (Record)60);
		entries[167] = new Entry("html", 2801, (TagKind)54, (Record)61);
		entries[168] = new Entry("http-equiv", 2586, (TagKind)0, (Record)62);
		entries[169] = new Entry("size", 3532, (TagKind)0, (Record)63);
		entries[170] = new Entry("meta", 3819, (TagKind)71, (Record)64);
		entries[171] = new Entry("plaintext", 1724, (TagKind)83, (Record)65);
		entries[172] = new Entry("profile", 3003, (TagKind)0, (Record)66);
		entries[173] = new Entry("prompt", 486, (TagKind)0, (Record)67);
		entries[174] = new Entry("col", 2806, (TagKind)29, (Record)68);
		entries[175] = new Entry("q", 113, (TagKind)85, (Record)69);
		entries[176] = new Entry("readonly", 882, (TagKind)0, (Record)70);
		entries[177] = new Entry("rel", 2608, (TagKind)0, (Record)71);
		entries[178] = new Entry("rev", 2618, (TagKind)0, (Record)72);
		entries[179] = new Entry("rows", 2504, (TagKind)0, (Record)73);
		// Two-letter names starting with t begin from 116 * 55 = 6380; td adds 100 for 6480 - 4093
		// = 2387, and th, tr and tt follow at 2391, 2401 and 2403.
		entries[180] = new Entry("td", 2387, (TagKind)103, (Record)74);
		entries[181] = new Entry("rp", 2289, (TagKind)86, (Record)75);
		entries[182] = new Entry("ul", 2450, (TagKind)112, (Record)76);
		entries[183] = new Entry("rt", 2293, (TagKind)87, (Record)77);
		entries[184] = new Entry("ruby", 3133, (TagKind)88, (Record)78);
		entries[185] = new Entry("body", 4008, (TagKind)22, (Record)79);
		entries[186] = new Entry("rules", 1023, (TagKind)0, (Record)80);
		entries[187] = new Entry("s", 115, (TagKind)89, (Record)81);
		entries[188] = new Entry("samp", 3186, (TagKind)90, (Record)82);
		// The name img shows the three-letter case: i gives 105, im gives (105 * 55 + 109) % 4093
		// = 1791, and img gives (1791 * 55 + 103) % 4093 = 98608 - 98232 = 376.
		entries[189] = new Entry("img", 376, (TagKind)58, (Record)83);
		entries[190] = new Entry("tt", 2403, (TagKind)110, (Record)84);
		entries[191] = new Entry("scheme", 558, (TagKind)0, (Record)85);
		entries[192] = new Entry("style", 3997, (TagKind)97, (Record)86);
		entries[193] = new Entry("scope", 2506, (TagKind)0, (Record)87);
		entries[194] = new Entry("script", 2551, (TagKind)91, (Record)88);
		entries[195] = new Entry("scrolling", 1206, (TagKind)0, (Record)89);
		entries[196] = new Entry("select", 3904, (TagKind)92, (Record)90);
		entries[197] = new Entry("selected", 2857, (TagKind)0, (Record)91);
		entries[198] = new Entry("tr", 2401, (TagKind)109, (Record)92);
		entries[199] = new Entry("rowspan", 1521, (TagKind)0, (Record)93);
		entries[200] = new Entry("shape", 2082, (TagKind)0, (Record)94);
		entries[201] = new Entry("height", 451, (TagKind)0, (Record)95);
		entries[202] = new Entry("small", 2865, (TagKind)93, (Record)96);
		entries[203] = new Entry("standby", 2914, (TagKind)0, (Record)97);
		entries[204] = new Entry("strong", 2180, (TagKind)96, (Record)98);
		entries[205] = new Entry("summary", 1655, (TagKind)0, (Record)99);
		entries[206] = new Entry("tabindex", 1850, (TagKind)0, (Record)100);
		entries[207] = new Entry("tbody", 1981, (TagKind)101, (Record)101);
		entries[208] = new Entry("text", 2178, (TagKind)0, (Record)102);
		entries[209] = new Entry("textarea", 2251, (TagKind)104, (Record)103);
		entries[210] = new Entry("tfoot", 922, (TagKind)105, (Record)104);
		entries[211] = new Entry("th", 2391, (TagKind)106, (Record)105);
		entries[212] = new Entry("thead", 3847, (TagKind)107, (Record)0);
		entries[213] = new Entry("ol", 2120, (TagKind)78, (Record)1);
		entries[214] = new Entry("title", 3367, (TagKind)108, (Record)2);
		entries[215] = new Entry("topmargin", 2882, (TagKind)0, (Record)3);
		entries[216] = new Entry("usemap", 887, (TagKind)0, (Record)4);
		entries[217] = new Entry("value", 799, (TagKind)0, (Record)5);
		entries[218] = new Entry("valuetype", 3838, (TagKind)0, (Record)6);
		entries[219] = new Entry("var", 2215, (TagKind)113, (Record)7);
		entries[220] = new Entry("version", 2622, (TagKind)0, (Record)8);
		entries[221] = new Entry("vlink", 85, (TagKind)0, (Record)9);
		entries[222] = new Entry("vspace", 2986, (TagKind)0, (Record)10);
		entries[223] = new Entry("wbr", 1202, (TagKind)114, (Record)11);
		entries[224] = new Entry("bgcolor", 1071, (TagKind)0, (Record)12);
		entries[225] = new Entry("xmp", 737, (TagKind)115, (Record)13);
		Entries = entries;
		// The size must equal the modulus in Hash, because any value Hash can return is used as an
		// index into this array.
		HashIndex = new short[4093];
		// The bound 226 is written out and must match the length of entries; row 0 is skipped
		// because it is the placeholder that a 0 slot already points at.
		for (short i = 1; i < 226; i++)
		{
			// Rows with -1 stay out, and a hash of 0 would too, because slot 0 has to keep meaning
			// no match.
			if (entries[i].Hash > 0)
			{
				// If two rows had the same hash, the later row would overwrite the earlier one
				// here.
				HashIndex[entries[i].Hash] = i;
			}
		}
	}
}
