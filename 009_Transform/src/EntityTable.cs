/// <summary>
/// The character entity references of HTML 4.01 (the 252 of the specification's lists "HTMLlat1",
/// "HTMLsymbol" and "HTMLspecial"), in code point order; 0 is none.
/// </summary>
internal enum EntityName : byte
{
	/// <summary>
	/// 0 has no name in the table; every other value is the index of its row in
	/// EntityTable.Entries, so EntityName.times = 60 finds "times" at entries[60].
	/// </summary>
	None = 0,
	/// <summary>
	/// Values fit a byte with 252 the highest, leaving room for only three more before the byte
	/// range runs out.
	/// </summary>
	quot = 1, amp = 2, lt = 3, gt = 4, nbsp = 5, iexcl = 6, cent = 7, pound = 8, curren = 9, yen = 10,
	brvbar = 11, sect = 12, uml = 13, copy = 14, ordf = 15, laquo = 16, not = 17, shy = 18, reg = 19, macr = 20,
	deg = 21, plusmn = 22, sup2 = 23, sup3 = 24, acute = 25, micro = 26, para = 27, middot = 28, cedil = 29,
	sup1 = 30, ordm = 31, raquo = 32, frac14 = 33, frac12 = 34, frac34 = 35, iquest = 36, Agrave = 37,
	Aacute = 38, Acirc = 39, Atilde = 40, Auml = 41, Aring = 42, AElig = 43, Ccedil = 44, Egrave = 45,
	Eacute = 46, Ecirc = 47, Euml = 48, Igrave = 49, Iacute = 50, Icirc = 51, Iuml = 52, ETH = 53, Ntilde = 54,
	Ograve = 55, Oacute = 56, Ocirc = 57, Otilde = 58, Ouml = 59, times = 60, Oslash = 61, Ugrave = 62,
	Uacute = 63, Ucirc = 64, Uuml = 65, Yacute = 66, THORN = 67, szlig = 68, agrave = 69, aacute = 70,
	acirc = 71, atilde = 72, auml = 73, aring = 74, aelig = 75, ccedil = 76, egrave = 77, eacute = 78,
	ecirc = 79, euml = 80, igrave = 81, iacute = 82, icirc = 83, iuml = 84, eth = 85, ntilde = 86, ograve = 87,
	oacute = 88, ocirc = 89, otilde = 90, ouml = 91, divide = 92, oslash = 93, ugrave = 94, uacute = 95,
	ucirc = 96, uuml = 97, yacute = 98, thorn = 99, yuml = 100, OElig = 101, oelig = 102, Scaron = 103,
	scaron = 104, Yuml = 105, fnof = 106, circ = 107, tilde = 108, Alpha = 109, Beta = 110, Gamma = 111,
	Delta = 112, Epsilon = 113, Zeta = 114, Eta = 115, Theta = 116, Iota = 117, Kappa = 118, Lambda = 119,
	Mu = 120, Nu = 121, Xi = 122, Omicron = 123, Pi = 124, Rho = 125, Sigma = 126, Tau = 127, Upsilon = 128,
	Phi = 129, Chi = 130, Psi = 131, Omega = 132, alpha = 133, beta = 134, gamma = 135, delta = 136,
	epsilon = 137, zeta = 138, eta = 139, theta = 140, iota = 141, kappa = 142, lambda = 143, mu = 144,
	nu = 145, xi = 146, omicron = 147, pi = 148, rho = 149, sigmaf = 150, sigma = 151, tau = 152, upsilon = 153,
	phi = 154, chi = 155, psi = 156, omega = 157, thetasym = 158, upsih = 159, piv = 160, ensp = 161,
	emsp = 162, thinsp = 163, zwnj = 164, zwj = 165, lrm = 166, rlm = 167, ndash = 168, mdash = 169,
	lsquo = 170, rsquo = 171, sbquo = 172, ldquo = 173, rdquo = 174, bdquo = 175, dagger = 176, Dagger = 177,
	bull = 178, hellip = 179, permil = 180, prime = 181, Prime = 182, lsaquo = 183, rsaquo = 184, oline = 185,
	frasl = 186, euro = 187, image = 188, weierp = 189, real = 190, trade = 191, alefsym = 192, larr = 193,
	uarr = 194, rarr = 195, darr = 196, harr = 197, crarr = 198, lArr = 199, uArr = 200, rArr = 201, dArr = 202,
	hArr = 203, forall = 204, part = 205, exist = 206, empty = 207, nabla = 208, isin = 209, notin = 210,
	ni = 211, prod = 212, sum = 213, minus = 214, lowast = 215, radic = 216, prop = 217, infin = 218, ang = 219,
	and = 220, or = 221, cap = 222, cup = 223, @int = 224, there4 = 225, sim = 226, cong = 227, asymp = 228,
	ne = 229, equiv = 230, le = 231, ge = 232, sub = 233, sup = 234, nsub = 235, sube = 236, supe = 237,
	oplus = 238, otimes = 239, perp = 240, sdot = 241, lceil = 242, rceil = 243, lfloor = 244, rfloor = 245,
	lang = 246, rang = 247, loz = 248, spades = 249, clubs = 250, hearts = 251, diams = 252,
	/// <summary>
	/// These aliases reuse the lower-case values and add no rows; the name map holds only the
	/// lower-case spellings, and Find, being case-sensitive, returns -1 for "Quot". Enum.ToString
	/// on such a value may give either name.
	/// </summary>
	Quot = quot, Amp = amp, Lt = lt, Gt = gt, Nbsp = nbsp
}

