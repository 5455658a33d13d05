/*
 * Holds two tables of parsed records on top of ParseSource: entries, each with a name span and a
 * value span, and frames, each with a name span and a value span. Each table has a half-open
 * [start, end) range and a current index. The accessor structs read or change the spans of the
 * current record through the inherited fragment helpers. EntryView and FrameCollection move the
 * current index and rewind the matching cursors. All of these structs share their position through
 * the owner's fields, so moving one view moves them all. TryUnescape and MatchText compare buffer
 * text that may contain backslash escapes.
 */
using System;

internal class TokenScanner : ParseSource
{
	/// <summary>
	/// IsNameState tests both bits of 3, so Named and Closed pass it. IsValueState tests both bits
	/// of 6, so Nested and Closed pass that one.
	/// </summary>
	internal enum ScanState : byte
	{
		Named = 3,
		Closed = 7,
		Open = 2,
		Nested = 6,
		Idle = 0
	}

	internal enum ValueMode : byte
	{
		Wrapped = 24,
		Inline = 16,
		Empty = 0,
		Nested = 48,
		Complete = 176,
		Locked = 128,
		Extended = 56
	}

	internal enum EntryAttributes : byte
	{
		Pair = 3,
		Tagged = 24,
		Span = 7,
		Wide = 31,
		Extent = 63,
		Tail = 56,
		Step = 2,
		Mark = 16,
		Plain = 0,
		Stride = 6,
		Hop = 30,
		Reach = 62,
		Block = 48
	}

	/// <summary>
	/// The low three bits hold the kind read by Kind(). The 0x40 (Quoted) and 0x80 (Marked) bits
	/// are independent, and their setters leave the other bits untouched.
	/// </summary>
	internal enum EntryFlags : byte
	{
		Text = 3,
		Terminal = 7,
		Leaf = 2,
		Marked = 128,
		Compound = 6,
		FullMask = 7,
		None = 0,
		Quoted = 64
	}

	/// <summary>
	/// One entry's name, flag byte, attribute byte and the buffer spans of its name and value.
	/// </summary>
	internal struct EntryRecord
	{
		internal NameRef Name;

		internal byte Padding;

		internal EntryFlags Flags;

		internal EntryAttributes Attributes;

		internal ParseSource.BufferPosition ValueSpan;

		internal ParseSource.BufferPosition NameSpan;

		/// <summary>
		/// Needs the kind to be exactly Terminal (7). IsStringTag only needs both low bits, so Text
		/// and Terminal both pass it.
		/// </summary>
		internal bool IsTerminal()
		{
			return this.Kind() == EntryFlags.Terminal;
		}

		internal bool IsStringTag()
		{
			return (byte)((byte)Flags & 3) == 3;
		}

		/// <summary>
		/// Both bits of 6 must be set, so Compound and Terminal pass.
		/// </summary>
		internal bool IsCompound()
		{
			return (byte)((byte)Flags & 6) == 6;
		}

		/// <summary>
		/// Both bits of 6 must be set. For example, Stride (6) and Hop (30) pass, while Step (2)
		/// and Mark (16) do not.
		/// </summary>
		internal bool IsAttributeSet()
		{
			return (byte)((byte)Attributes & 6) == 6;
		}

		/// <summary>
		/// Both bits of 24 must be set. For example, Tagged (24) and Tail (56) pass, while Block
		/// (48) does not.
		/// </summary>
		internal bool IsDeclared()
		{
			return (byte)((byte)Attributes & 24) == 24;
		}

		internal EntryFlags Kind()
		{
			return (EntryFlags)(byte)((byte)Flags & 7);
		}

		internal EntryAttributes GetAttributes()
		{
			return Attributes;
		}

		internal void SetAttributes(EntryAttributes attributes)
		{
			Attributes = attributes;
		}

		internal bool IsQuoted()
		{
			return (byte)((byte)Flags & 0x40) == 64;
		}

		/// <summary>
		/// Masking with 0xBF clears only the 0x40 bit, leaving the kind and Marked bits as they
		/// were.
		/// </summary>
		internal void SetQuoted(bool quoted)
		{
			byte value;
			if (!quoted)
			{
				value = (byte)((byte)Flags & 0xBF);
			}
			else
			{
				value = (byte)((byte)Flags | 0x40);
			}
			Flags = (EntryFlags)value;
		}

		internal bool IsMarked()
		{
			return (byte)((byte)Flags & 0x80) == 128;
		}

