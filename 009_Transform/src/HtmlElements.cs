/// <summary>
/// The HTML 4.01 element definitions the HTML readers work from (Nodes, indexed by TagKind): each
/// element's name, whether it is a block (IsBlock: it starts on a line of its own and may carry a
/// background), whether it is empty (it has no content and no end tag), and how white space next to
/// its tags is treated (Breaks). The normaliser (HtmlNormalizer) also reads which end tags are
/// implied.
/// </summary>
internal static class HtmlElements
{
	/// <summary>
	/// What a tag does to a space waiting before it or to spaces after it: a drops a waiting space
	/// and holds back the next ones, b leaves spaces as they are, c writes a waiting space at once
	/// (and lets the next ones through).
	/// </summary>
	internal enum ReadMode : byte
	{
		a,
		b,
		c
	}

	/// <summary>
	/// The white space rules of a tag: before the start tag (c), after it (d), before the end tag
	/// (b), after it (a).
	/// </summary>
	internal struct BreakSpec
	{
		private ReadMode beforeStart;

		private ReadMode afterStart;

		private ReadMode beforeEnd;

		private ReadMode afterEnd;

		public BreakSpec(ReadMode beforeStart, ReadMode afterStart, ReadMode beforeEnd, ReadMode afterEnd)
		{
			this.beforeStart = beforeStart;
			this.afterStart = afterStart;
			this.beforeEnd = beforeEnd;
			this.afterEnd = afterEnd;
		}

		public ReadMode c()
		{
			return this.beforeStart;
		}

		public ReadMode d()
		{
			return this.afterStart;
		}

		public ReadMode b()
		{
			return this.beforeEnd;
		}

		public ReadMode a()
		{
			return this.afterEnd;
		}
	}

	/// <summary>
	/// The white space rule sets of the element groups.
	/// </summary>
	internal static class Fill
	{
		internal static readonly BreakSpec Inline = new BreakSpec(ReadMode.b, ReadMode.b, ReadMode.b, ReadMode.b);

		internal static readonly BreakSpec Block = new BreakSpec(ReadMode.a, ReadMode.a, ReadMode.a, ReadMode.a);

		internal static readonly BreakSpec Break = new BreakSpec(ReadMode.a, ReadMode.a, ReadMode.a, ReadMode.a);

		internal static readonly BreakSpec Cell = new BreakSpec(ReadMode.a, ReadMode.a, ReadMode.a, ReadMode.a);

		internal static readonly BreakSpec Object = new BreakSpec(ReadMode.c, ReadMode.c, ReadMode.b, ReadMode.b);
	}

	internal sealed class ParseNode
	{
		/// <summary>
		/// The element.
		/// </summary>
		public readonly TagKind Tag;

		/// <summary>
		/// Its name in the name table.
		/// </summary>
		public readonly FrameTag Name;

		/// <summary>
		/// A block element.
		/// </summary>
		public readonly bool IsBlock;

		/// <summary>
		/// An empty element: no content, no end tag.
		/// </summary>
		public readonly bool Empty;

		public readonly BreakSpec Breaks;

		public ParseNode(TagKind tag, FrameTag name, bool block, bool empty, BreakSpec fill)
		{
			this.Tag = tag;
			this.Name = name;
			this.IsBlock = block;
			this.Empty = empty;
			this.Breaks = fill;
		}
	}

	internal static readonly ParseNode[] Nodes;

