using System;
using System.Collections.Generic;
using Valrozo.Documents.Transform;

/// <summary>
/// Base of the writers that build the format tree (RtfTreeBuilder from RTF, HtmlTreeBuilder from
/// HTML): the stack of open elements, the properties written to the element opened last, the text,
/// and the strings, lists and styles the properties refer to. Once the tree is closed, the sink
/// that registered itself with the store writes it out.
/// </summary>
internal abstract class FormatTreeBuilder : ParserBase
{
	/// <summary>
	/// One open element: its kind, its tag, its node, its flag properties, the mask and the list of
	/// its other properties; soft elements (runs) close by themselves.
	/// </summary>
	internal struct Entry
	{
		public ElementKind Kind;

		public FrameTag Tag;

		public int Node;

		public PairBitSet Flags;

		public Constraint Mask;

		public CharRange[] Items;

		public bool Soft;

		public bool Empty;

		/// <summary>
		/// The HTML tag that opened the element (HtmlTreeBuilder).
		/// </summary>
		public TagKind HtmlTag;
	}

	/// <summary>
	/// The store the tree is built in.
	/// </summary>
	internal FormatTreeStore Store;

	internal Entry[] Entries = new Entry[16];

	/// <summary>
	/// Number of open elements; Entries[0] is the root.
	/// </summary>
	internal int Count;

	/// <summary>
	/// Properties written to the element opened last, until they are committed to its node.
	/// </summary>
	internal EntryTable Properties;

	/// <summary>
	/// Properties of a style being built.
	/// </summary>
	internal EntryTable StyleProperties;

	/// <summary>
	/// Items of a list value being built.
	/// </summary>
	internal List<Operand> Pending = new List<Operand>();

	private int lastOpened = -1;

	private bool blocked;

	private int[] presetStyles;

	private bool closed;

	private bool done;

	protected FormatTreeBuilder()
		: this(new FormatTreeStore())
	{
	}

	protected FormatTreeBuilder(FormatTreeStore store)
	{
		this.Store = store;
		this.Properties = new EntryTable(store);
		this.StyleProperties = new EntryTable(store);
	}

	internal FormatTreeStore Slots
	{
		get { return this.Store; }
	}

	/// <summary>
	/// Builds one more piece of the tree, or, once it is closed, writes more output.
	/// </summary>
	public override void Release()
	{
		this.ProcessNext();
	}

	public override bool HasMore()
	{
		this.Release();
		return this.IsDone();
	}

	public virtual bool HasPendingOutput()
	{
		return false;
	}

	public virtual void ProcessNext()
	{
	}

	/// <summary>
	/// The tree is closed.
	/// </summary>
	public bool IsFinished()
	{
		return this.closed;
	}

	/// <summary>
	/// The output is written.
	/// </summary>
	public bool IsDone()
	{
		return this.done;
	}

	/// <summary>
	/// false once the output is written.
	/// </summary>
	public void SetEnabled(bool enabled)
	{
		this.done = !enabled;
	}

	public FormatTreeStore CreateHandle()
	{
		return this.Store;
	}

	/// <summary>
	/// Opens the root element, the document.
	/// </summary>
	public void BeginDocument()
	{
		this.Store.Clear();
		this.Count = 0;
		this.closed = false;
		this.done = false;
		this.Push(ElementKind.d, (FrameTag)0, false, false);
	}

	/// <summary>
	/// The root element, whose properties every element inherits.
	/// </summary>
	public ChannelHandle RunProperties()
	{
		this.lastOpened = 0;
		return new ChannelHandle(this, 0);
	}

	public FormatNode Root()
	{
		return this.Store.Node(this.Entries[0].Node);
	}

	/// <summary>
	/// The innermost open element that is not a run.
	/// </summary>
	public ChannelHandle CurrentElement()
	{
		int index = this.Count - 1;
		while (index > 0 && this.Entries[index].Soft)
		{
			index--;
		}
		return new ChannelHandle(this, index);
	}

	/// <summary>
	/// The element opened last, which properties are written to.
	/// </summary>
	public ChannelHandle OpenedElement()
	{
		return (this.lastOpened < 0) ? ChannelHandle.Empty : new ChannelHandle(this, this.lastOpened);
	}

	public ChannelHandle OpenElement(ElementKind kind, bool empty)
	{
		return this.OpenElement(kind, empty, (FrameTag)0);
	}

	public ChannelHandle OpenElement(ElementKind kind, bool empty, FrameTag tag)
	{
		this.CloseSoft();
		return this.Push(kind, tag, empty, false);
	}