		/// <summary>
		/// Masking with 0x7F clears only the 0x80 bit.
		/// </summary>
		internal void SetMarked(bool marked)
		{
			byte value;
			if (!marked)
			{
				value = (byte)((byte)Flags & 0x7F);
			}
			else
			{
				value = (byte)((byte)Flags | 0x80);
			}
			Flags = (EntryFlags)value;
		}
	}

	/// <summary>
	/// Works on the value span of the entry at owner.CurrentEntry. That index must lie inside the
	/// entry range; after Reset it is -1, which would index out of the array.
	/// </summary>
	internal struct ValueAccessor
	{
		private TokenScanner owner;

		internal ValueAccessor(TokenScanner scanner)
		{
			this = default(ValueAccessor);
			owner = scanner;
		}

		internal int ValueLength()
		{
			return owner.FragmentLength(ref owner.EntryArray[owner.CurrentEntry].ValueSpan);
		}

		/// <summary>
		/// Reads through the shared TextCursor, so repeated calls continue where the last one
		/// stopped.
		/// </summary>
		internal int ReadValueInto(char[] buffer, int offset, int count)
		{
			return owner.ReadFragment(ref owner.EntryArray[owner.CurrentEntry].ValueSpan, ref owner.TextCursor, buffer, offset, count);
		}

		internal void SkipValue()
		{
			owner.TextCursor.MoveToStart(owner.EntryArray[owner.CurrentEntry].ValueSpan);
		}

		internal void WriteValueTo(ITextSink sink)
		{
			owner.WriteFragment(ref owner.EntryArray[owner.CurrentEntry].ValueSpan, sink);
		}

		internal string ReadValue(int limit)
		{
			return owner.GetFragmentText(ref owner.EntryArray[owner.CurrentEntry].ValueSpan, limit);
		}

		/// <summary>
		/// Rewinds the cursor after clearing so it no longer refers to text that was dropped.
		/// </summary>
		internal void ClearValue()
		{
			owner.EntryArray[owner.CurrentEntry].ValueSpan.Clear();
			this.SkipValue();
		}
	}

	/// <summary>
	/// Works on the value span of the frame at owner.CurrentFrame, reading through DetailCursor.
	/// </summary>
	internal struct DetailAccessor
	{
		private TokenScanner owner;

		internal DetailAccessor(TokenScanner scanner)
		{
			this = default(DetailAccessor);
			owner = scanner;
		}

		internal int DetailLength()
		{
			return owner.FragmentLength(ref owner.FrameArray[owner.CurrentFrame].ValueSpan);
		}

		internal int ReadDetailInto(char[] buffer, int offset, int count)
		{
			return owner.ReadFragment(ref owner.FrameArray[owner.CurrentFrame].ValueSpan, ref owner.DetailCursor, buffer, offset, count);
		}

		internal void SkipDetail()
		{
			owner.DetailCursor.MoveToStart(owner.FrameArray[owner.CurrentFrame].ValueSpan);
		}

		internal void WriteDetailTo(ITextSink sink)
		{
			owner.WriteFragment(ref owner.FrameArray[owner.CurrentFrame].ValueSpan, sink);
		}

		internal string ReadDetail(int limit)
		{
			return owner.GetFragmentText(ref owner.FrameArray[owner.CurrentFrame].ValueSpan, limit);
		}

		/// <summary>
		/// Delegates to MatchesFolded, whereas DetailMatches delegates to MatchesExactly.
		/// </summary>
		internal bool DetailEquals(string text)
		{
			return owner.MatchesFolded(ref owner.FrameArray[owner.CurrentFrame].ValueSpan, text);
		}

		internal bool DetailMatches(string text)
		{
			return owner.MatchesExactly(ref owner.FrameArray[owner.CurrentFrame].ValueSpan, text);
		}

		/// <summary>
		/// Drops the text through DropText, whereas ClearDetail clears the span itself. Both then
		/// rewind DetailCursor.
		/// </summary>
		internal void RemoveDetail()
		{
			owner.DropText(ref owner.FrameArray[owner.CurrentFrame].ValueSpan);
			this.SkipDetail();
		}

		internal void ClearDetail()
		{
			owner.FrameArray[owner.CurrentFrame].ValueSpan.Clear();
			this.SkipDetail();
		}
	}

	/// <summary>
	/// Enumerates entries using owner.CurrentEntry as its position. Any copy of this view, and each
	/// accessor, shares that position.
	/// </summary>
	internal struct EntryView
	{
		private TokenScanner owner;

