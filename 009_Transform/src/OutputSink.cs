/*
 * Turns a walk over a format tree into one RTF document, held in memory until the end. Each start
 * callback pushes a Context built from its parent by Enter, and the matching end callback pops it
 * with Exit, so Current always holds the formatting in force when text, links, pictures or rules
 * are written. Paragraphs move through three states (open, pending, terminated), so a paragraph's
 * closing \par or \cell is chosen only once the next content is known. Fonts and colours are
 * numbered on first use, and TryEndDocument writes the tables and the body once. Until then,
 * HasMore can clear everything so the walk can run again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

/// <summary>
/// Writes the format tree as RTF (the HTML to RTF converter's output), following the RTF 1.9.1
/// specification: a header with the font and colour tables, paragraphs (\pard … \par) with their
/// alignment, indents and spacing, character formatting in a group around each run of text (\b
/// \i \ul \strike \sub \super \scaps \f \fs \cf \cb), lists as paragraphs with \pntext markers
/// and \pn numbering, tables as rows (\trowd \cellx … \cell … \row), links as HYPERLINK fields,
/// pictures as INCLUDEPICTURE fields, rules as a bottom paragraph border and line breaks as \line.
/// Characters outside ASCII are written as \uN with a '?' fallback. The body is built while the
/// tree is walked and written after the header once the fonts and colours are known.
/// ctor: (output, push, restartable, test mode, owner, input notifier, callback, trace stream).
/// </summary>
internal class OutputSink : FormatTreeWalker, IAutoFlushable
{
	/// <summary>
	/// Formatting in force at one depth of the walk: character fields pass unchanged to every
	/// child, paragraph fields are adjusted by blocks, sizes are in half points and indents and
	/// spacing in twips.
	/// </summary>
	private sealed class Context
	{
		public bool Bold;

		public bool Italic;

		public bool Underline;

		public bool Strike;

		public bool Subscript;

		public bool Superscript;

		public bool SmallCaps;

		/// <summary>
		/// Index into fonts; 0 is the default face added by the constructor.
		/// </summary>
		public int Font;

		/// <summary>
		/// Half points, so the default of 24 is 12-point text.
		/// </summary>
		public int HalfPoints = 24;

		/// <summary>
		/// Colour-table index as returned by ColorIndex; 0 means none, and no \cf is written.
		/// </summary>
		public int Color;

		public int Background;

		/// <summary>
		/// 0 left, 1 centre, 2 right, 3 justified, as EnsureParagraph maps them to \ql, \qc, \qr
		/// and \qj.
		/// </summary>
		public int Align;

		public int LeftIndent;

		public int RightIndent;

		public int FirstIndent;

		public int SpaceBefore;

		public int SpaceAfter;

		public bool InCell;

		public bool Preformatted;

		public Context Clone()
		{
			return (Context)this.MemberwiseClone();
		}

		/// <summary>
		/// Used for block children: spacing and first-line indent belong to one block only, so they
		/// restart at zero, while left and right indents are kept and then added to in Enter.
		/// </summary>
		public Context Copy()
		{
			Context copy = (Context)this.MemberwiseClone();
			copy.SpaceBefore = 0;
			copy.SpaceAfter = 0;
			copy.FirstIndent = 0;
			return copy;
		}
	}

	/// <summary>
	/// One open list: Next is the number the next item takes, Indent the left indent in twips where
	/// its markers sit.
	/// </summary>
	private sealed class ListState
	{
		public bool Numbered;

		public int Next = 1;

		public int Indent;
	}

	private Stream output;

	/// <summary>
	/// True only when the sink was not built in push mode; ReleaseWriter flushes the stream only
	/// then.
	/// </summary>
	private bool ownsOutput;

	/// <summary>
	/// Kept apart from the header because the font and colour tables are only complete after the
	/// walk.
	/// </summary>
	private StringBuilder body = new StringBuilder();

	private List<string> fonts = new List<string>();

	/// <summary>
	/// Packed RGB values in first-use order; entry i is written and referenced as colour i+1.
	/// </summary>
	private List<uint> colors = new List<uint>();

	private Stack<Context> contexts = new Stack<Context>();

	private Stack<ListState> lists = new Stack<ListState>();

	/// <summary>
	/// A \pard has been written and the paragraph is still taking content.
	/// </summary>
	private bool paragraphOpen;

	/// <summary>
	/// A paragraph was ended but has no terminator yet: FlushParagraph writes \par, while the end
	/// of a cell writes \cell instead.
	/// </summary>
	private bool paragraphPending;

	/// <summary>
	/// Marker for the next paragraph of a list item, used up by EnsureParagraph; null when there is
	/// none.
	/// </summary>
	private string listMarker;

	private int listMarkerIndent;

	/// <summary>
	/// Set by TryEndDocument; later calls return at once and IsOpen reports false.
	/// </summary>
	private bool written;

	public OutputSink(Stream output, bool push, bool restartable, bool testMode, IEncodingChangeListener owner, IInputNotifier notifier, TextPredicate callback, Stream traceStream)
	{
		this.output = output;
		this.ownsOutput = !push;
		// Font 0 must exist because the header declares \deff0 and the root context uses index 0;
		// HasMore keeps this entry.
		this.fonts.Add("Times New Roman");
	}

	private Context Current
	{
		// Peek throws on an empty stack, so WriteDocumentHeader must push the root context before
		// any other callback reads Current.
		get { return this.contexts.Peek(); }
	}

	private FormatTreeStore Store
	{
		get { return this.GetStore(); }
	}

	public override bool CanWriteNext()
	{
		return false;
	}

	// The walk: a start and an end for each kind of element (see FormatTreeWalker.Write).
	protected override bool WriteDocumentHeader(FormatNode node, int index)
	{
		// Clearing and pushing a fresh root makes every walk start from default formatting.
		this.contexts.Clear();
		Context root = new Context();
		this.contexts.Push(root);
		this.Enter(node, false);
		return true;
	}

	protected override void WriteSectionProperties(FormatNode node, int index)
	{
		this.Exit();
	}

	protected override bool WriteCellProperties(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Enter(node, true);
		return true;
	}

	protected override void WriteListItem(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Exit();
	}

	protected override bool WriteParagraphSpacing(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Enter(node, true);
		ListState list = (this.lists.Count != 0) ? this.lists.Peek() : null;
		if (list != null)
		{
			// Numbered items take Next and then increment it: with Next at 1 the marker is "1."
			// and the following item gets "2.".
			this.listMarker = list.Numbered ? (list.Next++).ToString() + "." : "\\'b7";
			this.listMarkerIndent = list.Indent;
		}
		return true;
	}

	protected override void ProcessBreakMarker(FormatNode node, int index)
	{
		this.EndParagraph();
		// A marker that no paragraph used is dropped here so it cannot land on the next item.
		this.listMarker = null;
		this.Exit();
	}

	protected override bool WriteListProperties(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Enter(node, true);
		ListState list = new ListState();
		Operand style = node.GetAttribute(Opcode.af);
		// Numbered only when the af attribute is present and at least Alignment.Start; otherwise
		// items get the bullet marker.
		list.Numbered = !style.IsEmpty() && style.ToInt32() >= (int)Alignment.Start;
		Operand start = node.GetAttribute(Opcode.ae);
		if (!start.IsEmpty())
		{
			list.Next = start.ToInt32();
		}
		// A list whose context has no left indent gets 360 twips (a quarter inch), so its markers
		// do not sit on the margin.
		list.Indent = this.Current.LeftIndent + ((this.Current.LeftIndent == 0) ? 360 : 0);
		this.lists.Push(list);
		return true;
	}

	protected override void ProcessTableRow(FormatNode node, int index)
	{
		this.EndParagraph();
		// Pops the ListState pushed by WriteListProperties.
		this.lists.Pop();
		this.Exit();
	}

	protected override bool WriteTableProperties(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Enter(node, true);
		return true;
	}

	protected override void ProcessPageNumber(FormatNode node, int index)
	{
		this.Exit();
	}

	protected override bool WriteColorRun(FormatNode node, int index)
	{
		this.EndParagraph();
		// The previous paragraph gets its \par first, so \trowd starts after it rather than inside
		// it.
		this.FlushParagraph();
		this.Enter(node, true);
		this.WriteRowDefinition(node);
		return true;
	}

	protected override void ProcessTabCharacter(FormatNode node, int index)
	{
		// The same row definition written at the start is repeated before \row, so the row
		// properties stand at both ends of the row.
		this.WriteRowDefinition(node);
		this.body.Append("\\row\r\n");
		this.Exit();
	}

	protected override bool WriteImageProperties(FormatNode node, int index)
	{
		this.Enter(node, true);
		// Everything inside is marked as in a table cell, so EnsureParagraph and WriteLineBreak
		// add \intbl.
		this.Current.InCell = true;
		return true;
	}

	protected override void ProcessSymbolRun(FormatNode node, int index)
	{
		// A paragraph written in the cell is terminated by \cell instead of \par; a cell with no
		// paragraph still gets an in-table \cell, so the row keeps one \cell for each \cellx.
		if (this.paragraphOpen || this.paragraphPending)
		{
			this.body.Append("\\cell ");
		}
		else
		{
			this.body.Append("\\pard\\intbl\\cell ");
		}
		this.paragraphOpen = false;
		this.paragraphPending = false;
		this.Exit();
	}

	protected override bool WriteSectionEnd(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Enter(node, true);
		// Align 1 gives \qc, centring every paragraph below this element unless a block inside
		// sets its own alignment.
		this.Current.Align = 1;
		return true;
	}

	protected override void ProcessHorizontalRule(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Exit();
	}

	protected override bool ProcessBookmarkStart(FormatNode node, int index)
	{
		this.Enter(node, false);
		Operand href = node.GetAttribute(Opcode.w);
		if (!href.IsEmpty() && href.IsString())
		{
			this.EnsureParagraph();
			// The link's content becomes the field result: the run groups written until the
			// matching end fall inside \fldrslt.
			this.body.Append("{\\field{\\*\\fldinst HYPERLINK \"");
			// Quotes become %22 so the address cannot close the quoted field argument; passing
			// false for controls writes tabs as spaces here rather than as control words.
			this.AppendText(this.Store.GetString(href).Text().Replace("\"", "%22"), false);
			this.body.Append("\"}{\\fldrslt ");
			this.Current.Preformatted = this.Current.Preformatted;
			this.linkDepth.Push(true);
		}
		else
		{
			this.linkDepth.Push(false);
		}
		return true;
	}

	/// <summary>
	/// One entry per open link element, true when a HYPERLINK field group was opened for it; pushes
	/// and pops must stay paired.
	/// </summary>
	private Stack<bool> linkDepth = new Stack<bool>();

	protected override void ProcessColumnStack(FormatNode node, int index)
	{
		// Closes the \fldrslt group and the field group opened by ProcessBookmarkStart.
		if (this.linkDepth.Pop())
		{
			this.body.Append("}}");
		}
		this.Exit();
	}

	protected override bool WriteBodyStart(FormatNode node, int index)
	{
		this.Enter(node, false);
		return true;
	}

	protected override void ProcessParagraphEnd(FormatNode node, int index)
	{
		this.Exit();
	}

	protected override bool ProcessTrailingBlock(FormatNode node, int index)
	{
		this.Enter(node, false);
		return true;
	}

	protected override void ProcessBlockEnd(FormatNode node, int index)
	{
		this.Exit();
	}

	protected override bool WriteDocumentBody(FormatNode node, int index)
	{
		this.Enter(node, false);
		return true;
	}

	protected override void ProcessCellEnd(FormatNode node, int index)
	{
		this.Exit();
	}

	protected override bool AcceptNode(FormatNode node, int index)
	{
		return false;
	}

	protected override bool AcceptRun(FormatNode node, int index)
	{
		this.Enter(node, false);
		return true;
	}

	protected override void SkipGroup(FormatNode node, int index)
	{
		this.Exit();
	}

	protected override bool AcceptStyle(FormatNode node, int index)
	{
		return false;
	}

	protected override bool AcceptField(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Enter(node, true);
		return true;
	}

	protected override void SkipFootnote(FormatNode node, int index)
	{
		this.EndParagraph();
		this.Exit();
	}

	/// <summary>
	/// The title, select and option elements are not written.
	/// </summary>
	protected override bool CanSkip(FormatNode node, int index)
	{
		return false;
	}

	/// <summary>
	/// A text node: its runs in one group with the formatting of the context.
	/// </summary>
	protected override bool ProcessFieldCode(FormatNode node, int index)
	{
		uint position = node.TextBegin();
		// A node with no text writes nothing and opens no paragraph.
		if (position == node.TextEnd())
		{
			return true;
		}
		if (!this.paragraphOpen)
		{
			// White space between blocks starts no paragraph.
			bool blank = true;
			// Steps one run at a time by PositionCount; the first run whose mode is not f ends the
			// scan and lets the node through.
			for (uint p = position; p != node.TextEnd() && blank; p += (uint)this.Store.GetRun(p).PositionCount())
			{
				blank = this.Store.GetRun(p).GetMode() == FormatTreeStore.TextMode.f;
			}
			if (blank)
			{
				return true;
			}
		}
		this.EnsureParagraph();
		// The whole node shares one group, opened by OpenRun and closed by the brace after the
		// loop.
		this.OpenRun();
		while (position != node.TextEnd())
		{
			FormatTreeStore.TextBuffer run = this.Store.GetRun(position);
			int length = run.GetLength();
			// Mode e is written as escaped text, f as plain spaces, and c, g and d as one \~, \tab
			// or \line per unit of length; any other mode writes nothing but still advances the
			// position.
			switch (run.GetMode())
			{
			case FormatTreeStore.TextMode.e:
			{
				char[] chars;
				int start;
				int count;
				run.GetText(0, out chars, out start, out count);
				this.AppendText(new string(chars, start, count), true);
				break;
			}
			case FormatTreeStore.TextMode.f:
				this.body.Append(' ', length);
				break;
			case FormatTreeStore.TextMode.c:
				for (int i = 0; i < length; i++)
				{
					this.body.Append("\\~");
				}
				break;
			case FormatTreeStore.TextMode.g:
				for (int i = 0; i < length; i++)
				{
					this.body.Append("\\tab ");
				}
				break;
			case FormatTreeStore.TextMode.d:
				for (int i = 0; i < length; i++)
				{
					this.body.Append("\\line ");
				}
				break;
			}
			position += (uint)run.PositionCount();
		}
		this.body.Append('}');
		return true;
	}

	/// <summary>
	/// A picture: an INCLUDEPICTURE field with its source, sized when the element gives a size.
	/// </summary>
	protected override void WriteFontName(FormatNode node, int index)
	{
		// Without a string x attribute, no field and no paragraph are written.
		Operand source = node.GetAttribute(Opcode.x);
		if (source.IsEmpty() || !source.IsString())
		{
			return;
		}
		this.EnsureParagraph();
		this.body.Append("{\\field{\\*\\fldinst INCLUDEPICTURE \"");
		this.AppendText(this.Store.GetString(source).Text().Replace("\"", "%22"), false);
		// The C# text \\\\d becomes \\d in the RTF, which a reader unescapes to the \d switch of
		// the field instruction; the result group is empty.
		this.body.Append("\" \\\\d}{\\fldrslt }}");
	}

	/// <summary>
	/// A horizontal rule: an empty paragraph with a bottom border.
	/// </summary>
	protected override void WriteLineBreak(FormatNode node, int index)
	{
		this.EndParagraph();
		// Terminates the previous paragraph so the rule stands as its own paragraph.
		this.FlushParagraph();
		this.body.Append("\\pard\\plain");
		if (this.Current.InCell)
		{
			this.body.Append("\\intbl");
		}
		// Bottom border: single line, 10 twips wide, 20 twips below the text.
		this.body.Append("\\brdrb\\brdrs\\brdrw10\\brsp20 ");
		// Marking the paragraph open and at once ending it leaves it pending, so the next
		// paragraph or the end of the document writes its \par.
		this.paragraphOpen = true;
		this.EndParagraph();
	}

	/// <summary>
	/// Takes the properties of an element into a new context: character properties always, the
	/// paragraph properties of blocks.
	/// </summary>
	private void Enter(FormatNode node, bool block)
	{
		Context parent = this.Current;
		// Blocks start from Copy, inline elements from Clone, which keeps the parent's spacing and
		// first-line indent unchanged.
		Context context = block ? parent.Copy() : parent.Clone();
		Operand value = node.GetAttribute(Opcode.Bold);
		if (value.IsBool())
		{
			context.Bold = value.GetBool();
		}
		value = node.GetAttribute(Opcode.Italic);
		if (value.IsBool())
		{
			context.Italic = value.GetBool();
		}
		value = node.GetAttribute(Opcode.Underline);
		if (value.IsBool())
		{
			context.Underline = value.GetBool();
		}
		value = node.GetAttribute(Opcode.Strikeout);
		if (value.IsBool())
		{
			context.Strike = value.GetBool();
		}
		value = node.GetAttribute(Opcode.Subscript);
		if (value.IsBool())
		{
			context.Subscript = value.GetBool();
		}
		value = node.GetAttribute(Opcode.Superscript);
		if (value.IsBool())
		{
			context.Superscript = value.GetBool();
		}
		value = node.GetAttribute(Opcode.SmallCaps);
		if (value.IsBool())
		{
			context.SmallCaps = value.GetBool();
		}
		value = node.GetAttribute(Opcode.r);
		// A new face is added to the font table on first use.
		string face = this.FontName(value);
		if (face != null)
		{
			context.Font = this.FontIndex(face);
		}
		value = node.GetAttribute(Opcode.s);
		if (!value.IsEmpty())
		{
			// The parent's size is passed so that percentages scale the inherited size rather than
			// the default.
			context.HalfPoints = FontSize(value, parent.HalfPoints);
		}
		value = node.GetAttribute(Opcode.q);
		if (value.IsColor())
		{
			context.Color = this.ColorIndex(value.GetColor().RgbValue());
		}
		value = node.GetAttribute(Opcode.p);
		if (value.IsColor())
		{
			context.Background = this.ColorIndex(value.GetColor().RgbValue());
		}
		if (block)
		{
			// Read after p, so for blocks the b colour replaces the background set from p.
			value = node.GetAttribute(Opcode.b);
			if (value.IsColor())
			{
				context.Background = this.ColorIndex(value.GetColor().RgbValue());
			}
			value = node.GetAttribute(Opcode.av);
			// Values outside 0 to 3 are ignored and the inherited alignment stays.
			if (!value.IsEmpty() && value.ToInt32() >= 0 && value.ToInt32() <= 3)
			{
				context.Align = value.ToInt32();
			}
			// Indents add up through nesting: a block giving 720 twips inside one with 360 gets
			// \li1080. Each side is the sum of two attributes.
			context.LeftIndent += Twips(node.GetAttribute(Opcode.ab)) + Twips(node.GetAttribute(Opcode.ac));
			context.RightIndent += Twips(node.GetAttribute(Opcode.ao)) + Twips(node.GetAttribute(Opcode.ap));
			// First-line indent and spacing are set, not added, since Copy already reset them to
			// zero.
			context.FirstIndent = Twips(node.GetAttribute(Opcode.k));
			context.SpaceBefore = Twips(node.GetAttribute(Opcode.aw));
			context.SpaceAfter = Twips(node.GetAttribute(Opcode.g));
		}
		this.contexts.Push(context);
	}

	private void Exit()
	{
		// The root context is never popped, so an unmatched end still leaves Current readable.
		if (this.contexts.Count > 1)
		{
			this.contexts.Pop();
		}
	}

	private static int Twips(Operand value)
	{
		// Empty or non-length values count as 0 twips.
		if (value.IsEmpty() || !value.IsAnyLength())
		{
			return 0;
		}
		// The result is clamped to the range -31680 to 31680 twips.
		return Math.Max(-31680, Math.Min(31680, value.ToTwips()));
	}

	private static readonly int[] HtmlPoints = new int[] { 8, 10, 12, 14, 18, 24, 36 };

	/// <summary>
	/// A font size in half points from a size value: HTML sizes 1 to 7, sizes relative to 3, or
	/// lengths; a percentage scales the size around it.
	/// </summary>
	private static int FontSize(Operand value, int parent)
	{
		if (value.IsHtmlFontUnits())
		{
			// HTML size 5 gives HtmlPoints[4] = 18 points, so 36 half points; sizes outside 1 to 7
			// are clamped first.
			return HtmlPoints[Math.Max(1, Math.Min(7, value.ToInt32())) - 1] * 2;
		}
		if (value.IsRelativeHtmlFontUnits())
		{
			// Relative sizes count from 3: +2 gives size 5 and 36 half points; -5 clamps to size 1
			// and 16 half points.
			return HtmlPoints[Math.Max(1, Math.Min(7, 3 + value.ToInt32())) - 1] * 2;
		}
		if (value.Kind() == ValueKind.Percentage)
		{
			// 150 percent of an inherited 24 gives 36; the result is never below 2.
			return Math.Max(2, parent * value.ToInt32() / 100);
		}
		if (value.IsAnyLength())
		{
			// There are 10 twips per half point, so 240 twips (12 points) gives 24; the result is
			// clamped to 2 through 3276.
			return Math.Max(2, Math.Min(3276, value.ToTwips() / 10));
		}
		// Any other kind of value keeps the inherited size.
		return parent;
	}

	private string FontName(Operand value)
	{
		if (value.IsEmpty())
		{
			return null;
		}
		if (value.IsString())
		{
			return this.Store.GetString(value).Text();
		}
		// For a list of faces, only the first entry is used.
		if (value.IsMulti())
		{
			ArrayRef list = this.Store.GetArray(value);
			if (list.Count() != 0)
			{
				return list.GetEntry(0).Text();
			}
		}
		return null;
	}

	private int FontIndex(string face)
	{
		for (int i = 0; i < this.fonts.Count; i++)
		{
			// Matching ignores case, so "arial" and "Arial" share one font-table entry.
			if (string.Equals(this.fonts[i], face, StringComparison.OrdinalIgnoreCase))
			{
				return i;
			}
		}
		this.fonts.Add(face);
		return this.fonts.Count - 1;
	}

	private int ColorIndex(uint rgb)
	{
		int index = this.colors.IndexOf(rgb);
		if (index < 0)
		{
			this.colors.Add(rgb);
			index = this.colors.Count - 1;
		}
		// The +1 is needed because the colour table starts with an empty entry, colour 0, which
		// RTF reads as the automatic colour.
		return index + 1;
	}

	/// <summary>
	/// Ends the paragraph being written; its \par is written when the next one starts (or \cell
	/// when the cell ends).
	/// </summary>
	private void EndParagraph()
	{
		// Does nothing when no paragraph is open, so ending twice never produces two terminators.
		if (this.paragraphOpen)
		{
			this.paragraphOpen = false;
			this.paragraphPending = true;
		}
	}

	private void FlushParagraph()
	{
		if (this.paragraphPending)
		{
			this.body.Append("\\par\r\n");
			this.paragraphPending = false;
		}
	}

	private void EnsureParagraph()
	{
		if (this.paragraphOpen)
		{
			return;
		}
		// A pending terminator is written before the new \pard.
		this.FlushParagraph();
		Context context = this.Current;
		this.body.Append("\\pard\\plain");
		if (context.InCell)
		{
			this.body.Append("\\intbl");
		}
		this.body.Append((context.Align == 1) ? "\\qc" : ((context.Align == 2) ? "\\qr" : ((context.Align == 3) ? "\\qj" : "\\ql")));
		int left = context.LeftIndent;
		int first = context.FirstIndent;
		if (this.listMarker != null)
		{
			// List paragraphs get a hanging indent: with a marker indent of 360 and no left indent
			// of their own, they get \li720\fi-360, so the marker sits at 360 and the text at 720.
			left = Math.Max(left, this.listMarkerIndent) + 360;
			first = -360;
		}
		if (left != 0)
		{
			this.body.Append("\\li").Append(left);
		}
		if (context.RightIndent != 0)
		{
			this.body.Append("\\ri").Append(context.RightIndent);
		}
		if (first != 0)
		{
			this.body.Append("\\fi").Append(first);
		}
		if (context.SpaceBefore > 0)
		{
			this.body.Append("\\sb").Append(context.SpaceBefore);
		}
		if (context.SpaceAfter > 0)
		{
			this.body.Append("\\sa").Append(context.SpaceAfter);
		}
		if (context.Background != 0)
		{
			this.body.Append("\\cbpat").Append(context.Background);
		}
		this.body.Append(' ');
		if (this.listMarker != null)
		{
			// Only the bullet marker string counts as unnumbered.
			bool numbered = this.listMarker != "\\'b7";
			this.body.Append("{\\pntext\\f0 ").Append(this.listMarker).Append("\\tab}");
			// \pntext holds the visible marker and \*\pn the numbering description; \pnstart takes
			// the marker without its period, so "3." gives \pnstart3.
			this.body.Append(numbered ? "{\\*\\pn\\pnlvlbody\\pnf0\\pnindent360\\pnstart" + this.listMarker.TrimEnd('.') + "\\pndec{\\pntxta.}}" : "{\\*\\pn\\pnlvlblt\\pnf0\\pnindent360{\\pntxtb\\'b7}}");
			// Cleared so only the first paragraph of an item carries the marker.
			this.listMarker = null;
		}
		this.paragraphOpen = true;
	}

	/// <summary>
	/// Opens a group with the character formatting of the current context.
	/// </summary>
	private void OpenRun()
	{
		Context context = this.Current;
		// Font and size are always written, so every run group states them even when they are the
		// defaults.
		this.body.Append("{\\f").Append(context.Font).Append("\\fs").Append(context.HalfPoints);
		if (context.Bold)
		{
			this.body.Append("\\b");
		}
		if (context.Italic)
		{
			this.body.Append("\\i");
		}
		if (context.Underline)
		{
			this.body.Append("\\ul");
		}
		if (context.Strike)
		{
			this.body.Append("\\strike");
		}
		// When both are set, subscript wins and \super is left out.
		if (context.Subscript)
		{
			this.body.Append("\\sub");
		}
		else if (context.Superscript)
		{
			this.body.Append("\\super");
		}
		if (context.SmallCaps)
		{
			this.body.Append("\\scaps");
		}
		if (context.Color != 0)
		{
			this.body.Append("\\cf").Append(context.Color);
		}
		if (context.Background != 0 && !this.paragraphOpen)
		{
			this.body.Append("\\cb").Append(context.Background);
		}
		this.body.Append(' ');
	}

	private void WriteRun(string text)
	{
		this.EnsureParagraph();
		this.OpenRun();
		this.AppendText(text, true);
		this.body.Append('}');
	}

	/// <summary>
	/// Text with the RTF special characters escaped and characters outside ASCII as \uN?.
	/// </summary>
	private void AppendText(string text, bool controls)
	{
		foreach (char ch in text)
		{
			if (ch == '\\' || ch == '{' || ch == '}')
			{
				// Backslash and braces are escaped because they are RTF syntax.
				this.body.Append('\\').Append(ch);
			}
			else if (ch == '\t' && controls)
			{
				this.body.Append("\\tab ");
			}
			else if (ch == '\u00A0' && controls)
			{
				this.body.Append("\\~");
			}
			else if (ch < ' ')
			{
				// Other control characters, and tabs when controls is false, become plain spaces.
				this.body.Append(' ');
			}
			else if (ch < 128)
			{
				this.body.Append(ch);
			}
			else
			{
				this.body.Append("\\u").Append((int)(short)ch).Append('?');
			}
		}
	}

	/// <summary>
	/// The row definition: \trowd and one \cellx for each cell, the widths shared out of the
	/// table's width (9360 twips, six and a half inches, unless the table gives one).
	/// </summary>
	private void WriteRowDefinition(FormatNode row)
	{
		List<FormatNode> cells = new List<FormatNode>();
		// Only children of kind v count as cells.
		for (FormatNode cell = row.FirstChild(); !cell.IsNull(); cell = cell.NextSibling())
		{
			if (cell.Kind() == ElementKind.v)
			{
				cells.Add(cell);
			}
		}
		int total = 9360;
		FormatNode table = row.Parent();
		if (!table.IsNull())
		{
			Operand width = table.GetAttribute(Opcode.a0);
			if (width.IsAnyLength() && width.ToTwips() > 0)
			{
				total = width.ToTwips();
			}
		}
		int span = 0;
		foreach (FormatNode cell in cells)
		{
			Operand columns = cell.GetAttribute(Opcode.ColumnSpan);
			// span counts columns; a missing span, or one below 1, counts as 1.
			span += (columns.IsEmpty() || columns.ToInt32() < 1) ? 1 : columns.ToInt32();
		}
		this.body.Append("\\trowd\\trgaph108\\trleft0");
		int edge = 0;
		foreach (FormatNode cell in cells)
		{
			Operand columns = cell.GetAttribute(Opcode.ColumnSpan);
			int count = (columns.IsEmpty() || columns.ToInt32() < 1) ? 1 : columns.ToInt32();
			Operand width = cell.GetAttribute(Opcode.a0);
			// With 9360 twips and three cells, the middle one spanning 2, span is 4 and the widths
			// are 2340, 4680 and 2340. An explicit cell width takes precedence.
			int cellWidth = (width.IsAnyLength() && width.ToTwips() > 0) ? width.ToTwips() : total * count / Math.Max(1, span);
			// \cellx takes the cell's right edge, so widths accumulate: 2340, 7020, 9360. Each
			// cell adds at least 200 twips.
			edge += Math.Max(cellWidth, 200);
			Operand shading = cell.GetAttribute(Opcode.b);
			if (shading.IsColor())
			{
				// Cell shading goes through ColorIndex too, so its colour appears in the table
				// written at the end.
				this.body.Append("\\clcbpat").Append(this.ColorIndex(shading.GetColor().RgbValue()));
			}
			this.body.Append("\\clbrdrt\\brdrs\\brdrw10\\clbrdrl\\brdrs\\brdrw10\\clbrdrb\\brdrs\\brdrw10\\clbrdrr\\brdrs\\brdrw10\\cellx").Append(edge);
		}
		this.body.Append("\r\n");
	}

	/// <summary>
	/// Writes the document: the header with the font and colour tables, then the body.
	/// </summary>
	public override bool TryEndDocument()
	{
		if (this.written)
		{
			return true;
		}
		this.written = true;
		// A last paragraph that is still open or pending gets its \par here.
		if (this.paragraphOpen || this.paragraphPending)
		{
			this.body.Append("\\par\r\n");
		}
		StringBuilder header = new StringBuilder();
		header.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0\\uc1\r\n{\\fonttbl");
		for (int i = 0; i < this.fonts.Count; i++)
		{
			header.Append("{\\f").Append(i).Append("\\fnil\\fcharset0 ");
			foreach (char ch in this.fonts[i])
			{
				// Only printable ASCII other than ; { } and \ is kept, because a semicolon ends a
				// font-table entry and braces or backslashes would break the group.
				if (ch >= ' ' && ch < 128 && ch != ';' && ch != '{' && ch != '}' && ch != '\\')
				{
					header.Append(ch);
				}
			}
			header.Append(";}");
		}
		// The leading semicolon is the empty colour 0 that ColorIndex's +1 steps over.
		header.Append("}\r\n{\\colortbl;");
		foreach (uint rgb in this.colors)
		{
			// RGB is packed as 0xRRGGBB, so 0x336699 is written as \red51\green102\blue153.
			header.Append("\\red").Append((rgb >> 16) & 255).Append("\\green").Append((rgb >> 8) & 255).Append("\\blue").Append(rgb & 255).Append(';');
		}
		header.Append("}\r\n\\viewkind4\r\n");
		// ASCII encoding is enough: escaping and the font-name filter keep both header and body
		// within ASCII.
		byte[] bytes = Encoding.ASCII.GetBytes(header.ToString() + this.body.ToString() + "}\r\n");
		this.output.Write(bytes, 0, bytes.Length);
		this.output.Flush();
		return true;
	}

	protected override void ReleaseWriter(bool disposing)
	{
		// Drops the stream reference; the stream is flushed only when owned and is not closed
		// here.
		if (disposing && this.output != null)
		{
			if (this.ownsOutput)
			{
				this.output.Flush();
			}
			this.output = null;
		}
	}

	/// <summary>
	/// Nothing is written before the end of the document, so the output can always start over
	/// until then (the input found another encoding).
	/// </summary>
	bool IAutoFlushable.IsOpen()
	{
		return !this.written;
	}

	void IAutoFlushable.Release()
	{
	}

	void IAutoFlushable.HasMore()
	{
		// Clears everything a walk produced so it can run again from the start; font 0 stays, as
		// the constructor added it.
		this.body.Length = 0;
		this.fonts.RemoveRange(1, this.fonts.Count - 1);
		this.colors.Clear();
		this.contexts.Clear();
		this.lists.Clear();
		this.linkDepth.Clear();
		this.paragraphOpen = false;
		this.paragraphPending = false;
		this.listMarker = null;
	}
}