	/// <summary>
	/// Opens a run for text with its own character properties; it closes when any other element
	/// opens or closes.
	/// </summary>
	public void OpenRun()
	{
		this.CloseSoft();
		this.Push(ElementKind.q, (FrameTag)0, false, true);
	}

	/// <summary>
	/// The run opened last.
	/// </summary>
	public ChannelHandle NewChannel()
	{
		return this.OpenedElement();
	}

	private ChannelHandle Push(ElementKind kind, FrameTag tag, bool empty, bool soft)
	{
		this.Commit(false);
		this.CloseEmpty();
		int node = this.Store.CreateNode(kind);
		if (this.Count != 0)
		{
			this.Store.Node(this.Entries[this.Count - 1].Node).Append(this.Store.Node(node));
		}
		if (this.Count == this.Entries.Length)
		{
			Array.Resize(ref this.Entries, this.Entries.Length * 2);
		}
		this.Entries[this.Count] = default(Entry);
		this.Entries[this.Count].Kind = kind;
		this.Entries[this.Count].Tag = tag;
		this.Entries[this.Count].Node = node;
		this.Entries[this.Count].Soft = soft;
		this.Entries[this.Count].Empty = empty;
		this.lastOpened = this.Count;
		this.Count++;
		return new ChannelHandle(this, this.Count - 1);
	}

	private void CloseEmpty()
	{
		if (this.Count > 1 && this.Entries[this.Count - 1].Empty)
		{
			this.Pop();
		}
	}

	private void CloseSoft()
	{
		this.Commit(false);
		this.CloseEmpty();
		while (this.Count > 1 && this.Entries[this.Count - 1].Soft)
		{
			this.Pop();
		}
	}

	private void Pop()
	{
		this.Commit(false);
		this.Count--;
		FormatNode node = this.Store.Node(this.Entries[this.Count].Node);
		node.SetTextEnd(this.Store.TextPosition());
		if (this.lastOpened >= this.Count)
		{
			this.lastOpened = -1;
		}
	}

	/// <summary>
	/// Closes the innermost element (and any run in it).
	/// </summary>
	public void CloseElement()
	{
		this.CloseSoft();
		if (this.Count > 1)
		{
			this.Pop();
		}
	}

	/// <summary>
	/// Closes elements until level of them stay open.
	/// </summary>
	public void CloseElements(int level)
	{
		this.CloseSoft();
		while (this.Count > Math.Max(level, 1))
		{
			this.Pop();
		}
	}

	public void Flush(int level)
	{
		this.CloseElements(level);
	}

	/// <summary>
	/// Moves the properties written so far onto the node of the element opened last.
	/// </summary>
	public void Commit(bool unused)
	{
		if (this.lastOpened < 0)
		{
			this.Properties.Reset();
			return;
		}
		CharRange[] properties;
		PairBitSet flags;
		Constraint mask;
		this.Properties.Export(out properties, out flags, out mask);
		this.Properties.Reset();
		if (properties == null && !flags.HasAny())
		{
			return;
		}
		this.Store.Node(this.Entries[this.lastOpened].Node).SetProperties(flags, properties);
	}

	/// <summary>
	/// The element at the top of the stack, for closing them one by one.
	/// </summary>
	public ChannelHandle ReadNextHandle()
	{
		this.CloseSoft();
		return new ChannelHandle(this, this.Count - 1);
	}

	public void SkipHandle()
	{
		if (this.Count > 1)
		{
			this.Pop();
		}
	}

	/// <summary>
	/// Closes the root: the tree is complete.
	/// </summary>
	public void CloseSession()
	{
		this.CloseElements(1);
		this.Pop();
		this.closed = true;
	}

	/// <summary>
	/// A node that is not yet in the tree.
	/// </summary>
	public FormatNode CreateElement(ElementKind kind)
	{
		return this.Store.Node(this.Store.CreateNode(kind));
	}

	public StringRef InternString(bool unused, string value)
	{
		return this.Store.AddString(value);
	}

	public StringRef InternChars(bool unused, CharSegment value)
	{
		return this.Store.AddString(value.ToString());
	}

	public Operand CreateValue(bool unused, string value)
	{
		return this.InternString(unused, value).ToNode();
	}

	/// <summary>
	/// Starts a list value; its items are added through the NodeWriter.
	/// </summary>
	public ArrayRef CreateList(bool unused, out NodeWriter items)
	{
		ArrayRef list = this.Store.AddArray(null);
		this.Pending.Clear();
		items = new NodeWriter(this, list.GetIndex());
		return list;
	}

	public StringRef GetStringRef(Operand value)
	{
		return this.Store.GetString(value);
	}