		internal EntryView(TokenScanner scanner)
		{
			this = default(EntryView);
			owner = scanner;
		}

		internal int Count()
		{
			return owner.EntryEnd - owner.EntryStart;
		}

		/// <summary>
		/// Counts the entries in the range whose Marked bit is clear.
		/// </summary>
		internal int CountMarked()
		{
			int count = 0;
			int index = owner.EntryStart;
			while (true)
			{
				if (index >= owner.EntryEnd)
				{
					return count;
				}
				if (!owner.EntryArray[index].IsMarked())
				{
					count++;
				}
				index++;
			}
		}

		internal TreeCursor GetEnumerator()
		{
			return new TreeCursor(owner);
		}

		internal int Position()
		{
			return owner.CurrentEntry;
		}

		/// <summary>
		/// Positions on any index without a range check and rewinds both cursors to that entry's
		/// spans.
		/// </summary>
		internal TreeCursor this[int index]
		{
			get
			{
				owner.CurrentEntry = index;
				owner.TextCursor.MoveToStart(owner.EntryArray[index].ValueSpan);
				owner.ValueCursor.MoveToStart(owner.EntryArray[index].NameSpan);
				return new TreeCursor(owner);
			}
		}

		/// <summary>
		/// For example, with EntryStart 2 and EntryEnd 4, Reset gives 1, and MoveNext then yields 2
		/// (true), 3 (true) and 4 (false). Once at the end the index stays there. The cursors are
		/// not touched at EntryEnd, so slot EntryEnd is never read.
		/// </summary>
		internal bool MoveNext()
		{
			if (owner.CurrentEntry != owner.EntryEnd)
			{
				owner.CurrentEntry++;
				if (owner.CurrentEntry != owner.EntryEnd)
				{
					owner.TextCursor.MoveToStart(owner.EntryArray[owner.CurrentEntry].ValueSpan);
					owner.ValueCursor.MoveToStart(owner.EntryArray[owner.CurrentEntry].NameSpan);
				}
			}
			return owner.CurrentEntry != owner.EntryEnd;
		}

		internal void Reset()
		{
			owner.CurrentEntry = owner.EntryStart - 1;
		}

		internal EntryView AsEnumerable()
		{
			return this;
		}

