using System;

/// <summary>
/// An HTML token: text (its runs), or a tag with its name, kind and attributes, or another event of
/// the parser (end of input, encoding change, restart, overlapped elements). TextScanner builds it.
/// </summary>
internal class HtmlToken : ParseSource
{
	/// <summary>
	/// The attributes of a tag token.
	/// </summary>
	internal ScanEntry[] Entries;

	internal int EntryCount;

	internal int EntryStart;

	internal int LastEntry;

	/// <summary>
	/// The attribute the attribute cursor stands on.
	/// </summary>
	internal int CurrentIndex;

	internal ScanPhase Phase;

	internal FrameTag CurrentName;

	internal TagKind CodeInfo;

	internal TagKind ActiveCodeInfo;

	internal BufferPosition NameCursor;

	internal BufferPosition ValueCursor;

	/// <summary>
	/// The runs of the whole token (the token's own fragment, i).
	/// </summary>
	internal ref BufferPosition Position
	{
		get { return ref this.TokenRange; }
	}

	internal BufferPosition NameMarker;

	internal BufferPosition ValueMarker;

	internal BufferPosition StartMarker;

	internal BufferPosition EndMarker;

	internal ScanMode Mode;

	internal StateFlags Flags;

	internal NodeBase TokenFormat;

	/// <summary>
	/// The tag is an end tag.
	/// </summary>
	internal bool EndTag;

	/// <summary>
	/// Where the attribute value readers are, and in which attribute.
	/// </summary>
	internal Cursor ValueReadPosition;

	internal int ValueReadIndex = -1;

	internal char[] Buffer
	{
		get { return this.Chars; }
	}

	internal void ResetEntries()
	{
		this.ValueReadIndex = -1;
		this.EntryStart = this.EntryCount = 0;
		this.LastEntry = -1;
		this.CurrentIndex = -1;
	}

	/// <summary>
	/// The tag's name has not been resolved yet.
	/// </summary>
	internal bool IsOpen()
	{
		return this.Mode != ScanMode.Idle;
	}

	public TagKind GetTagKind()
	{
		return this.CodeInfo;
	}

	public bool IsEndTag()
	{
		return this.EndTag;
	}

	/// <summary>
	/// The token holds the start of the tag (its name).
	/// </summary>
	public bool HasName()
	{
		return !this.NameCursor.IsEmpty() || this.CurrentName != FrameTag.Unknown;
	}

	/// <summary>
	/// The token holds the end of the tag.
	/// </summary>
	public bool HasTagEnd()
	{
		return (this.Mode & (ScanMode)6) == (ScanMode)6;
	}

	/// <summary>
	/// The tag ends with "/>".
	/// </summary>
	public bool IsSelfClosing()
	{
		return (this.Flags & StateFlags.Empty) != 0;
	}

	public FrameTag GetName()
	{
		return this.CurrentName;
	}

	/// <summary>
	/// The token's argument: the code page of an encoding change, the count of elements closed.
	/// </summary>
	public int GetArgument()
	{
		return this.Argument;
	}

	public AttributeList GetAttributes()
	{
		return new AttributeList(this);
	}

	public RunWalker GetRunWalker()
	{
		return new RunWalker(this);
	}

	public ParseSource.TokenText GetText()
	{
		return new ParseSource.TokenText(this);
	}

	/// <summary>
	/// The reader of the tag's name (the tag callback context reads it).
	/// </summary>
	public ChunkReader GetNameReader()
	{
		return new ChunkReader(this);
	}

	public RunReader GetRunReader()
	{
		return new RunReader(this);
	}

	/// <summary>
	/// One attribute: its name, how far it has been read, its name and value fragments, its quote.
	/// </summary>
	internal struct ScanEntry
	{
		public FrameTag Name;

		public EntryFlags Flags;

		public EntryKind Kind;

		public BufferPosition NameCursor;

		public BufferPosition ValueCursor;

		public byte QuoteChar;

		public bool NeedsName()
		{
			return this.Name == FrameTag.Unknown;
		}

		public bool IsComplete()
		{
			return (this.Flags & EntryFlags.b) == EntryFlags.b;
		}

		public int GetPhase()
		{
			return ((this.Kind & EntryKind.e) != 0) ? (int)ScanPhase.AfterValue : (int)ScanPhase.Name;
		}

		public void SetClosed(bool closed)
		{
			this.Flags = closed ? (this.Flags | EntryFlags.Closed) : (this.Flags & ~EntryFlags.Closed);
		}

		public void SetQuoted(bool quoted)
		{
			this.Kind = quoted ? (this.Kind | EntryKind.Quoted) : (this.Kind & ~EntryKind.Quoted);
		}

		public bool IsQuoted()
		{
			return (this.Kind & EntryKind.Quoted) != 0;
		}

		public bool IsTerminal()
		{
			return this.IsComplete();
		}

		public bool IsOptional()
		{
			return this.ValueCursor.IsEmpty();
		}

		public bool IsRepeated()
		{
			return (this.Flags & EntryFlags.Carried) != 0;
		}