/// <summary>
/// The names and code points of the entities, indexed by EntityName: each entry holds the Name
/// and the character (CodePoint). Find looks a name up (names are case-sensitive).
/// </summary>
internal static class EntityTable
{
	/// <summary>
	/// One row of the table: Name is the entity spelling without the '&amp;' and ';', and CodePoint
	/// is the Unicode character it stands for.
	/// </summary>
	internal struct Entry
	{
		public string Name;

		/// <summary>
		/// Every value in the table is below 0x10000, the highest being 9830 for diams, so each
		/// fits in one char with no surrogate pair.
		/// </summary>
		public int CodePoint;

		public Entry(string name, int codePoint)
		{
			this.Name = name;
			this.CodePoint = codePoint;
		}
	}

	/// <summary>
	/// Indexed by EntityName; readonly fixes only the reference, so the rows can still be
	/// overwritten by any code in the assembly.
	/// </summary>
	internal static readonly Entry[] Entries;

	/// <summary>
	/// Ordinal map from name to code point built from Entries; it backs Find and leaves out the
	/// empty row 0.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, int> byName;

	/// <summary>
	/// The longest entity name.
	/// </summary>
	internal const int MaxLength = 8;

	/// <summary>
	/// The code point of the entity named by length characters of buffer from start; -1 for none.
	/// </summary>
	internal static int Find(char[] buffer, int start, int length)
	{
		// Rejects lengths outside 1 to 8 before building a string, so an over-long run of letters
		// costs no allocation; 8 is the length of "thetasym", the longest name.
		if (length <= 0 || length > MaxLength)
		{
			return -1;
		}
		int codePoint;
		// Copies the characters into a new string and looks it up ordinally: "amp" gives 38, while
		// "AMP" and "Amp" give -1. A start or length past the buffer's end makes the string
		// constructor throw ArgumentOutOfRangeException instead of returning -1.
		return byName.TryGetValue(new string(buffer, start, length), out codePoint) ? codePoint : -1;
	}

