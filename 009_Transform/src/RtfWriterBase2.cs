using System;
using System.Collections.Generic;
using Valrozo.Documents.Transform;

/// <summary>
/// Base of the writers that build the format tree (RtfWriter from RTF, TextFormatter from HTML):
/// the stack of open elements, the properties written to the element opened last, the text, and
/// the strings, lists and styles the properties refer to. Once the tree is closed, the sink that
/// registered itself with the store writes it out.
/// </summary>
internal abstract class RtfWriterBase2 : ParserBase
{
	/// <summary>
	/// One open element: its kind, its tag, its node, its flag properties, the mask and the list of
	/// its other properties; soft elements (runs) close by themselves.
	/// </summary>
	internal struct Entry
	{
		public ElementKind avi;

		public FrameTag avj;

		public int avl;

		public PairBitSet avm;

		public Constraint avn;

		public CharRange[] avo;

		public bool Soft;

		public bool Empty;
	}

	/// <summary>
	/// The store the tree is built in.
	/// </summary>
	internal dx k;

	internal Entry[] anc = new Entry[16];

	/// <summary>
	/// Number of open elements; anc[0] is the root.
	/// </summary>
	internal int b;

	/// <summary>
	/// Properties written to the element opened last, until they are committed to its node.
	/// </summary>
	internal EntryTable ane;

	/// <summary>
	/// Properties of a style being built.
	/// </summary>
	internal EntryTable l;

	/// <summary>
	/// Items of a list value being built.
	/// </summary>
	internal List<Operand> Pending = new List<Operand>();

	private int lastOpened = -1;

	private bool closed;

	private bool done;

	protected RtfWriterBase2()
		: this(new dx())
	{
	}

	protected RtfWriterBase2(dx store)
	{
		this.k = store;
		this.ane = new EntryTable(store);
		this.l = new EntryTable(store);
	}

	internal dx Slots
	{
		get { return this.k; }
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

	public dx CreateHandle()
	{
		return this.k;
	}

	/// <summary>
	/// Opens the root element, the document.
	/// </summary>
	public void BeginDocument()
	{
		this.k.Clear();
		this.b = 0;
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

	public Brush Root()
	{
		return this.k.Node(this.anc[0].avl);
	}

	/// <summary>
	/// The innermost open element that is not a run.
	/// </summary>
	public ChannelHandle CurrentElement()
	{
		int index = this.b - 1;
		while (index > 0 && this.anc[index].Soft)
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
		int node = this.k.CreateNode(kind);
		if (this.b != 0)
		{
			this.k.Node(this.anc[this.b - 1].avl).Append(this.k.Node(node));
		}
		if (this.b == this.anc.Length)
		{
			Array.Resize(ref this.anc, this.anc.Length * 2);
		}
		this.anc[this.b] = default(Entry);
		this.anc[this.b].avi = kind;
		this.anc[this.b].avj = tag;
		this.anc[this.b].avl = node;
		this.anc[this.b].Soft = soft;
		this.anc[this.b].Empty = empty;
		this.lastOpened = this.b;
		this.b++;
		return new ChannelHandle(this, this.b - 1);
	}

	private void CloseEmpty()
	{
		if (this.b > 1 && this.anc[this.b - 1].Empty)
		{
			this.Pop();
		}
	}

	private void CloseSoft()
	{
		this.Commit(false);
		this.CloseEmpty();
		while (this.b > 1 && this.anc[this.b - 1].Soft)
		{
			this.Pop();
		}
	}

	private void Pop()
	{
		this.Commit(false);
		this.b--;
		Brush node = this.k.Node(this.anc[this.b].avl);
		node.SetTextEnd(this.k.TextPosition());
		if (this.lastOpened >= this.b)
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
		if (this.b > 1)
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
		while (this.b > Math.Max(level, 1))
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
			this.ane.Reset();
			return;
		}
		CharRange[] properties;
		PairBitSet flags;
		Constraint mask;
		this.ane.Export(out properties, out flags, out mask);
		this.ane.Reset();
		if (properties == null && !flags.HasAny())
		{
			return;
		}
		this.k.Node(this.anc[this.lastOpened].avl).SetProperties(flags, properties);
	}

	/// <summary>
	/// The element at the top of the stack, for closing them one by one.
	/// </summary>
	public ChannelHandle ReadNextHandle()
	{
		this.CloseSoft();
		return new ChannelHandle(this, this.b - 1);
	}

	public void SkipHandle()
	{
		if (this.b > 1)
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
	public Brush CreateElement(ElementKind kind)
	{
		return this.k.Node(this.k.CreateNode(kind));
	}

	public StringRef InternString(bool unused, string value)
	{
		return this.k.AddString(value);
	}

	public StringRef InternChars(bool unused, CharSegment value)
	{
		return this.k.AddString(value.ToString());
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
		ArrayRef list = this.k.AddArray(null);
		this.Pending.Clear();
		items = new NodeWriter(this, list.GetIndex());
		return list;
	}

	public StringRef GetStringRef(Operand value)
	{
		return this.k.GetString(value);
	}

	public ArrayRef GetArrayRef(Operand value)
	{
		return this.k.GetArray(value);
	}

	public void ReleaseValue(Operand value)
	{
		this.k.Release(value);
	}

	private void AddRun(dx.TextMode mode, char[] chars, int start, int length)
	{
		this.CloseEmpty();
		this.Commit(false);
		ChannelHandle current = new ChannelHandle(this, this.b - 1);
		Brush container = current.Span();
		Brush last = container.LastChild();
		Brush text;
		if (!last.IsNull() && last.Kind() == ElementKind.z && last.TextEnd() == this.k.TextPosition())
		{
			text = last;
		}
		else
		{
			text = this.k.Node(this.k.CreateNode(ElementKind.z));
			container.Append(text);
		}
		this.k.AddRun(mode, chars, start, length);
		text.SetTextEnd(this.k.TextPosition());
	}

	public void AddText(char[] chars, int start, int length)
	{
		this.AddRun(dx.TextMode.e, chars, start, length);
	}

	public void AddSpace(int count)
	{
		this.AddRun(dx.TextMode.f, null, 0, count);
	}

	public void AddNbsp(int count)
	{
		this.AddRun(dx.TextMode.c, null, 0, count);
	}

	public void AddTab(int count)
	{
		this.AddRun(dx.TextMode.g, null, 0, count);
	}

	public void AddLineBreak(int count)
	{
		this.AddRun(dx.TextMode.d, null, 0, count);
	}

	public void AddLineBreak()
	{
		this.AddLineBreak(1);
	}
}