	static HtmlElements()
	{
		ParseNode[] nodes = new ParseNode[121];
		nodes[0] = new ParseNode((TagKind)0, (FrameTag)0, false, false, Fill.Inline);
		nodes[1] = new ParseNode((TagKind)1, (FrameTag)0, false, false, Fill.Inline);
		nodes[2] = new ParseNode((TagKind)2, (FrameTag)1, false, false, Fill.Inline);
		nodes[3] = new ParseNode((TagKind)3, (FrameTag)2, false, false, Fill.Inline);
		nodes[4] = new ParseNode((TagKind)4, (FrameTag)3, false, false, Fill.Inline);
		nodes[5] = new ParseNode((TagKind)5, (FrameTag)4, false, false, Fill.Inline);
		nodes[6] = new ParseNode((TagKind)6, (FrameTag)5, false, false, Fill.Inline);
		nodes[7] = new ParseNode((TagKind)7, (FrameTag)6, false, false, Fill.Inline);
		nodes[8] = new ParseNode((TagKind)8, (FrameTag)78, false, false, Fill.Inline);
		nodes[9] = new ParseNode((TagKind)9, (FrameTag)7, false, false, Fill.Inline);
		nodes[10] = new ParseNode((TagKind)10, (FrameTag)11, false, false, Fill.Inline);
		nodes[11] = new ParseNode((TagKind)11, (FrameTag)13, true, false, Fill.Block);
		nodes[12] = new ParseNode((TagKind)12, (FrameTag)16, true, false, Fill.Block);
		nodes[13] = new ParseNode((TagKind)13, (FrameTag)18, false, true, Fill.Inline);
		nodes[14] = new ParseNode((TagKind)14, (FrameTag)79, false, false, Fill.Inline);
		nodes[15] = new ParseNode((TagKind)15, (FrameTag)23, false, true, Fill.Inline);
		nodes[16] = new ParseNode((TagKind)16, (FrameTag)25, false, true, Fill.Inline);
		nodes[17] = new ParseNode((TagKind)17, (FrameTag)27, false, false, Fill.Inline);
		nodes[18] = new ParseNode((TagKind)18, (FrameTag)28, false, true, Fill.Inline);
		nodes[19] = new ParseNode((TagKind)19, (FrameTag)30, false, false, Fill.Inline);
		nodes[20] = new ParseNode((TagKind)20, (FrameTag)31, false, false, Fill.Inline);
		nodes[21] = new ParseNode((TagKind)21, (FrameTag)32, true, false, Fill.Block);
		nodes[22] = new ParseNode((TagKind)22, (FrameTag)185, true, false, Fill.Block);
		nodes[23] = new ParseNode((TagKind)23, (FrameTag)92, false, true, Fill.Break);
		nodes[24] = new ParseNode((TagKind)24, (FrameTag)34, false, false, Fill.Object);
		nodes[25] = new ParseNode((TagKind)25, (FrameTag)68, true, false, Fill.Block);
		nodes[26] = new ParseNode((TagKind)26, (FrameTag)38, true, false, Fill.Block);
		nodes[27] = new ParseNode((TagKind)27, (FrameTag)44, false, false, Fill.Inline);
		nodes[28] = new ParseNode((TagKind)28, (FrameTag)48, false, false, Fill.Inline);
		nodes[29] = new ParseNode((TagKind)29, (FrameTag)174, true, true, Fill.Block);
		nodes[30] = new ParseNode((TagKind)30, (FrameTag)53, true, false, Fill.Block);
		nodes[31] = new ParseNode((TagKind)31, (FrameTag)58, false, false, Fill.Inline);
		nodes[32] = new ParseNode((TagKind)32, (FrameTag)64, true, false, Fill.Block);
		nodes[33] = new ParseNode((TagKind)33, (FrameTag)69, false, false, Fill.Inline);
		nodes[34] = new ParseNode((TagKind)34, (FrameTag)71, false, false, Fill.Inline);
		nodes[35] = new ParseNode((TagKind)35, (FrameTag)52, true, false, Fill.Block);
		nodes[36] = new ParseNode((TagKind)36, (FrameTag)54, true, false, Fill.Block);
		nodes[37] = new ParseNode((TagKind)37, (FrameTag)73, true, false, Fill.Block);
		nodes[38] = new ParseNode((TagKind)38, (FrameTag)74, true, false, Fill.Block);
		nodes[39] = new ParseNode((TagKind)39, (FrameTag)76, false, false, Fill.Inline);
		nodes[40] = new ParseNode((TagKind)40, (FrameTag)77, false, true, Fill.Object);
		nodes[41] = new ParseNode((TagKind)41, (FrameTag)81, true, false, Fill.Block);
		nodes[42] = new ParseNode((TagKind)42, (FrameTag)62, false, false, Fill.Inline);
		nodes[43] = new ParseNode((TagKind)43, (FrameTag)83, true, false, Fill.Block);
		nodes[44] = new ParseNode((TagKind)44, (FrameTag)84, false, true, Fill.Inline);
		nodes[45] = new ParseNode((TagKind)45, (FrameTag)89, true, false, Fill.Block);
		nodes[46] = new ParseNode((TagKind)46, (FrameTag)91, true, false, Fill.Block);
		nodes[47] = new ParseNode((TagKind)47, (FrameTag)93, true, false, Fill.Block);
		nodes[48] = new ParseNode((TagKind)48, (FrameTag)94, true, false, Fill.Block);
		nodes[49] = new ParseNode((TagKind)49, (FrameTag)95, true, false, Fill.Block);
		nodes[50] = new ParseNode((TagKind)50, (FrameTag)96, true, false, Fill.Block);
		nodes[51] = new ParseNode((TagKind)51, (FrameTag)97, true, false, Fill.Block);
		nodes[52] = new ParseNode((TagKind)52, (FrameTag)85, true, false, Fill.Block);
		nodes[53] = new ParseNode((TagKind)53, (FrameTag)33, true, true, Fill.Block);
		nodes[54] = new ParseNode((TagKind)54, (FrameTag)167, true, false, Fill.Block);
		nodes[55] = new ParseNode((TagKind)55, (FrameTag)88, false, false, Fill.Inline);
		nodes[56] = new ParseNode((TagKind)56, (FrameTag)102, true, false, Fill.Block);
		nodes[57] = new ParseNode((TagKind)57, (FrameTag)104, false, true, Fill.Object);
		nodes[58] = new ParseNode((TagKind)58, (FrameTag)189, false, true, Fill.Object);
		nodes[59] = new ParseNode((TagKind)59, (FrameTag)105, false, true, Fill.Object);
		nodes[60] = new ParseNode((TagKind)60, (FrameTag)106, false, false, Fill.Inline);
		nodes[61] = new ParseNode((TagKind)61, (FrameTag)107, true, true, Fill.Block);
		nodes[62] = new ParseNode((TagKind)62, (FrameTag)109, false, false, Fill.Inline);
		nodes[63] = new ParseNode((TagKind)63, (FrameTag)110, false, false, Fill.Inline);
		nodes[64] = new ParseNode((TagKind)64, (FrameTag)115, true, false, Fill.Block);
		nodes[65] = new ParseNode((TagKind)65, (FrameTag)29, true, false, Fill.Block);
		nodes[66] = new ParseNode((TagKind)66, (FrameTag)116, false, true, Fill.Inline);
		nodes[67] = new ParseNode((TagKind)67, (FrameTag)117, true, false, Fill.Block);
		nodes[68] = new ParseNode((TagKind)68, (FrameTag)121, true, false, Fill.Block);
		nodes[69] = new ParseNode((TagKind)69, (FrameTag)124, true, false, Fill.Block);
		nodes[70] = new ParseNode((TagKind)70, (FrameTag)127, true, false, Fill.Block);
		nodes[71] = new ParseNode((TagKind)71, (FrameTag)170, false, true, Fill.Inline);
		nodes[72] = new ParseNode((TagKind)72, (FrameTag)130, false, true, Fill.Inline);
		nodes[73] = new ParseNode((TagKind)73, (FrameTag)131, false, false, Fill.Inline);
		nodes[74] = new ParseNode((TagKind)74, (FrameTag)133, false, false, Fill.Inline);
		nodes[75] = new ParseNode((TagKind)75, (FrameTag)134, true, false, Fill.Block);
		nodes[76] = new ParseNode((TagKind)76, (FrameTag)138, true, false, Fill.Block);
		nodes[77] = new ParseNode((TagKind)77, (FrameTag)142, true, false, Fill.Block);
		nodes[78] = new ParseNode((TagKind)78, (FrameTag)213, true, false, Fill.Block);
		nodes[79] = new ParseNode((TagKind)79, (FrameTag)163, true, false, Fill.Block);
		nodes[80] = new ParseNode((TagKind)80, (FrameTag)164, true, false, Fill.Block);
		nodes[81] = new ParseNode((TagKind)81, (FrameTag)165, true, false, Fill.Block);
		nodes[82] = new ParseNode((TagKind)82, (FrameTag)166, false, true, Fill.Inline);
		nodes[83] = new ParseNode((TagKind)83, (FrameTag)171, true, false, Fill.Block);
		nodes[84] = new ParseNode((TagKind)84, (FrameTag)132, true, false, Fill.Block);
		nodes[85] = new ParseNode((TagKind)85, (FrameTag)175, false, false, Fill.Inline);
		nodes[86] = new ParseNode((TagKind)86, (FrameTag)181, false, false, Fill.Inline);
		nodes[87] = new ParseNode((TagKind)87, (FrameTag)183, false, false, Fill.Inline);
		nodes[88] = new ParseNode((TagKind)88, (FrameTag)184, false, false, Fill.Inline);
		nodes[89] = new ParseNode((TagKind)89, (FrameTag)187, false, false, Fill.Inline);
		nodes[90] = new ParseNode((TagKind)90, (FrameTag)188, false, false, Fill.Inline);
		nodes[91] = new ParseNode((TagKind)91, (FrameTag)194, false, false, Fill.Inline);
		nodes[92] = new ParseNode((TagKind)92, (FrameTag)196, true, false, Fill.Block);
		nodes[93] = new ParseNode((TagKind)93, (FrameTag)202, false, false, Fill.Inline);
		nodes[94] = new ParseNode((TagKind)94, (FrameTag)90, false, false, Fill.Inline);
		nodes[95] = new ParseNode((TagKind)95, (FrameTag)70, false, false, Fill.Inline);
		nodes[96] = new ParseNode((TagKind)96, (FrameTag)204, false, false, Fill.Inline);
		nodes[97] = new ParseNode((TagKind)97, (FrameTag)192, false, false, Fill.Inline);
		nodes[98] = new ParseNode((TagKind)98, (FrameTag)111, false, false, Fill.Inline);
		nodes[99] = new ParseNode((TagKind)99, (FrameTag)103, false, false, Fill.Inline);
		nodes[100] = new ParseNode((TagKind)100, (FrameTag)135, true, false, Fill.Block);
		nodes[101] = new ParseNode((TagKind)101, (FrameTag)207, true, false, Fill.Block);
		nodes[102] = new ParseNode((TagKind)102, (FrameTag)6, true, false, Fill.Block);
		nodes[103] = new ParseNode((TagKind)103, (FrameTag)180, true, false, Fill.Cell);
		nodes[104] = new ParseNode((TagKind)104, (FrameTag)209, true, false, Fill.Block);
		nodes[105] = new ParseNode((TagKind)105, (FrameTag)210, true, false, Fill.Block);
		nodes[106] = new ParseNode((TagKind)106, (FrameTag)211, true, false, Fill.Cell);
		nodes[107] = new ParseNode((TagKind)107, (FrameTag)212, true, false, Fill.Block);
		nodes[108] = new ParseNode((TagKind)108, (FrameTag)214, true, false, Fill.Block);
		nodes[109] = new ParseNode((TagKind)109, (FrameTag)198, true, false, Fill.Block);
		nodes[110] = new ParseNode((TagKind)110, (FrameTag)190, false, false, Fill.Inline);
		nodes[111] = new ParseNode((TagKind)111, (FrameTag)98, false, false, Fill.Inline);
		nodes[112] = new ParseNode((TagKind)112, (FrameTag)182, true, false, Fill.Block);
		nodes[113] = new ParseNode((TagKind)113, (FrameTag)219, false, false, Fill.Inline);
		nodes[114] = new ParseNode((TagKind)114, (FrameTag)223, false, true, Fill.Inline);
		nodes[115] = new ParseNode((TagKind)115, (FrameTag)225, true, false, Fill.Block);
		nodes[116] = new ParseNode((TagKind)116, (FrameTag)6, false, false, Fill.Inline);
		for (int i = 117; i < nodes.Length; i++)
		{
			nodes[i] = new ParseNode((TagKind)i, FrameTag.Unknown, false, false, Fill.Inline);
		}
		Nodes = nodes;
	}