	public ArrayRef GetArrayRef(Operand value)
	{
		return this.Store.GetArray(value);
	}

	public void ReleaseValue(Operand value)
	{
		this.Store.Release(value);
	}

	private void AddRun(FormatTreeStore.TextMode mode, char[] chars, int start, int length)
	{
		this.CloseEmpty();
		this.Commit(false);
		ChannelHandle current = new ChannelHandle(this, this.Count - 1);
		FormatNode container = current.Span();
		FormatNode last = container.LastChild();
		FormatNode text;
		if (!last.IsNull() && last.Kind() == ElementKind.z && last.TextEnd() == this.Store.TextPosition())
		{
			text = last;
		}
		else
		{
			text = this.Store.Node(this.Store.CreateNode(ElementKind.z));
			container.Append(text);
		}
		this.Store.AddRun(mode, chars, start, length);
		text.SetTextEnd(this.Store.TextPosition());
	}

	public void AddText(char[] chars, int start, int length)
	{
		this.AddRun(FormatTreeStore.TextMode.e, chars, start, length);
	}

	public void AddSpace(int count)
	{
		this.AddRun(FormatTreeStore.TextMode.f, null, 0, count);
	}

	public void AddNbsp(int count)
	{
		this.AddRun(FormatTreeStore.TextMode.c, null, 0, count);
	}

	public void AddTab(int count)
	{
		this.AddRun(FormatTreeStore.TextMode.g, null, 0, count);
	}

	public void AddLineBreak(int count)
	{
		this.AddRun(FormatTreeStore.TextMode.d, null, 0, count);
	}

	public void AddLineBreak()
	{
		this.AddLineBreak(1);
	}

	// What the HTML reader (HtmlTreeBuilder) builds the tree by.
	public FormatTreeStore GetStore() { return this.Store; }

	public void StartTree()
	{
		this.BeginDocument();
		this.blocked = false;
	}

	/// <summary>
	/// The element opened last, which attributes and styles are written to.
	/// </summary>
	public ChannelHandle LastOpenedElement()
	{
		return (this.lastOpened >= 0) ? new ChannelHandle(this, this.lastOpened) : new ChannelHandle(this, this.Count - 1);
	}

	/// <summary>
	/// The tree is closed and its output is not all written yet.
	/// </summary>
	public bool IsBlocked() { return this.blocked; }

	public void SetBlocked(bool value) { this.blocked = value; }

	/// <summary>
	/// Reads the whole input into the tree and returns its root.
	/// </summary>
	public FormatNode ReadTree()
	{
		while (!this.IsFinished())
		{
			this.Release();
		}
		return this.Root();
	}

	/// <summary>
	/// Closes the innermost count elements.
	/// </summary>
	public void CloseInnermost(int count)
	{
		while (count-- > 0 && this.Count > 1)
		{
			this.CloseElement();
		}
	}

	/// <summary>
	/// Closes every element: the tree is complete and its output can be written.
	/// </summary>
	public void CloseTree()
	{
		if (this.IsFinished())
		{
			return;
		}
		this.CloseSession();
		this.blocked = true;
	}

	/// <summary>
	/// Opens an element for an HTML tag, with the default formatting of the tag (style).
	/// </summary>
	public ChannelHandle OpenTagElement(ElementKind kind, bool empty, OpenElementOption unused, SlotCursor style, TagKind tag)
	{
		ChannelHandle handle = this.OpenElement(kind, empty);
		this.Entries[this.Count - 1].HtmlTag = tag;
		if (style.Table != null && style.Slot > 0)
		{
			this.Properties.Transfer(10, style.Slot);
		}
		return handle;
	}

	/// <summary>
	/// Starts a new style; its properties are written through the ResultWriter and stored by its
	/// ReleaseSlot().
	/// </summary>
	public SlotCursor CreateStyle(bool unused, out ResultWriter properties)
	{
		int slot = this.Store.AddStyle();
		this.StyleProperties.Reset();
		properties = new ResultWriter(this, slot);
		return this.Store.GetCursor(slot);
	}

	/// <summary>
	/// The default formatting of an HTML tag (OpcodeTables.Instructions[tag].GetStyle()); 0 for none.
	/// </summary>
	public SlotCursor PresetStyle(int preset)
	{
		if (preset <= 0 || preset >= PresetStyles.Count)
		{
			return SlotCursor.Empty;
		}
		if (this.presetStyles == null)
		{
			this.presetStyles = new int[PresetStyles.Count];
			for (int i = 1; i < PresetStyles.Count; i++)
			{
				ResultWriter properties;
				SlotCursor slot = this.CreateStyle(false, out properties);
				PresetStyles.Write(i, properties);
				properties.ReleaseSlot();
				this.presetStyles[i] = slot.Index();
			}
		}
		return this.Store.GetCursor(this.presetStyles[preset]);
	}
}

