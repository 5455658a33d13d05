/// <summary>
/// RTF control words, indexed by the keyword id the RTF reader and writer switch on. Each entry holds
/// the Word, its Hash, the Char it stands for (0 for a control word), the DefaultParameter it takes
/// when none is written and a byte Argument that selects what it sets. The ids, the words and their
/// arguments follow the RTF specification; HashIndex maps a hash to its entry.
/// </summary>
internal static class KeywordTable
{
	/// <summary>
	/// A mutable struct: an element copied out of Entries is independent, so assigning to the copy
	/// leaves the table unchanged.
	/// </summary>
	internal struct Entry
	{
		/// <summary>
		/// The result of NextHash over Word, from 0 to 8190, or 0 for rows that HashIndex must not
		/// list.
		/// </summary>
		public short Hash;

		/// <summary>
		/// One byte per letter of the control word, written without a backslash; an empty array for
		/// unused rows.
		/// </summary>
		public byte[] Word;

		/// <summary>
		/// Non-zero only for words that stand for one character, such as emdash, endash, bullet,
		/// the quote words and the zero-width marks.
		/// </summary>
		public int Char;

		/// <summary>
		/// Set to 1 for the on and off words such as b, i, v, caps and every underline word except
		/// ulnone, 24 for fs, and 0 otherwise; in RTF a toggle followed by 0 turns the property
		/// off, so the default of 1 is the on value.
		/// </summary>
		public int DefaultParameter;

		/// <summary>
		/// A small selector within a group of words that set the same thing: ql, qc, qr, qj, qd and
		/// qt carry 0 to 5, and the pn numbering words pndec to pnucrm carry 2 to 6.
		/// </summary>
		public byte Argument;

		/// <summary>
		/// The hash arrives as an int and is narrowed to short; every listed value is below 8191,
		/// so it fits.
		/// </summary>
		public Entry(string name, int hash, int ch, int parameter, byte argument)
		{
			// The ASCII encoder turns each character of name into one byte; every listed word is
			// made of ASCII letters or one of the symbols *, | and :.
			this.Word = System.Text.Encoding.ASCII.GetBytes(name);
			this.Hash = (short)hash;
			this.Char = ch;
			this.DefaultParameter = parameter;
			this.Argument = argument;
		}
	}

	/// <summary>
	/// Indexed by keyword id; the empty rows hold ids that no word uses and must stay in place,
	/// since every later row is found by its position.
	/// </summary>
	internal static readonly Entry[] Entries;

	/// <summary>
	/// 8191 slots, one for each value NextHash can return; a slot holds the row id of the word with
	/// that hash, or 0.
	/// </summary>
	internal static readonly short[] HashIndex;

	/// <summary>
	/// Hash of a control word, one letter at a time; every word of the table has its own value.
	/// </summary>
	internal static short NextHash(short hash, byte ch)
	{
		// Fed one letter at a time starting from 0; the arithmetic is done in int, at most 8190 *
		// 15 + 255, so it cannot overflow, and with a non-negative start the result is always 0 to
		// 8190 and fits a short.
		return (short)((hash * 15 + ch) % 8191);
	}