	/// <summary>
	/// The tags a start tag of this element closes when one of them is open (implied end tags):
	/// a block closes an open p, li closes li, dt and dd close each other, a cell closes a cell, a
	/// row closes a row and its cell, a table section closes the one before, option closes option,
	/// and body closes head.
	/// </summary>
	internal static bool Closes(TagKind opening, TagKind open)
	{
		byte o = (byte)opening;
		byte e = (byte)open;
		switch (e)
		{
		case 81: // p
			return Nodes[o].IsBlock && o != 103 && o != 106 && o != 109 && o != 101 && o != 105 && o != 107 && o != 25 && o != 22 && o != 54 && o != 52;
		case 65: // li
			return o == 65;
		case 32: // dd
		case 38: // dt
			return o == 32 || o == 38;
		case 103: // td
		case 106: // th
			return o == 103 || o == 106 || o == 109 || o == 101 || o == 105 || o == 107;
		case 109: // tr
			return o == 109 || o == 101 || o == 105 || o == 107;
		case 101: // tbody
		case 105: // tfoot
		case 107: // thead
			return o == 101 || o == 105 || o == 107;
		case 80: // option
			return o == 80 || o == 79;
		case 52: // head
			return o == 22;
		default:
			return false;
		}
	}

	/// <summary>
	/// Elements that stop the search for an element to close: an implied or explicit end tag never
	/// closes an element outside the table, list or cell it stands in.
	/// </summary>
	internal static bool IsScope(TagKind tag, TagKind closing)
	{
		switch ((byte)tag)
		{
		case 100: // table
			return true;
		case 103: // td
		case 106: // th
		case 25: // caption
			return (byte)closing != 109 && (byte)closing != 101 && (byte)closing != 105 && (byte)closing != 107 && (byte)closing != 100;
		case 78: // ol
		case 112: // ul
		case 35: // dir
		case 70: // menu
			return (byte)closing == 65;
		case 37: // dl
			return (byte)closing == 32 || (byte)closing == 38;
		default:
			return false;
		}
	}
}
