using System;
using System.IO;
using Valrozo.Documents.Transform;

/// <summary>
/// The format tree store: its nodes, the strings and value lists their properties refer to, the
/// styles, and the text, kept as runs of one kind (text, spaces, non-breaking spaces, tabs, line
/// breaks).
/// </summary>
internal class FormatTreeStore
{
	internal struct StringEntry
	{
		public string Value;

		public int RefCount;
	}

	internal struct ArrayEntry
	{
		public Operand[] Items;

		public int RefCount;
	}

	internal struct StyleEntry
	{
		public PairBitSet Bits;

		public Constraint Constraint;

		public CharRange[] Properties;

		public int RefCount;
	}

	internal struct NodeEntry
	{
		public ElementKind Kind;

		public int Parent;

		public int First;

		public int Last;

		public int Next;

		public int Previous;

		public PairBitSet Flags;

		public CharRange[] Properties;

		public uint TextBegin;

		public uint TextEnd;

		public bool Visible;
	}

	internal struct RunEntry
	{
		public TextMode Mode;

		public int Start;

		public int Length;
	}

	/// <summary>
	/// Kinds of text run.
	/// </summary>
	internal enum TextMode : byte
	{
		e,
		f,
		c,
		g,
		d
	}

	internal StringEntry[] Strings = new StringEntry[16];

	private int stringCount = 1;

	internal ArrayEntry[] Arrays = new ArrayEntry[8];

	private int arrayCount = 1;

	internal StyleEntry[] Styles = new StyleEntry[8];

	private int styleCount = 1;

	internal NodeEntry[] Nodes = new NodeEntry[64];

	internal int NodeCount;

	private RunEntry[] runs = new RunEntry[64];

	private int runCount;

	private char[] text = new char[1024];

	private int textLength;

	private char[] scratch = new char[4096];

	public FormatTreeStore()
	{
		this.Clear();
	}

	/// <summary>
	/// Empties the store; node 0 stays as the null node.
	/// </summary>
	public void Clear()
	{
		this.NodeCount = 1;
		this.Nodes[0] = default(NodeEntry);
		this.runCount = 0;
		this.textLength = 0;
	}

	public int CreateNode(ElementKind kind)
	{
		if (this.NodeCount == this.Nodes.Length)
		{
			Array.Resize(ref this.Nodes, this.Nodes.Length * 2);
		}
		int index = this.NodeCount++;
		this.Nodes[index] = default(NodeEntry);
		this.Nodes[index].Kind = kind;
		this.Nodes[index].Visible = true;
		this.Nodes[index].TextBegin = this.Nodes[index].TextEnd = (uint)this.runCount;
		return index;
	}

	public FormatNode Node(int index)
	{
		return new FormatNode(this, index);
	}

	/// <summary>
	/// Position of the next run to be added.
	/// </summary>
	public uint TextPosition()
	{
		return (uint)this.runCount;
	}

	public void AddRun(TextMode mode, char[] chars, int start, int length)
	{
		if (length == 0)
		{
			return;
		}
		if (mode != TextMode.e && this.runCount != 0 && this.runs[this.runCount - 1].Mode == mode)
		{
			this.runs[this.runCount - 1].Length += length;
			return;
		}
		if (this.runCount == this.runs.Length)
		{
			Array.Resize(ref this.runs, this.runs.Length * 2);
		}
		int begin = this.textLength;
		if (mode == TextMode.e)
		{
			if (this.textLength + length > this.text.Length)
			{
				Array.Resize(ref this.text, Math.Max(this.text.Length * 2, this.textLength + length));
			}
			Array.Copy(chars, start, this.text, this.textLength, length);
			this.textLength += length;
		}
		this.runs[this.runCount].Mode = mode;
		this.runs[this.runCount].Start = begin;
		this.runs[this.runCount].Length = length;
		this.runCount++;
	}

	/// <summary>
	/// The run at a text position.
	/// </summary>
	public TextBuffer GetRun(uint position)
	{
		return new TextBuffer(this, (int)position);
	}

	/// <summary>
	/// Scratch buffer for the output.
	/// </summary>
	public char[] GetScratch()
	{
		return this.scratch;
	}

	public StringRef AddString(string value)
	{
		if (this.stringCount == this.Strings.Length)
		{
			Array.Resize(ref this.Strings, this.Strings.Length * 2);
		}
		int index = this.stringCount++;
		this.Strings[index].Value = value;
		this.Strings[index].RefCount = 1;
		return new StringRef(this, index);
	}