	static KeywordTable()
	{
		Entry[] entries = new Entry[333];
		// Row 0 is empty with hash 0, so a 0 read from HashIndex points at no word.
		entries[0] = new Entry("", 0, 0, 0, 0);
		// The one-character symbols *, | and : are stored with hash 0 and stay out of HashIndex,
		// so a hash lookup does not reach them; for * the hash would be 42, the slot that
		// levelstartat holds.
		entries[1] = new Entry("*", 0, 0, 0, 0);
		entries[2] = new Entry("|", 0, 0, 0, 0);
		entries[3] = new Entry(":", 0, 0, 0, 0);
		// Traced through NextHash, u gives 117 and ul gives 117 * 15 + 108 = 1863; uld then gives
		// (1863 * 15 + 100) % 8191 = 28045 - 24573 = 3472, the values stored in these two rows.
		entries[4] = new Entry("ul", 1863, 0, 1, 0);
		entries[5] = new Entry("uld", 3472, 0, 1, 0);
		entries[6] = new Entry("pichgoal", 5128, 0, 0, 0);
		entries[7] = new Entry("brdrt", 5221, 0, 0, 0);
		entries[8] = new Entry("stylesheet", 3940, 0, 0, 0);
		entries[9] = new Entry("listlevel", 538, 0, 0, 0);
		entries[10] = new Entry("brdrb", 5203, 0, 0, 2);
		entries[11] = new Entry("brdrs", 5220, 0, 0, 1);
		entries[12] = new Entry("brdrl", 5213, 0, 0, 1);
		entries[13] = new Entry("rtf", 2919, 0, 0, 0);
		entries[14] = new Entry("brdrth", 4700, 0, 0, 1);
		entries[15] = new Entry("info", 3980, 0, 0, 0);
		entries[16] = new Entry("brdrr", 5219, 0, 0, 3);
		entries[17] = new Entry("revised", 7770, 0, 1, 0);
		entries[18] = new Entry("ansi", 1742, 0, 0, 0);
		entries[19] = new Entry("uldash", 3951, 0, 1, 0);
		entries[20] = new Entry("mac", 1506, 0, 0, 0);
		entries[21] = new Entry("pndec", 4024, 0, 0, 2);
		entries[22] = new Entry("trbrdrt", 1009, 0, 0, 4);
		entries[23] = new Entry("brdrsh", 4685, 0, 0, 1);
		entries[24] = new Entry("listtext", 5231, 0, 0, 0);
		entries[25] = new Entry("trbrdrl", 1001, 0, 0, 5);
		entries[26] = new Entry("pc", 1779, 0, 0, 0);
		entries[27] = new Entry("pca", 2209, 0, 0, 0);
		entries[28] = new Entry("ansicpg", 5788, 0, 0, 0);
		entries[29] = new Entry("field", 5454, 0, 0, 0);
		entries[30] = new Entry("deff", 1453, 0, 0, 0);
		entries[31] = new Entry("fcharset", 6204, 0, 0, 0);
		entries[32] = new Entry("cpg", 7676, 0, 0, 0);
		entries[33] = new Entry("uc", 1854, 0, 1, 0);
		// This is the only DefaultParameter other than 0 and 1; f hashes to 102, and fs to 102 *
		// 15 + 115 = 1645, as does fi to 1530 + 105 = 1635.
		entries[34] = new Entry("fs", 1645, 0, 24, 0);
		// Single letters hash to their byte value: b, f, i and v land on 98, 102, 105 and 118.
		entries[35] = new Entry("b", 98, 0, 1, 0);
		entries[36] = new Entry("pnlcltr", 5160, 0, 0, 3);
		entries[37] = new Entry("i", 105, 0, 1, 0);
		entries[38] = new Entry("v", 118, 0, 1, 0);
		entries[39] = new Entry("pntext", 117, 0, 0, 0);
		entries[40] = new Entry("cell", 6365, 0, 0, 0);
		entries[41] = new Entry("trautofit", 5649, 0, 1, 0);
		entries[42] = new Entry("strike", 3958, 0, 1, 0);
		entries[43] = new Entry("levelstartat", 42, 0, 0, 0);
		entries[44] = new Entry("striked", 2133, 0, 1, 0);
		entries[45] = new Entry("brdrdb", 4454, 0, 0, 2);
		entries[46] = new Entry("bin", 7353, 0, 0, 0);
		entries[47] = new Entry("line", 4899, 0, 0, 0);
		entries[48] = new Entry("lang", 3101, 0, 0, 0);
		entries[49] = new Entry("pict", 1867, 0, 0, 0);
		entries[50] = new Entry("pnlvlblt", 3185, 0, 0, 0);
		entries[51] = new Entry("brdrdot", 1593, 0, 0, 3);
		entries[52] = new Entry("fnil", 2088, 0, 0, 0);
		entries[53] = new Entry("list", 4989, 0, 0, 0);
		entries[54] = new Entry("nestcell", 7459, 0, 0, 0);
		entries[55] = new Entry("froman", 6296, 0, 0, 0);
		entries[56] = new Entry("fswiss", 1386, 0, 0, 0);
		entries[57] = new Entry("cbpat", 4291, 0, 0, 0);
		entries[58] = new Entry("fmodern", 3356, 0, 0, 0);
		entries[59] = new Entry("fscript", 3024, 0, 0, 0);
		entries[60] = new Entry("uldashd", 2028, 0, 1, 0);
		entries[61] = new Entry("fdecor", 7141, 0, 0, 0);
		entries[62] = new Entry("uldashdd", 5947, 0, 1, 0);
		entries[63] = new Entry("brdrdash", 4452, 0, 0, 4);
		entries[64] = new Entry("nesttableprops", 5663, 0, 0, 0);
		entries[65] = new Entry("trleft", 1975, 0, 0, 0);
		entries[66] = new Entry("ftech", 1493, 0, 0, 0);
		entries[67] = new Entry("par", 2196, 0, 0, 0);
		entries[68] = new Entry("fbidi", 7187, 0, 0, 0);
		entries[69] = new Entry("htmltag", 7683, 0, 0, 0);
		entries[70] = new Entry("mhtmltag", 7633, 0, 0, 0);
		entries[71] = new Entry("htmlrtf", 7517, 0, 1, 0);
		entries[72] = new Entry("lastrow", 2762, 0, 0, 0);
		entries[73] = new Entry("htmlbase", 5630, 0, 0, 0);
		entries[74] = new Entry("emdash", 2683, 8212, 0, 0);
		entries[75] = new Entry("uldb", 3032, 0, 1, 0);
		entries[76] = new Entry("pnucltr", 2089, 0, 0, 4);
		entries[77] = new Entry("clvmrg", 3886, 0, 0, 0);
		entries[78] = new Entry("endash", 4162, 8211, 0, 0);
		entries[79] = new Entry("brdrhair", 1430, 0, 0, 1);
		entries[80] = new Entry("emspace", 2548, 8195, 0, 0);
		entries[81] = new Entry("highlight", 549, 0, 0, 0);
		entries[82] = new Entry("enspace", 160, 8194, 0, 0);
		entries[83] = new Entry("qmspace", 6831, 8197, 0, 0);
		entries[84] = new Entry("bullet", 1810, 8226, 0, 0);
		entries[85] = new Entry("pnstart", 4857, 0, 0, 0);
		entries[86] = new Entry("lquote", 3274, 8216, 0, 0);
		entries[87] = new Entry("red", 2692, 0, 0, 2);
		entries[88] = new Entry("brdrinset", 3447, 0, 0, 5);
		entries[89] = new Entry("brdroutset", 5000, 0, 0, 6);
		entries[90] = new Entry("trkeep", 6772, 0, 0, 0);
		entries[91] = new Entry("header", 6801, 0, 0, 0);
		entries[92] = new Entry("rquote", 5328, 8217, 0, 0);
		entries[93] = new Entry("ldblquote", 428, 8220, 0, 0);
		entries[94] = new Entry("rdblquote", 3092, 8221, 0, 0);
		entries[95] = new Entry("zwj", 4768, 8205, 0, 0);
		entries[96] = new Entry("brdrtriple", 59, 0, 0, 2);
		entries[97] = new Entry("clvertalc", 6072, 0, 0, 1);
		entries[98] = new Entry("scaps", 3606, 0, 1, 0);
		entries[99] = new Entry("clvertalb", 6071, 0, 0, 2);
		entries[100] = new Entry("itap", 5256, 0, 1, 0);
		entries[101] = new Entry("pnlvl", 6088, 0, 0, 0);
		entries[102] = new Entry("clftsWidth", 5388, 0, 0, 0);
		entries[103] = new Entry("zwnj", 6158, 8204, 0, 0);
		entries[104] = new Entry("nestrow", 3480, 0, 0, 0);
		entries[105] = new Entry("ltrmark", 2213, 8206, 0, 0);
		entries[106] = new Entry("rtlmark", 7767, 8207, 0, 0);
		entries[107] = new Entry("zwbo", 5983, 8203, 0, 0);
		entries[108] = new Entry("chpgn", 52, 0, 0, 0);
		// Empty rows have hash 0 and an empty Word; the constructor's test for a non-zero hash
		// keeps them out of HashIndex.
		entries[109] = new Entry("", 0, 0, 0, 0);
		// The alignment words share q and so hash to 113 * 15 = 1695 plus the second letter: ql
		// 1803, qc 1794, qr 1809, qj 1801, qd 1795 and qt 1811.
		entries[110] = new Entry("ql", 1803, 0, 0, 0);
		entries[111] = new Entry("qc", 1794, 0, 0, 1);
		entries[112] = new Entry("f", 102, 0, 0, 0);
		entries[113] = new Entry("", 0, 0, 0, 0);
		entries[114] = new Entry("", 0, 0, 0, 0);
		entries[115] = new Entry("qr", 1809, 0, 0, 2);
		entries[116] = new Entry("", 0, 0, 0, 0);
		entries[117] = new Entry("trpaddb", 5067, 0, 0, 0);
		entries[118] = new Entry("row", 2861, 0, 0, 0);
		entries[119] = new Entry("qj", 1801, 0, 0, 3);
		entries[120] = new Entry("trpaddl", 5077, 0, 0, 0);
		entries[121] = new Entry("brdrtnthsg", 5002, 0, 0, 2);
		entries[122] = new Entry("pn", 1790, 0, 0, 0);
		entries[123] = new Entry("", 0, 0, 0, 0);
		entries[124] = new Entry("", 0, 0, 0, 0);
		entries[125] = new Entry("tab", 3080, 0, 0, 0);
		entries[126] = new Entry("", 0, 0, 0, 0);
		entries[127] = new Entry("", 0, 0, 0, 0);
		entries[128] = new Entry("", 0, 0, 0, 0);
		entries[129] = new Entry("", 0, 0, 0, 0);
		entries[130] = new Entry("trpaddt", 5085, 0, 0, 0);
		entries[131] = new Entry("brdrthtnsg", 5669, 0, 0, 2);
		entries[132] = new Entry("", 0, 0, 0, 0);
		entries[133] = new Entry("", 0, 0, 0, 0);
		entries[134] = new Entry("", 0, 0, 0, 0);
		entries[135] = new Entry("deleted", 6107, 0, 1, 0);
		entries[136] = new Entry("", 0, 0, 0, 0);
		entries[137] = new Entry("ri", 1815, 0, 0, 0);
		// The words sa and sb start from s, 115 * 15 = 1725, and add 97 and 98 to give 1822 and
		// 1823.
		entries[138] = new Entry("sa", 1822, 0, 0, 0);
		entries[139] = new Entry("qd", 1795, 0, 0, 4);
		entries[140] = new Entry("qt", 1811, 0, 0, 5);
		entries[141] = new Entry("sb", 1823, 0, 0, 0);
		entries[142] = new Entry("trcbpat", 79, 0, 0, 0);
		entries[143] = new Entry("trpaddr", 5083, 0, 0, 0);
		entries[144] = new Entry("", 0, 0, 0, 0);
		entries[145] = new Entry("", 0, 0, 0, 0);
		entries[146] = new Entry("", 0, 0, 0, 0);
		entries[147] = new Entry("green", 4449, 0, 0, 1);
		entries[148] = new Entry("", 0, 0, 0, 0);
		entries[149] = new Entry("ulhair", 929, 0, 1, 0);
		entries[150] = new Entry("trrh", 1223, 0, 0, 0);
		entries[151] = new Entry("", 0, 0, 0, 0);
		entries[152] = new Entry("", 0, 0, 0, 0);
		entries[153] = new Entry("picwgoal", 2740, 0, 0, 0);
		entries[154] = new Entry("ulhwave", 4636, 0, 1, 0);
		entries[155] = new Entry("brdrtnthtnsg", 1870, 0, 0, 2);
		entries[156] = new Entry("objattph", 411, 0, 0, 0);
		entries[157] = new Entry("", 0, 0, 0, 0);
		entries[158] = new Entry("ulldash", 3722, 0, 1, 0);
		entries[159] = new Entry("clmrg", 4844, 0, 0, 0);
		entries[160] = new Entry("clpadb", 5294, 0, 0, 0);
		entries[161] = new Entry("", 0, 0, 0, 0);
		entries[162] = new Entry("clpadl", 5304, 0, 0, 0);
		entries[163] = new Entry("", 0, 0, 0, 0);
		entries[164] = new Entry("", 0, 0, 0, 0);
		entries[165] = new Entry("", 0, 0, 0, 0);
		entries[166] = new Entry("brdrcf", 4443, 0, 0, 0);
		entries[167] = new Entry("", 0, 0, 0, 0);
		entries[168] = new Entry("", 0, 0, 0, 0);
		entries[169] = new Entry("plain", 4861, 0, 0, 0);
		entries[170] = new Entry("brdrwavy", 3111, 0, 0, 1);
		entries[171] = new Entry("clpadt", 5312, 0, 0, 0);
		entries[172] = new Entry("listid", 2033, 0, 0, 0);
		entries[173] = new Entry("cf", 1587, 0, 0, 0);
		entries[174] = new Entry("fonttbl", 5088, 0, 0, 0);
		entries[175] = new Entry("rtlpar", 3916, 0, 0, 0);
		entries[176] = new Entry("", 0, 0, 0, 0);
		entries[177] = new Entry("ulth", 3278, 0, 1, 0);
		entries[178] = new Entry("clpadr", 5310, 0, 0, 0);
		entries[179] = new Entry("outl", 1439, 0, 1, 0);
		entries[180] = new Entry("trbrdrb", 991, 0, 0, 6);
		entries[181] = new Entry("", 0, 0, 0, 0);
		entries[182] = new Entry("", 0, 0, 0, 0);
		entries[183] = new Entry("pard", 276, 0, 0, 0);
		entries[184] = new Entry("", 0, 0, 0, 0);
		entries[185] = new Entry("trbrdrr", 1007, 0, 0, 7);
		entries[186] = new Entry("", 0, 0, 0, 0);
		entries[187] = new Entry("trbrdrh", 997, 0, 0, 8);
		entries[188] = new Entry("", 0, 0, 0, 0);
		entries[189] = new Entry("ulthd", 124, 0, 1, 0);
		entries[190] = new Entry("intbl", 5426, 0, 0, 0);
		entries[191] = new Entry("", 0, 0, 0, 0);
		entries[192] = new Entry("bkmkstart", 702, 0, 0, 0);
		entries[193] = new Entry("trbrdrv", 1011, 0, 0, 9);
		// The cell border sides continue the Argument run of the row border sides: trbrdrt,
		// trbrdrl, trbrdrb, trbrdrr, trbrdrh and trbrdrv hold 4 to 9, and clbrdrt, clbrdrl,
		// clbrdrb and clbrdrr hold 10 to 13.
		entries[194] = new Entry("clbrdrt", 1761, 0, 0, 10);
		entries[195] = new Entry("clbrdrl", 1753, 0, 0, 11);
		entries[196] = new Entry("", 0, 0, 0, 0);
		entries[197] = new Entry("caps", 5532, 0, 1, 0);
		entries[198] = new Entry("clvmgf", 3720, 0, 0, 0);
		entries[199] = new Entry("trowd", 1613, 0, 0, 0);
		entries[200] = new Entry("footer", 3498, 0, 0, 0);
		entries[201] = new Entry("", 0, 0, 0, 0);
		entries[202] = new Entry("listoverride", 3276, 0, 0, 0);
		entries[203] = new Entry("", 0, 0, 0, 0);
		entries[204] = new Entry("ilvl", 3767, 0, 0, 0);
		// The words li and ls both start from l, 108 * 15 = 1620, giving 1725 and 1735.
		entries[205] = new Entry("li", 1725, 0, 0, 0);
		entries[206] = new Entry("", 0, 0, 0, 0);
		entries[207] = new Entry("", 0, 0, 0, 0);
		entries[208] = new Entry("brdrwavydb", 5338, 0, 0, 2);
		entries[209] = new Entry("panose", 3755, 0, 0, 0);
		entries[210] = new Entry("ulnone", 8009, 0, 0, 0);
		entries[211] = new Entry("headerl", 3831, 0, 0, 0);
		entries[212] = new Entry("clwWidth", 7500, 0, 0, 0);
		entries[213] = new Entry("", 0, 0, 0, 0);
		entries[214] = new Entry("clbrdrb", 1743, 0, 0, 12);
		entries[215] = new Entry("brdrdashsm", 4232, 0, 0, 4);
		entries[216] = new Entry("", 0, 0, 0, 0);
		entries[217] = new Entry("clbrdrr", 1759, 0, 0, 13);
		entries[218] = new Entry("ls", 1735, 0, 0, 0);
		entries[219] = new Entry("brdrw", 5224, 0, 0, 0);
		entries[220] = new Entry("", 0, 0, 0, 0);
		entries[221] = new Entry("", 0, 0, 0, 0);
		entries[222] = new Entry("", 0, 0, 0, 0);
		entries[223] = new Entry("", 0, 0, 0, 0);
		entries[224] = new Entry("ulthdash", 8031, 0, 1, 0);
		entries[225] = new Entry("", 0, 0, 0, 0);
		entries[226] = new Entry("headerr", 3837, 0, 0, 0);
		entries[227] = new Entry("cellx", 5494, 0, 0, 0);
		entries[228] = new Entry("pnlvlcont", 2705, 0, 0, 0);
		entries[229] = new Entry("", 0, 0, 0, 0);
		entries[230] = new Entry("", 0, 0, 0, 0);
		entries[231] = new Entry("", 0, 0, 0, 0);
		entries[232] = new Entry("headerf", 3825, 0, 0, 0);
		entries[233] = new Entry("", 0, 0, 0, 0);
		entries[234] = new Entry("", 0, 0, 0, 0);
		entries[235] = new Entry("", 0, 0, 0, 0);
		entries[236] = new Entry("trwWidth", 4411, 0, 0, 0);
		entries[237] = new Entry("", 0, 0, 0, 0);
		entries[238] = new Entry("brdrdashd", 1352, 0, 0, 4);
		entries[239] = new Entry("", 0, 0, 0, 0);
		entries[240] = new Entry("", 0, 0, 0, 0);
		entries[241] = new Entry("", 0, 0, 0, 0);
		entries[242] = new Entry("brdrdashdd", 3998, 0, 0, 4);
		entries[243] = new Entry("", 0, 0, 0, 0);
		entries[244] = new Entry("", 0, 0, 0, 0);
		entries[245] = new Entry("listtable", 2659, 0, 0, 0);
		entries[246] = new Entry("brdrdashdotstr", 515, 0, 0, 4);
		entries[247] = new Entry("pnlcrm", 5334, 0, 0, 5);
		entries[248] = new Entry("", 0, 0, 0, 0);
		entries[249] = new Entry("", 0, 0, 0, 0);
		entries[250] = new Entry("brdremboss", 4753, 0, 0, 7);
		entries[251] = new Entry("colortbl", 3704, 0, 0, 0);
		entries[252] = new Entry("", 0, 0, 0, 0);
		entries[253] = new Entry("brdrengrave", 613, 0, 0, 8);
		entries[254] = new Entry("", 0, 0, 0, 0);
		entries[255] = new Entry("brdrframe", 374, 0, 0, 1);
		entries[256] = new Entry("footerl", 3432, 0, 0, 0);
		entries[257] = new Entry("", 0, 0, 0, 0);
		entries[258] = new Entry("clmgf", 4678, 0, 0, 0);
		entries[259] = new Entry("", 0, 0, 0, 0);
		entries[260] = new Entry("brdrnone", 319, 0, 0, 0);
		entries[261] = new Entry("super", 2037, 0, 1, 0);
		entries[262] = new Entry("", 0, 0, 0, 0);
		entries[263] = new Entry("nosupersub", 1329, 0, 0, 0);
		entries[264] = new Entry("", 0, 0, 0, 0);
		entries[265] = new Entry("", 0, 0, 0, 0);
		entries[266] = new Entry("", 0, 0, 0, 0);
		entries[267] = new Entry("falt", 7407, 0, 0, 0);
		entries[268] = new Entry("fldrslt", 7027, 0, 0, 0);
		entries[269] = new Entry("", 0, 0, 0, 0);
		entries[270] = new Entry("", 0, 0, 0, 0);
		entries[271] = new Entry("", 0, 0, 0, 0);
		entries[272] = new Entry("", 0, 0, 0, 0);
		entries[273] = new Entry("pnucrm", 2945, 0, 0, 6);
		entries[274] = new Entry("", 0, 0, 0, 0);
		entries[275] = new Entry("brdrnil", 3745, 0, 0, 0);
		entries[276] = new Entry("", 0, 0, 0, 0);
		entries[277] = new Entry("ulthdashd", 5891, 0, 1, 0);
		entries[278] = new Entry("ulthdashdd", 6555, 0, 1, 0);
		entries[279] = new Entry("", 0, 0, 0, 0);
		entries[280] = new Entry("", 0, 0, 0, 0);
		entries[281] = new Entry("", 0, 0, 0, 0);
		entries[282] = new Entry("footerr", 3438, 0, 0, 0);
		entries[283] = new Entry("fi", 1635, 0, 0, 0);
		entries[284] = new Entry("chcbpat", 2192, 0, 0, 0);
		entries[285] = new Entry("", 0, 0, 0, 0);
		entries[286] = new Entry("", 0, 0, 0, 0);
		entries[287] = new Entry("", 0, 0, 0, 0);
		entries[288] = new Entry("brdrtbl", 4990, 0, 0, 0);
		entries[289] = new Entry("", 0, 0, 0, 0);
		entries[290] = new Entry("", 0, 0, 0, 0);
		entries[291] = new Entry("fromhtml", 1702, 0, 0, 0);
		entries[292] = new Entry("trhdr", 7958, 0, 0, 0);
		entries[293] = new Entry("ulthldash", 7585, 0, 1, 0);
		entries[294] = new Entry("", 0, 0, 0, 0);
		entries[295] = new Entry("levelnfc", 3799, 0, 0, 0);
		entries[296] = new Entry("", 0, 0, 0, 0);
		entries[297] = new Entry("", 0, 0, 0, 0);
		entries[298] = new Entry("ululdbwave", 3121, 0, 1, 0);
		entries[299] = new Entry("", 0, 0, 0, 0);
		entries[300] = new Entry("footerf", 3426, 0, 0, 0);
		entries[301] = new Entry("", 0, 0, 0, 0);
		entries[302] = new Entry("", 0, 0, 0, 0);
		entries[303] = new Entry("", 0, 0, 0, 0);
		entries[304] = new Entry("", 0, 0, 0, 0);
		entries[305] = new Entry("fldinst", 205, 0, 0, 0);
		entries[306] = new Entry("", 0, 0, 0, 0);
		entries[307] = new Entry("", 0, 0, 0, 0);
		// The words red, green and blue carry the Arguments 2, 1 and 0, one value for each colour
		// component.
		entries[308] = new Entry("blue", 4693, 0, 0, 0);
		entries[309] = new Entry("ulw", 3491, 0, 1, 0);
		entries[310] = new Entry("", 0, 0, 0, 0);
		entries[311] = new Entry("", 0, 0, 0, 0);
		entries[312] = new Entry("ulwave", 2590, 0, 1, 0);
		entries[313] = new Entry("", 0, 0, 0, 0);
		entries[314] = new Entry("footnote", 7682, 0, 0, 0);
		entries[315] = new Entry("listoverridetable", 5994, 0, 0, 0);
		entries[316] = new Entry("", 0, 0, 0, 0);
		entries[317] = new Entry("clcbpat", 831, 0, 0, 0);
		entries[318] = new Entry("", 0, 0, 0, 0);
		entries[319] = new Entry("trftsWidth", 6598, 0, 0, 0);
		entries[320] = new Entry("brdrthtnmg", 5579, 0, 0, 2);
		entries[321] = new Entry("pnlvlbody", 7376, 0, 0, 0);
		entries[322] = new Entry("sub", 3155, 0, 1, 0);
		entries[323] = new Entry("", 0, 0, 0, 0);
		entries[324] = new Entry("", 0, 0, 0, 0);
		entries[325] = new Entry("", 0, 0, 0, 0);
		entries[326] = new Entry("", 0, 0, 0, 0);
		entries[327] = new Entry("brdrtnthmg", 4912, 0, 0, 2);
		entries[328] = new Entry("fromtext", 6236, 0, 0, 0);
		entries[329] = new Entry("brdrtnthtnmg", 1780, 0, 0, 2);
		entries[330] = new Entry("chcfpat", 7501, 0, 0, 0);
		entries[331] = new Entry("picscalex", 8167, 0, 0, 0);
		entries[332] = new Entry("picscaley", 235, 0, 0, 0);
		Entries = entries;
		// Sized to the modulus in NextHash, so any hash it returns indexes within bounds.
		HashIndex = new short[8191];
		// The bound comes from entries.Length, so rows can be appended without editing the loop;
		// row 0 is skipped because a slot value of 0 means none.
		for (short i = 1; i < entries.Length; i++)
		{
			// Only the hash 0 is left out; NextHash never yields a negative value from a start of
			// 0, so no -1 marker is needed here.
			if (entries[i].Hash != 0)
			{
				// A later row with the same hash would replace an earlier one in its slot.
				HashIndex[entries[i].Hash] = i;
			}
		}
	}
}