/// <summary>
/// A parameter of the element opener that the HTML reader always passes as null.
/// </summary>
internal sealed class OpenElementOption
{
}

/// <summary>
/// The default formatting of the HTML tags, by the number OpcodeTables gives each tag: 2 bold (b,
/// strong), 3 bigger (big), 4 struck (s, strike, del), 5 italic (i, em, cite, dfn, var, address), 6
/// underlined (u, ins), 7 smaller (small), 8 subscript, 9 superscript, 10 monospaced (code, kbd,
/// samp, tt), 12 link, 13 paragraph, 14 centred (center), 15 to 17 preformatted (pre, xmp, listing,
/// plaintext), 18 indented (blockquote), 19 to 24 headings h1 to h6, 25 numbered list (ol), 26
/// bulleted list (ul, dir, menu), 27 definition (dd, dt); 1 and 11 carry nothing.
/// </summary>
internal static class PresetStyles
{
	internal const int Count = 28;

	private static readonly int[] HeadingPoints = new int[] { 24, 18, 14, 12, 10, 8 };

	private static readonly int[] HeadingSpace = new int[] { 16, 15, 14, 14, 16, 18 };

	internal static void Write(int preset, ResultWriter properties)
	{
		switch (preset)
		{
		case 2:
			properties.WriteRaw(Opcode.Bold, new Operand(true));
			break;
		case 3:
			properties.WriteRaw(Opcode.FontSize, new Operand(ValueKind.RelativeHtmlFontUnits, 1));
			break;
		case 4:
			properties.WriteRaw(Opcode.Strikeout, new Operand(true));
			break;
		case 5:
			properties.WriteRaw(Opcode.Italic, new Operand(true));
			break;
		case 6:
			properties.WriteRaw(Opcode.Underline, new Operand(true));
			break;
		case 7:
			properties.WriteRaw(Opcode.FontSize, new Operand(ValueKind.RelativeHtmlFontUnits, -1));
			break;
		case 8:
			properties.WriteRaw(Opcode.Subscript, new Operand(true));
			break;
		case 9:
			properties.WriteRaw(Opcode.Superscript, new Operand(true));
			break;
		case 10:
			properties.WriteString(Opcode.FontName, "Courier New");
			break;
		case 12:
			properties.WriteRaw(Opcode.Underline, new Operand(true));
			properties.WriteRaw(Opcode.ForeColor, new Operand(new PackedColor(0x0000FFu)));
			break;
		case 13:
			properties.WriteRaw(Opcode.aw, new Operand(ValueKind.Points, 14));
			properties.WriteRaw(Opcode.g, new Operand(ValueKind.Points, 14));
			break;
		case 14:
			properties.WriteRaw(Opcode.av, new Operand((Enum)(RtfStateKind)1));
			break;
		case 15:
		case 16:
		case 17:
			properties.WriteString(Opcode.FontName, "Courier New");
			break;
		case 18:
			properties.WriteRaw(Opcode.ac, new Operand(ValueKind.Points, 30));
			properties.WriteRaw(Opcode.ap, new Operand(ValueKind.Points, 30));
			properties.WriteRaw(Opcode.aw, new Operand(ValueKind.Points, 14));
			properties.WriteRaw(Opcode.g, new Operand(ValueKind.Points, 14));
			break;
		case 19:
		case 20:
		case 21:
		case 22:
		case 23:
		case 24:
			properties.WriteRaw(Opcode.Bold, new Operand(true));
			properties.WriteRaw(Opcode.FontSize, new Operand(ValueKind.Points, HeadingPoints[preset - 19]));
			properties.WriteRaw(Opcode.aw, new Operand(ValueKind.Points, HeadingSpace[preset - 19]));
			properties.WriteRaw(Opcode.g, new Operand(ValueKind.Points, HeadingSpace[preset - 19]));
			break;
		case 25:
			properties.WriteRaw(Opcode.af, new Operand((Enum)Alignment.Start));
			properties.WriteRaw(Opcode.ac, new Operand(ValueKind.Points, 30));
			break;
		case 26:
			properties.WriteRaw(Opcode.af, new Operand((Enum)Alignment.b));
			properties.WriteRaw(Opcode.ac, new Operand(ValueKind.Points, 30));
			break;
		case 27:
			properties.WriteRaw(Opcode.ac, new Operand(ValueKind.Points, 30));
			break;
		}
	}
}
