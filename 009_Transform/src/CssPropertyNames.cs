/// <summary>
/// The CSS 2.1 property names, indexed by NameRef (0 is none): each entry holds the Name and its
/// Hash; Names.GetIndex() maps a hash to the entry with that hash. The reader resolves property
/// names with them, and OpcodeTables.Bindings maps the index to a format property.
/// </summary>
internal static class CssPropertyNames
{
	internal struct Entry
	{
		/// <summary>
		/// The value Hash() gives for Name, always in 0 to 1020; empty slots hold -1 so the index
		/// build skips them.
		/// </summary>
		public short Hash;

		public string Name;

		public Entry(string name, short hash)
		{
			this.Name = name;
			this.Hash = hash;
		}
	}

	/// <summary>
	/// Pairs the entry array with the hash-to-index lookup; both arrays are the ones handed to the
	/// constructor, never copied.
	/// </summary>
	internal sealed class NameTable
	{
		private readonly Entry[] entries;

		/// <summary>
		/// 1021 slots, one per possible hash value; a slot holds the entry index for that hash, and
		/// 0, the empty entry, where no property name has it.
		/// </summary>
		private readonly short[] index;

		internal NameTable(Entry[] entries, short[] index)
		{
			this.entries = entries;
			this.index = index;
		}

		/// <summary>
		/// Hands back the shared array itself, so a write through it changes the table for every
		/// user.
		/// </summary>
		public Entry[] GetEntries()
		{
			return this.entries;
		}

		public short[] GetIndex()
		{
			return this.index;
		}
	}

	/// <summary>
	/// Built once by the static constructor before first use and shared by all readers.
	/// </summary>
	internal static readonly NameTable Names;

	/// <summary>
	/// The hash of a property name, folded to lower case.
	/// </summary>
	internal static short Hash(char[] buffer, int start, int length)
	{
		int hash = 0;
		// A zero or negative length leaves the loop unrun and gives 0, which the index maps to the
		// empty entry; different strings can share a hash, so a hit from the index still needs its
		// Name compared.
		for (int i = 0; i < length; i++)
		{
			// Reducing by 1021 at every step keeps the int small (at most 1020 * 97 plus one char)
			// and the result fits a short. Tracing "top" with the lower-case codes 116, 111, 112
			// gives 116, then (116 * 97 + 111) % 1021 = 132, then (132 * 97 + 112) % 1021 = 664,
			// the hash stored for "top" in entry 103.
			hash = (hash * 97 + CharClass.Fold(buffer[start + i])) % 1021;
		}
		return (short)hash;
	}