	public ArrayRef AddArray(Operand[] items)
	{
		if (this.arrayCount == this.Arrays.Length)
		{
			Array.Resize(ref this.Arrays, this.Arrays.Length * 2);
		}
		int index = this.arrayCount++;
		this.Arrays[index].Items = items;
		this.Arrays[index].RefCount = 1;
		return new ArrayRef(this, index);
	}

	public int AddStyle()
	{
		if (this.styleCount == this.Styles.Length)
		{
			Array.Resize(ref this.Styles, this.Styles.Length * 2);
		}
		int index = this.styleCount++;
		this.Styles[index] = default(StyleEntry);
		this.Styles[index].RefCount = 1;
		return index;
	}

	public StringRef GetString(Operand value)
	{
		return new StringRef(this, value.ToInt32());
	}

	public ArrayRef GetArray(Operand value)
	{
		return new ArrayRef(this, value.ToInt32());
	}

	public SlotCursor GetCursor(int slot)
	{
		return new SlotCursor(this, slot);
	}

	public void AddRef(Operand value)
	{
		if (value.IsString())
		{
			this.GetString(value).AddRef();
		}
		else if (value.IsMulti())
		{
			this.GetArray(value).AddRef();
		}
	}

	public void Release(Operand value)
	{
		if (value.IsString())
		{
			this.GetString(value).Release();
		}
		else if (value.IsMulti())
		{
			this.GetArray(value).Release();
		}
	}

	public void FreeString(StringRef value)
	{
		this.Strings[value.GetIndex()].Value = null;
	}

	public void FreeArray(ArrayRef value)
	{
		Operand[] items = this.Arrays[value.GetIndex()].Items;
		this.Arrays[value.GetIndex()].Items = null;
		if (items != null)
		{
			for (int i = 0; i < items.Length; i++)
			{
				this.Release(items[i]);
			}
		}
	}

	/// <summary>
	/// Frees a style slot whose count dropped to zero.
	/// </summary>
	public void p(SlotCursor style)
	{
		this.Styles[style.Index()] = default(StyleEntry);
	}

	/// <summary>
	/// Writes the tree as indented text, one node a line.
	/// </summary>
	public void ar(Stream stream)
	{
		StreamWriter writer = new StreamWriter(stream);
		this.Dump(writer, this.NodeCount > 1 ? 1 : 0, 0);
		writer.Flush();
	}

	private void Dump(TextWriter writer, int index, int level)
	{
		if (index == 0)
		{
			return;
		}
		writer.Write(new string(' ', level * 2));
		writer.Write(ElementNames.ToName(this.Nodes[index].Kind));
		CharRange[] properties = this.Nodes[index].Properties;
		if (properties != null)
		{
			for (int i = 0; i < properties.Length; i++)
			{
				writer.Write(" " + (int)properties[i].GetCode() + "=" + properties[i].GetNode().ToInt32());
			}
		}
		writer.WriteLine();
		for (int child = this.Nodes[index].First; child != 0; child = this.Nodes[child].Next)
		{
			this.Dump(writer, child, level + 1);
		}
	}

	/// <summary>
	/// A run of the text store.
	/// </summary>
	internal struct TextBuffer
	{
		private FormatTreeStore store;

		private int run;

		internal TextBuffer(FormatTreeStore store, int run)
		{
			this.store = store;
			this.run = run;
		}

		/// <summary>
		/// Length of the run in characters.
		/// </summary>
		public int GetLength()
		{
			return this.store.runs[this.run].Length;
		}

		public TextMode GetMode()
		{
			return this.store.runs[this.run].Mode;
		}

		/// <summary>
		/// Number of positions the run takes.
		/// </summary>
		public int PositionCount()
		{
			return 1;
		}

		/// <summary>
		/// The text of the run from offset on, in the store's own buffer.
		/// </summary>
		public void GetText(int offset, out char[] chars, out int start, out int count)
		{
			chars = this.store.text;
			start = this.store.runs[this.run].Start + offset;
			count = this.store.runs[this.run].Length - offset;
		}

		/// <summary>
		/// Copies up to count characters of the run from offset on; returns how many.
		/// </summary>
		public int CopyTo(int offset, char[] buffer, int index, int count)
		{
			int length = Math.Min(count, this.store.runs[this.run].Length - offset);
			if (length <= 0)
			{
				return 0;
			}
			Array.Copy(this.store.text, this.store.runs[this.run].Start + offset, buffer, index, length);
			return length;
		}
	}
}