		/// <summary>
		/// The first entry with an equal name wins. When nothing matches, the current position is
		/// left unchanged.
		/// </summary>
		internal bool FindByName(NameRef name)
		{
			for (int i = owner.EntryStart; i < owner.EntryEnd; i++)
			{
				if (owner.EntryArray[i].Name == name)
				{
					owner.CurrentEntry = i;
					owner.TextCursor.MoveToStart(owner.EntryArray[i].ValueSpan);
					owner.ValueCursor.MoveToStart(owner.EntryArray[i].NameSpan);
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Reads the current entry's name span through ValueCursor.
	/// </summary>
	internal struct NameAccessor
	{
		private TokenScanner owner;

		internal NameAccessor(TokenScanner scanner)
		{
			this = default(NameAccessor);
			owner = scanner;
		}

		internal int NameLength()
		{
			return owner.FragmentLength(ref owner.EntryArray[owner.CurrentEntry].NameSpan);
		}

		internal bool IsNameAvailable()
		{
			return owner.IsSingleSegment(ref owner.EntryArray[owner.CurrentEntry].NameSpan);
		}

		/// <summary>
		/// Covers only the first run of the name span, starting at HeadOffset with that run's
		/// length. It gives the whole name only when IsNameAvailable reports a single segment.
		/// </summary>
		internal CharSegment NameSlice()
		{
			return new CharSegment(owner.Chars, owner.EntryArray[owner.CurrentEntry].NameSpan.HeadOffset, owner.Runs[owner.EntryArray[owner.CurrentEntry].NameSpan.HeadRun].GetLength());
		}

		internal int ReadNameInto(char[] buffer, int offset, int count)
		{
			return owner.ReadFragment(ref owner.EntryArray[owner.CurrentEntry].NameSpan, ref owner.ValueCursor, buffer, offset, count);
		}

		internal void AdvanceName()
		{
			owner.ValueCursor.MoveToStart(owner.EntryArray[owner.CurrentEntry].NameSpan);
		}

		internal void WriteNameTo(ITextSink sink)
		{
			owner.WriteFragment(ref owner.EntryArray[owner.CurrentEntry].NameSpan, sink);
		}

		internal string ReadName(int limit)
		{
			return owner.GetFragmentText(ref owner.EntryArray[owner.CurrentEntry].NameSpan, limit);
		}

		internal bool NameEquals(string text)
		{
			return owner.MatchesFolded(ref owner.EntryArray[owner.CurrentEntry].NameSpan, text);
		}

		internal bool NameMatches(string text)
		{
			return owner.MatchesExactly(ref owner.EntryArray[owner.CurrentEntry].NameSpan, text);
		}

		internal void RemoveName()
		{
			owner.DropText(ref owner.EntryArray[owner.CurrentEntry].NameSpan);
			this.AdvanceName();
		}

		internal void ClearName()
		{
			owner.EntryArray[owner.CurrentEntry].NameSpan.Clear();
			this.AdvanceName();
		}
	}

	protected internal struct FrameRecord
	{
		internal FrameTag Tag;

		internal bool Active;

		internal ParseSource.BufferPosition NameSpan;

		internal ParseSource.BufferPosition ValueSpan;

		internal Annotation Info;

		internal FrameExtra Extra;

		internal bool GetActive()
		{
			return Active;
		}

		internal void SetActive(bool active)
		{
			Active = active;
		}

		// What the selector cursor (NodeCursor) reads the record by.
		internal bool IsActive() { return this.Active; }
	}

	/// <summary>
	/// Enumerates frames through owner.CurrentFrame, with the same end and reset behaviour as
	/// EntryView. Positioning rewinds both NameCursor and DetailCursor.
	/// </summary>
	internal struct FrameCollection
	{
		private TokenScanner owner;

		internal FrameCollection(TokenScanner scanner)
		{
			this = default(FrameCollection);
			owner = scanner;
		}

		internal int Count()
		{
			return owner.FrameEnd - owner.FrameStart;
		}

		/// <summary>
		/// Counts the frames in the range for which GetActive returns false.
		/// </summary>
		internal int CountActive()
		{
			int count = 0;
			int index = owner.FrameStart;
			while (true)
			{
				if (index >= owner.FrameEnd)
				{
					return count;
				}
				if (!owner.FrameArray[index].GetActive())
				{
					count++;
				}
				index++;
			}
		}

		internal NodeCursor GetEnumerator()
		{
			return new NodeCursor(owner);
		}

		internal int Position()
		{
			return owner.CurrentFrame;
		}

		internal NodeCursor this[int index]
		{
			get
			{
				owner.CurrentFrame = index;
				owner.NameCursor.MoveToStart(owner.FrameArray[index].NameSpan);
				owner.DetailCursor.MoveToStart(owner.FrameArray[index].ValueSpan);
				return new NodeCursor(owner);
			}
		}

		internal bool MoveNext()
		{
			if (owner.CurrentFrame != owner.FrameEnd)
			{
				owner.CurrentFrame++;
				if (owner.CurrentFrame != owner.FrameEnd)
				{
					owner.NameCursor.MoveToStart(owner.FrameArray[owner.CurrentFrame].NameSpan);
					owner.DetailCursor.MoveToStart(owner.FrameArray[owner.CurrentFrame].ValueSpan);
				}
			}
			return owner.CurrentFrame != owner.FrameEnd;
		}

		internal void Reset()
		{
			owner.CurrentFrame = owner.FrameStart - 1;
		}

		internal FrameCollection AsEnumerable()
		{
			return this;
		}

		/// <summary>
		/// The first frame with an equal tag wins. When nothing matches, the position is left
		/// unchanged.
		/// </summary>
		internal bool FindByTag(FrameTag tag)
		{
			for (int i = owner.FrameStart; i < owner.FrameEnd; i++)
			{
				if (owner.FrameArray[i].Tag == tag)
				{
					owner.CurrentFrame = i;
					owner.NameCursor.MoveToStart(owner.FrameArray[i].NameSpan);
					owner.DetailCursor.MoveToStart(owner.FrameArray[i].ValueSpan);
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Works on the current frame's name span, reading through NameCursor.
	/// </summary>
	internal struct PrimaryAccessor
	{
		private TokenScanner owner;

		internal PrimaryAccessor(TokenScanner scanner)
		{
			this = default(PrimaryAccessor);
			owner = scanner;
		}

		internal int PrimaryLength()
		{
			return owner.FragmentLength(ref owner.FrameArray[owner.CurrentFrame].NameSpan);
		}

		internal int ReadPrimaryInto(char[] buffer, int offset, int count)
		{
			return owner.ReadFragment(ref owner.FrameArray[owner.CurrentFrame].NameSpan, ref owner.NameCursor, buffer, offset, count);
		}

		internal void SkipPrimary()
		{
			owner.NameCursor.MoveToStart(owner.FrameArray[owner.CurrentFrame].NameSpan);
		}

		internal void WritePrimaryTo(ITextSink sink)
		{
			owner.WriteFragment(ref owner.FrameArray[owner.CurrentFrame].NameSpan, sink);
		}

		internal string ReadPrimary(int limit)
		{
			return owner.GetFragmentText(ref owner.FrameArray[owner.CurrentFrame].NameSpan, limit);
		}

		internal void ClearPrimary()
		{
			owner.FrameArray[owner.CurrentFrame].NameSpan.Clear();
			this.SkipPrimary();
		}
	}

	/// <summary>
	/// Is -1 after Reset, so an entry must be positioned before any accessor is used.
	/// </summary>
	internal int CurrentEntry;

	internal int CurrentFrame;

	internal ScanState State;

	internal ValueMode Kind;

	/// <summary>
	/// Together with EntryEnd this forms a half-open range. Count is EntryEnd minus EntryStart.
	/// </summary>
	internal int EntryStart;

	internal EntryRecord[] EntryArray;

	internal ParseSource.Cursor TextCursor;

	internal int EntryEnd;

	internal ParseSource.Cursor ValueCursor;

	internal ParseSource.Cursor DetailCursor;

	internal int FrameStart;

	internal FrameRecord[] FrameArray;

	internal ParseSource.Cursor NameCursor;

	internal int FrameEnd;

	/// <summary>
	/// Expects ch to be buffer[index]. Without a leading backslash, returns false and changes
	/// nothing. Otherwise index moves past the backslash. Up to six hex digits are read, bounded by
	/// limit, and one whitespace character after them is consumed. For example, "\41 x" yields
	/// 0x41, leaving index on 'x'. A control character or DEL after the backslash returns false,
	/// with ch and index already on that character. Any other character is returned as-is, and
	/// index moves past it.
	/// </summary>
	internal static bool TryUnescape(char[] buffer, int limit, ref char ch, ref int index)
	{
		if (ch != '\\')
		{
			return false;
		}
		index++;
		ch = buffer[index];
		RtfToken token = CharClass.GetClass(ch);
		int end = index + 6;
		if (end >= limit)
		{
			end = limit;
		}
		if (CharClass.IsHexDigit(token))
		{
			int value = 0;
			do
			{
				value <<= 4;
				value |= CharClass.HexValue(ch);
				index++;
				ch = buffer[index];
				token = CharClass.GetClass(ch);
			}
			while (index < end && CharClass.IsHexDigit(token));
			if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n' || ch == '\f')
			{
				index++;
			}
			ch = (char)value;
			return true;
		}
		if (ch < ' ' || ch == '\u007f')
		{
			return false;
		}
		ch = buffer[index++];
		return true;
	}

	/// <summary>
	/// Each character of Chars is unescaped and case-folded before being compared with text[i]. The
	/// text itself is not folded, so it must already be in folded form. Comparison starts at
	/// text[start].
	/// </summary>
	internal override bool MatchText(int position, string text, int start)
	{
		int i = start;
		while (i < text.Length)
		{
			char c = Chars[position];
			if (!TryUnescape(Chars, Chars.Length - 1, ref c, ref position))
			{
				position++;
			}
			if (CharClass.Fold(c) != text[i++])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Empties both ranges and sets both current indexes to -1, so a MoveNext after Reset lands on
	/// the first record.
	/// </summary>
	internal void Reset()
	{
		State = ScanState.Idle;
		Kind = ValueMode.Empty;
		EntryStart = EntryEnd = 0;
		CurrentEntry = -1;
		FrameStart = FrameEnd = 0;
		CurrentFrame = -1;
	}

	internal bool IsNameState()
	{
		return (byte)((byte)State & 3) == 3;
	}

	internal bool IsValueState()
	{
		return (byte)((byte)State & 6) == 6;
	}

	internal ScanState StateValue()
	{
		return State;
	}

	internal ValueMode KindValue()
	{
		return Kind;
	}

	internal EntryView Entries()
	{
		return new EntryView(this);
	}

	internal FrameCollection Frames()
	{
		return new FrameCollection(this);
	}

	internal Node AsReaderHandle()
	{
		return (Node)base.GetNodeKind();
	}
}