	static CssPropertyNames()
	{
		// 138 slots: entry 0 and most slots from 114 on are empty, while margin-bottom sits at 116
		// and height at 125, so the used indices are not one contiguous run.
		Entry[] entries = new Entry[138];
		// Entry 0 stands for no property; its -1 hash keeps it out of the index, and index slots
		// left at their default 0 point back here.
		entries[0] = new Entry("", -1);
		entries[1] = new Entry("azimuth", 87);
		entries[2] = new Entry("background-attachment", 610);
		entries[3] = new Entry("background-image", 474);
		entries[4] = new Entry("background-position", 998);
		entries[5] = new Entry("background-repeat", 764);
		entries[6] = new Entry("border-collapse", 107);
		entries[7] = new Entry("background-color", 1003);
		entries[8] = new Entry("border-color", 723);
		entries[9] = new Entry("border-spacing", 239);
		entries[10] = new Entry("margin-top", 135);
		entries[11] = new Entry("border-style", 193);
		entries[12] = new Entry("border-top", 904);
		entries[13] = new Entry("border-right", 642);
		entries[14] = new Entry("text-indent", 143);
		entries[15] = new Entry("border-bottom", 571);
		entries[16] = new Entry("border-left", 699);
		entries[17] = new Entry("border-top-color", 706);
		entries[18] = new Entry("border-right-color", 1);
		entries[19] = new Entry("border-bottom-color", 640);
		entries[20] = new Entry("border-left-color", 509);
		entries[21] = new Entry("border-top-style", 176);
		entries[22] = new Entry("border-right-style", 492);
		entries[23] = new Entry("width", 428);
		entries[24] = new Entry("border-bottom-style", 110);
		entries[25] = new Entry("border-left-style", 1000);
		entries[26] = new Entry("border-top-width", 119);
		entries[27] = new Entry("border-right-width", 435);
		entries[28] = new Entry("border-bottom-width", 53);
		entries[29] = new Entry("border-left-width", 943);
		entries[30] = new Entry("bottom", 307);
		entries[31] = new Entry("caption-side", 820);
		entries[32] = new Entry("clear", 462);
		entries[33] = new Entry("clip", 575);
		entries[34] = new Entry("font-family", 225);
		entries[35] = new Entry("content", 801);
		entries[36] = new Entry("counter-increment", 536);
		entries[37] = new Entry("text-align", 529);
		entries[38] = new Entry("counter-reset", 15);
		entries[39] = new Entry("cue", 558);
		entries[40] = new Entry("cue-after", 609);
		entries[41] = new Entry("cue-before", 336);
		entries[42] = new Entry("cursor", 972);
		entries[43] = new Entry("direction", 78);
		entries[44] = new Entry("padding-right", 954);
		entries[45] = new Entry("font-size", 970);
		entries[46] = new Entry("display", 51);
		entries[47] = new Entry("elevation", 926);
		entries[48] = new Entry("empty-cells", 268);
		entries[49] = new Entry("float", 840);
		entries[50] = new Entry("font", 400);
		entries[51] = new Entry("font-style", 628);
		entries[52] = new Entry("font-variant", 976);
		entries[53] = new Entry("font-weight", 457);
		entries[54] = new Entry("background", 871);
		entries[55] = new Entry("left", 902);
		entries[56] = new Entry("letter-spacing", 898);
		entries[57] = new Entry("line-height", 544);
		entries[58] = new Entry("list-style", 324);
		entries[59] = new Entry("vertical-align", 940);
		entries[60] = new Entry("padding-top", 200);
		entries[61] = new Entry("color", 1015);
		entries[62] = new Entry("list-style-image", 292);
		entries[63] = new Entry("list-style-position", 1002);
		entries[64] = new Entry("list-style-type", 342);
		entries[65] = new Entry("margin", 74);
		entries[66] = new Entry("max-height", 243);
		entries[67] = new Entry("margin-right", 948);
		entries[68] = new Entry("max-width", 722);
		entries[69] = new Entry("min-height", 280);
		entries[70] = new Entry("min-width", 975);
		entries[71] = new Entry("margin-left", 639);
		entries[72] = new Entry("orphans", 534);
		entries[73] = new Entry("outline", 170);
		entries[74] = new Entry("outline-color", 165);
		entries[75] = new Entry("outline-style", 656);
		entries[76] = new Entry("outline-width", 599);
		entries[77] = new Entry("overflow", 966);
		entries[78] = new Entry("padding", 754);
		entries[79] = new Entry("padding-bottom", 205);
		entries[80] = new Entry("page-break-after", 707);
		entries[81] = new Entry("border-width", 136);
		entries[82] = new Entry("page-break-before", 653);
		entries[83] = new Entry("page-break-inside", 31);
		entries[84] = new Entry("pause", 964);
		entries[85] = new Entry("pause-after", 18);
		entries[86] = new Entry("pause-before", 185);
		entries[87] = new Entry("pitch", 429);
		entries[88] = new Entry("pitch-range", 1010);
		entries[89] = new Entry("play-during", 381);
		entries[90] = new Entry("position", 807);
		entries[91] = new Entry("quotes", 851);
		entries[92] = new Entry("richness", 54);
		entries[93] = new Entry("right", 934);
		entries[94] = new Entry("speak", 533);
		entries[95] = new Entry("speak-header", 30);
		entries[96] = new Entry("speak-numeral", 650);
		entries[97] = new Entry("speak-punctuation", 505);
		entries[98] = new Entry("speech-rate", 560);
		entries[99] = new Entry("stress", 719);
		entries[100] = new Entry("table-layout", 490);
		entries[101] = new Entry("text-decoration", 693);
		entries[102] = new Entry("text-transform", 535);
		entries[103] = new Entry("top", 664);
		entries[104] = new Entry("unicode-bidi", 340);
		entries[105] = new Entry("visibility", 978);
		entries[106] = new Entry("voice-family", 565);
		entries[107] = new Entry("volume", 868);
		entries[108] = new Entry("border", 108);
		entries[109] = new Entry("white-space", 181);
		entries[110] = new Entry("padding-left", 818);
		entries[111] = new Entry("widows", 125);
		entries[112] = new Entry("word-spacing", 297);
		entries[113] = new Entry("z-index", 452);
		entries[114] = new Entry("", -1);
		entries[115] = new Entry("", -1);
		entries[116] = new Entry("margin-bottom", 644);
		entries[117] = new Entry("", -1);
		entries[118] = new Entry("", -1);
		entries[119] = new Entry("", -1);
		entries[120] = new Entry("", -1);
		entries[121] = new Entry("", -1);
		entries[122] = new Entry("", -1);
		entries[123] = new Entry("", -1);
		entries[124] = new Entry("", -1);
		entries[125] = new Entry("height", 313);
		entries[126] = new Entry("", -1);
		entries[127] = new Entry("", -1);
		entries[128] = new Entry("", -1);
		entries[129] = new Entry("", -1);
		entries[130] = new Entry("", -1);
		entries[131] = new Entry("", -1);
		entries[132] = new Entry("", -1);
		entries[133] = new Entry("", -1);
		entries[134] = new Entry("", -1);
		entries[135] = new Entry("", -1);
		entries[136] = new Entry("", -1);
		entries[137] = new Entry("", -1);
		// Sized to the modulus in Hash, so every hash from 0 to 1020 is a valid slot.
		short[] index = new short[1021];
		// Starts at 1 to leave out the empty entry and stops before 137, which is empty anyway.
		for (short i = 1; i < 137; i++)
		{
			// Skips the -1 entries; if two names ever shared a hash, the later index would
			// overwrite the earlier slot, so a new name has to be checked against the hashes
			// already present.
			if (entries[i].Hash > 0)
			{
				index[entries[i].Hash] = i;
			}
		}
		Names = new NameTable(entries, index);
	}
}