	static EntityTable()
	{
		// 253 rows: the empty row 0 plus the 252 entities, one more than the highest EntityName
		// value.
		Entry[] entries = new Entry[253];
		entries[0] = new Entry("", 0);
		// Rows 1 to 4 are the markup characters '"', '&', '<' and '>' (34, 38, 60, 62).
		entries[1] = new Entry("quot", 34);
		entries[2] = new Entry("amp", 38);
		entries[3] = new Entry("lt", 60);
		entries[4] = new Entry("gt", 62);
		// Rows 5 to 100 run through Latin-1 without gaps: row n holds code point 155 + n, so nbsp
		// at 5 is 160 (0xA0) and yuml at 100 is 255.
		entries[5] = new Entry("nbsp", 160);
		entries[6] = new Entry("iexcl", 161);
		entries[7] = new Entry("cent", 162);
		entries[8] = new Entry("pound", 163);
		entries[9] = new Entry("curren", 164);
		entries[10] = new Entry("yen", 165);
		entries[11] = new Entry("brvbar", 166);
		entries[12] = new Entry("sect", 167);
		entries[13] = new Entry("uml", 168);
		entries[14] = new Entry("copy", 169);
		entries[15] = new Entry("ordf", 170);
		entries[16] = new Entry("laquo", 171);
		entries[17] = new Entry("not", 172);
		entries[18] = new Entry("shy", 173);
		entries[19] = new Entry("reg", 174);
		entries[20] = new Entry("macr", 175);
		entries[21] = new Entry("deg", 176);
		entries[22] = new Entry("plusmn", 177);
		entries[23] = new Entry("sup2", 178);
		entries[24] = new Entry("sup3", 179);
		entries[25] = new Entry("acute", 180);
		entries[26] = new Entry("micro", 181);
		entries[27] = new Entry("para", 182);
		entries[28] = new Entry("middot", 183);
		entries[29] = new Entry("cedil", 184);
		entries[30] = new Entry("sup1", 185);
		entries[31] = new Entry("ordm", 186);
		entries[32] = new Entry("raquo", 187);
		entries[33] = new Entry("frac14", 188);
		entries[34] = new Entry("frac12", 189);
		entries[35] = new Entry("frac34", 190);
		entries[36] = new Entry("iquest", 191);
		entries[37] = new Entry("Agrave", 192);
		entries[38] = new Entry("Aacute", 193);
		entries[39] = new Entry("Acirc", 194);
		entries[40] = new Entry("Atilde", 195);
		entries[41] = new Entry("Auml", 196);
		entries[42] = new Entry("Aring", 197);
		entries[43] = new Entry("AElig", 198);
		entries[44] = new Entry("Ccedil", 199);
		entries[45] = new Entry("Egrave", 200);
		entries[46] = new Entry("Eacute", 201);
		entries[47] = new Entry("Ecirc", 202);
		entries[48] = new Entry("Euml", 203);
		entries[49] = new Entry("Igrave", 204);
		entries[50] = new Entry("Iacute", 205);
		entries[51] = new Entry("Icirc", 206);
		entries[52] = new Entry("Iuml", 207);
		entries[53] = new Entry("ETH", 208);
		entries[54] = new Entry("Ntilde", 209);
		entries[55] = new Entry("Ograve", 210);
		entries[56] = new Entry("Oacute", 211);
		entries[57] = new Entry("Ocirc", 212);
		entries[58] = new Entry("Otilde", 213);
		entries[59] = new Entry("Ouml", 214);
		entries[60] = new Entry("times", 215);
		entries[61] = new Entry("Oslash", 216);
		entries[62] = new Entry("Ugrave", 217);
		entries[63] = new Entry("Uacute", 218);
		entries[64] = new Entry("Ucirc", 219);
		entries[65] = new Entry("Uuml", 220);
		entries[66] = new Entry("Yacute", 221);
		entries[67] = new Entry("THORN", 222);
		entries[68] = new Entry("szlig", 223);
		entries[69] = new Entry("agrave", 224);
		entries[70] = new Entry("aacute", 225);
		entries[71] = new Entry("acirc", 226);
		entries[72] = new Entry("atilde", 227);
		entries[73] = new Entry("auml", 228);
		entries[74] = new Entry("aring", 229);
		entries[75] = new Entry("aelig", 230);
		entries[76] = new Entry("ccedil", 231);
		entries[77] = new Entry("egrave", 232);
		entries[78] = new Entry("eacute", 233);
		entries[79] = new Entry("ecirc", 234);
		entries[80] = new Entry("euml", 235);
		entries[81] = new Entry("igrave", 236);
		entries[82] = new Entry("iacute", 237);
		entries[83] = new Entry("icirc", 238);
		entries[84] = new Entry("iuml", 239);
		entries[85] = new Entry("eth", 240);
		entries[86] = new Entry("ntilde", 241);
		entries[87] = new Entry("ograve", 242);
		entries[88] = new Entry("oacute", 243);
		entries[89] = new Entry("ocirc", 244);
		entries[90] = new Entry("otilde", 245);
		entries[91] = new Entry("ouml", 246);
		entries[92] = new Entry("divide", 247);
		entries[93] = new Entry("oslash", 248);
		entries[94] = new Entry("ugrave", 249);
		entries[95] = new Entry("uacute", 250);
		entries[96] = new Entry("ucirc", 251);
		entries[97] = new Entry("uuml", 252);
		entries[98] = new Entry("yacute", 253);
		entries[99] = new Entry("thorn", 254);
		entries[100] = new Entry("yuml", 255);
		// From row 101 the code points jump past 255 and stop being consecutive: OElig, oelig,
		// Scaron, scaron and Yuml come from Latin Extended-A, and fnof from Latin Extended-B.
		entries[101] = new Entry("OElig", 338);
		entries[102] = new Entry("oelig", 339);
		entries[103] = new Entry("Scaron", 352);
		entries[104] = new Entry("scaron", 353);
		entries[105] = new Entry("Yuml", 376);
		entries[106] = new Entry("fnof", 402);
		// circ and tilde are spacing modifier letters (0x2C6 and 0x2DC), distinct from the ASCII
		// '^' and '~'.
		entries[107] = new Entry("circ", 710);
		entries[108] = new Entry("tilde", 732);
		// Greek capitals start at 913 (0x391); the run skips 930 between Rho at 929 and Sigma at
		// 931, so row n holds 804 + n only up to row 125.
		entries[109] = new Entry("Alpha", 913);
		entries[110] = new Entry("Beta", 914);
		entries[111] = new Entry("Gamma", 915);
		entries[112] = new Entry("Delta", 916);
		entries[113] = new Entry("Epsilon", 917);
		entries[114] = new Entry("Zeta", 918);
		entries[115] = new Entry("Eta", 919);
		entries[116] = new Entry("Theta", 920);
		entries[117] = new Entry("Iota", 921);
		entries[118] = new Entry("Kappa", 922);
		entries[119] = new Entry("Lambda", 923);
		entries[120] = new Entry("Mu", 924);
		entries[121] = new Entry("Nu", 925);
		entries[122] = new Entry("Xi", 926);
		entries[123] = new Entry("Omicron", 927);
		entries[124] = new Entry("Pi", 928);
		entries[125] = new Entry("Rho", 929);
		entries[126] = new Entry("Sigma", 931);
		entries[127] = new Entry("Tau", 932);
		entries[128] = new Entry("Upsilon", 933);
		entries[129] = new Entry("Phi", 934);
		entries[130] = new Entry("Chi", 935);
		entries[131] = new Entry("Psi", 936);
		entries[132] = new Entry("Omega", 937);
		// Lower-case Greek starts at 945 (0x3B1); sigmaf at 962 sits before sigma at 963,
		// following code point order rather than the alphabet.
		entries[133] = new Entry("alpha", 945);
		entries[134] = new Entry("beta", 946);
		entries[135] = new Entry("gamma", 947);
		entries[136] = new Entry("delta", 948);
		entries[137] = new Entry("epsilon", 949);
		entries[138] = new Entry("zeta", 950);
		entries[139] = new Entry("eta", 951);
		entries[140] = new Entry("theta", 952);
		entries[141] = new Entry("iota", 953);
		entries[142] = new Entry("kappa", 954);
		entries[143] = new Entry("lambda", 955);
		entries[144] = new Entry("mu", 956);
		entries[145] = new Entry("nu", 957);
		entries[146] = new Entry("xi", 958);
		entries[147] = new Entry("omicron", 959);
		entries[148] = new Entry("pi", 960);
		entries[149] = new Entry("rho", 961);
		entries[150] = new Entry("sigmaf", 962);
		entries[151] = new Entry("sigma", 963);
		entries[152] = new Entry("tau", 964);
		entries[153] = new Entry("upsilon", 965);
		entries[154] = new Entry("phi", 966);
		entries[155] = new Entry("chi", 967);
		entries[156] = new Entry("psi", 968);
		entries[157] = new Entry("omega", 969);
		// thetasym, upsih and piv are Greek symbol variants at 977, 978 and 982, outside the
		// letter runs above.
		entries[158] = new Entry("thetasym", 977);
		entries[159] = new Entry("upsih", 978);
		entries[160] = new Entry("piv", 982);
		// From here to frasl at 8260 the names come from General Punctuation: spaces, joiners and
		// direction marks, dashes, quotes and other marks.
		entries[161] = new Entry("ensp", 8194);
		entries[162] = new Entry("emsp", 8195);
		entries[163] = new Entry("thinsp", 8201);
		// zwnj, zwj, lrm and rlm are invisible format characters, so replacing one with its code
		// point adds a character with no visible glyph.
		entries[164] = new Entry("zwnj", 8204);
		entries[165] = new Entry("zwj", 8205);
		entries[166] = new Entry("lrm", 8206);
		entries[167] = new Entry("rlm", 8207);
		entries[168] = new Entry("ndash", 8211);
		entries[169] = new Entry("mdash", 8212);
		entries[170] = new Entry("lsquo", 8216);
		entries[171] = new Entry("rsquo", 8217);
		entries[172] = new Entry("sbquo", 8218);
		entries[173] = new Entry("ldquo", 8220);
		entries[174] = new Entry("rdquo", 8221);
		entries[175] = new Entry("bdquo", 8222);
		entries[176] = new Entry("dagger", 8224);
		entries[177] = new Entry("Dagger", 8225);
		entries[178] = new Entry("bull", 8226);
		entries[179] = new Entry("hellip", 8230);
		entries[180] = new Entry("permil", 8240);
		entries[181] = new Entry("prime", 8242);
		entries[182] = new Entry("Prime", 8243);
		entries[183] = new Entry("lsaquo", 8249);
		entries[184] = new Entry("rsaquo", 8250);
		entries[185] = new Entry("oline", 8254);
		entries[186] = new Entry("frasl", 8260);
		// euro, at 8364 (0x20AC), is the one entry from the Currency Symbols block.
		entries[187] = new Entry("euro", 8364);
		// Letterlike symbols, 8465 to 8501.
		entries[188] = new Entry("image", 8465);
		entries[189] = new Entry("weierp", 8472);
		entries[190] = new Entry("real", 8476);
		entries[191] = new Entry("trade", 8482);
		entries[192] = new Entry("alefsym", 8501);
		// Arrows, 8592 to 8660: the lower-case larr to harr are single arrows and lArr to hArr the
		// double ones, so these names differ only by case and need the ordinal lookup.
		entries[193] = new Entry("larr", 8592);
		entries[194] = new Entry("uarr", 8593);
		entries[195] = new Entry("rarr", 8594);
		entries[196] = new Entry("darr", 8595);
		entries[197] = new Entry("harr", 8596);
		entries[198] = new Entry("crarr", 8629);
		entries[199] = new Entry("lArr", 8656);
		entries[200] = new Entry("uArr", 8657);
		entries[201] = new Entry("rArr", 8658);
		entries[202] = new Entry("dArr", 8659);
		entries[203] = new Entry("hArr", 8660);
		// Mathematical operators, 8704 to 8901; minus at 8722 is a different character from the
		// ASCII hyphen-minus, 45.
		entries[204] = new Entry("forall", 8704);
		entries[205] = new Entry("part", 8706);
		entries[206] = new Entry("exist", 8707);
		entries[207] = new Entry("empty", 8709);
		entries[208] = new Entry("nabla", 8711);
		entries[209] = new Entry("isin", 8712);
		entries[210] = new Entry("notin", 8713);
		entries[211] = new Entry("ni", 8715);
		entries[212] = new Entry("prod", 8719);
		entries[213] = new Entry("sum", 8721);
		entries[214] = new Entry("minus", 8722);
		entries[215] = new Entry("lowast", 8727);
		entries[216] = new Entry("radic", 8730);
		entries[217] = new Entry("prop", 8733);
		entries[218] = new Entry("infin", 8734);
		entries[219] = new Entry("ang", 8736);
		entries[220] = new Entry("and", 8743);
		entries[221] = new Entry("or", 8744);
		entries[222] = new Entry("cap", 8745);
		entries[223] = new Entry("cup", 8746);
		entries[224] = new Entry("int", 8747);
		entries[225] = new Entry("there4", 8756);
		entries[226] = new Entry("sim", 8764);
		entries[227] = new Entry("cong", 8773);
		entries[228] = new Entry("asymp", 8776);
		entries[229] = new Entry("ne", 8800);
		entries[230] = new Entry("equiv", 8801);
		entries[231] = new Entry("le", 8804);
		entries[232] = new Entry("ge", 8805);
		entries[233] = new Entry("sub", 8834);
		entries[234] = new Entry("sup", 8835);
		entries[235] = new Entry("nsub", 8836);
		entries[236] = new Entry("sube", 8838);
		entries[237] = new Entry("supe", 8839);
		entries[238] = new Entry("oplus", 8853);
		entries[239] = new Entry("otimes", 8855);
		entries[240] = new Entry("perp", 8869);
		entries[241] = new Entry("sdot", 8901);
		// lceil to rfloor (8968 to 8971) and lang and rang (9001, 9002) come from Miscellaneous
		// Technical; lang and rang are not the '<' and '>' of lt and gt.
		entries[242] = new Entry("lceil", 8968);
		entries[243] = new Entry("rceil", 8969);
		entries[244] = new Entry("lfloor", 8970);
		entries[245] = new Entry("rfloor", 8971);
		entries[246] = new Entry("lang", 9001);
		entries[247] = new Entry("rang", 9002);
		// loz (9674, 0x25CA) and the four card suits from 9824 (0x2660) end the table at its
		// highest code point, 9830.
		entries[248] = new Entry("loz", 9674);
		entries[249] = new Entry("spades", 9824);
		entries[250] = new Entry("clubs", 9827);
		entries[251] = new Entry("hearts", 9829);
		entries[252] = new Entry("diams", 9830);
		// Entries is assigned before byName is built, but both are set inside the static
		// constructor, which the runtime completes before any other code can use the class.
		Entries = entries;
		// Capacity is the row count, one more than the names added, so the map never grows while
		// filling; StringComparer.Ordinal makes lookups case-sensitive and independent of culture.
		byName = new System.Collections.Generic.Dictionary<string, int>(entries.Length, System.StringComparer.Ordinal);
		// Starts at 1 to leave out the empty row; the indexer, unlike Add, would let a repeated
		// name overwrite the earlier code point instead of throwing.
		for (int i = 1; i < entries.Length; i++)
		{
			byName[entries[i].Name] = entries[i].CodePoint;
		}
	}
}