		public bool IsLocked()
		{
			return (this.Flags & EntryFlags.Closed) != 0;
		}

		public bool IsHidden()
		{
			return this.Name == FrameTag.Unknown;
		}

		public bool IsSpecial()
		{
			return this.QuoteChar != 0;
		}
	}

	[Flags]
	internal enum EntryFlags : byte
	{
		None = 0,
		Carried = 1,
		Closed = 2,
		b = 48
	}

	[Flags]
	internal enum EntryKind : byte
	{
		None = 0,
		Bare = 2,
		Single = 4,
		Double = 6,
		Quoted = 8,
		Literal = 16,
		Empty = 32,
		e = 48
	}

	internal enum ScanPhase : byte
	{
		Initial = 0,
		Start = 1,
		Name = 2,
		Value = 3,
		AfterValue = 4,
		Tag = 5,
		Attribute = 6,
		e = 7,
		f = 8
	}

	[Flags]
	internal enum ScanMode : byte
	{
		Idle = 0,
		Active = 1,
		b = 2
	}

	[Flags]
	internal enum StateFlags : byte
	{
		None = 0,
		Empty = 16,
		Complete = 32
	}

	/// <summary>
	/// The attributes of the token, with a cursor over them.
	/// </summary>
	internal struct AttributeList
	{
		private HtmlToken token;

		internal AttributeList(HtmlToken token)
		{
			this.token = token;
		}

		/// <summary>
		/// Goes back before the first attribute.
		/// </summary>
		public void Reset()
		{
			this.token.CurrentIndex = this.token.EntryStart - 1;
		}

		public AttributeList Rewind()
		{
			this.Reset();
			return this;
		}

		public bool MoveNext()
		{
			return ++this.token.CurrentIndex < this.token.EntryCount;
		}

		public AttributeCursor Current()
		{
			return new AttributeCursor(this.token);
		}

		/// <summary>
		/// Finds an attribute by name and stands on it.
		/// </summary>
		public bool Find(FrameTag name)
		{
			for (int i = this.token.EntryStart; i < this.token.EntryCount; i++)
			{
				if (this.token.Entries[i].Name == name)
				{
					this.token.CurrentIndex = i;
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// The value of the current attribute.
	/// </summary>
	internal struct AttributeValue
	{
		private HtmlToken token;

		internal AttributeValue(HtmlToken token)
		{
			this.token = token;
			// The read position is kept in the token, so every view of the same attribute
			// continues where the last one stopped; a new attribute starts at its beginning.
			if (token.ValueReadIndex != token.CurrentIndex)
			{
				token.ValueReadIndex = token.CurrentIndex;
				token.ValueReadPosition.MoveToStart(token.Entries[token.CurrentIndex].ValueCursor);
			}
		}

		private ref BufferPosition Value()
		{
			return ref this.token.Entries[this.token.CurrentIndex].ValueCursor;
		}

		/// <summary>
		/// The value is one run of plain text, readable as a segment.
		/// </summary>
		public bool IsSingleSegment()
		{
			ref BufferPosition value = ref this.Value();
			return value.EndRun == value.HeadRun + 1 && this.token.Runs[value.HeadRun].GetOrigin() == Origin.d;
		}

		public CharSegment AsSegment()
		{
			ref BufferPosition value = ref this.Value();
			if (value.EndRun == value.HeadRun)
			{
				return new CharSegment(this.token.Chars, value.HeadOffset, 0);
			}
			return new CharSegment(this.token.Chars, value.HeadOffset, this.token.Runs[value.HeadRun].GetLength());
		}

		/// <summary>
		/// Goes back to the start of the value.
		/// </summary>
		public void Rewind()
		{
			this.token.ValueReadPosition.MoveToStart(this.Value());
		}

		public void WriteTo(ITextSink sink)
		{
			this.token.WriteFragment(ref this.Value(), sink);
		}

		public bool MatchesFolded(string text)
		{
			return this.token.MatchesFolded(ref this.Value(), text);
		}

		/// <summary>
		/// The value as a string, at most limit characters.
		/// </summary>
		public string GetText(int limit)
		{
			return this.token.GetFragmentText(ref this.Value(), limit);
		}

		public int Read(char[] buffer, int offset, int count)
		{
			return this.token.ReadFragment(ref this.Value(), ref this.token.ValueReadPosition, buffer, offset, count);
		}
	}

	/// <summary>
	/// The name of the current attribute.
	/// </summary>
	internal struct NodeWalker
	{
		private HtmlToken token;

		internal NodeWalker(HtmlToken token)
		{
			this.token = token;
		}

		public string Text(int limit)
		{
			return this.token.GetFragmentText(ref this.token.Entries[this.token.CurrentIndex].NameCursor, limit);
		}
	}

	/// <summary>
	/// Reads the text of a tag being held for a callback.
	/// </summary>
	internal struct ChunkReader
	{
		private HtmlToken token;

		internal ChunkReader(HtmlToken token)
		{
			this.token = token;
		}

		public string GetText(int limit)
		{
			return this.token.GetFragmentText(ref this.token.NameCursor, limit);
		}
	}
}
