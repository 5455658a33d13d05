using System;
using System.Text;

/// <summary>
/// Base of the tokens the HTML and CSS tokenizers build: the characters they read (Chars) and the runs
/// that describe them (Runs). A run is normal text, a character written as a reference, markup, or
/// characters to skip; a fragment is a range of runs (BufferPosition), a position is a run and an
/// offset in it (Cursor).
/// </summary>
internal abstract class ParseSource
{
	/// <summary>
	/// The characters the token was read from.
	/// </summary>
	internal char[] Chars;

	internal SavedToken[] Runs;

	/// <summary>
	/// The whole token.
	/// </summary>
	internal BufferPosition TokenRange;

	/// <summary>
	/// The run being read.
	/// </summary>
	internal Cursor ReadCursor;

	/// <summary>
	/// The kind of token.
	/// </summary>
	internal NodeBase NodeKind;

	/// <summary>
	/// The token's argument.
	/// </summary>
	internal int Argument;

	/// <summary>
	/// Empties the token.
	/// </summary>
	internal void Clear()
	{
		this.NodeKind = (NodeBase)0;
		this.Argument = 0;
		this.TokenRange.Start(0, this.TokenRange.HeadOffset);
		this.ReadCursor.MoveToStart(this.TokenRange);
	}

	internal NodeBase GetNodeKind()
	{
		return this.NodeKind;
	}

	/// <summary>
	/// Compares the characters from position with text from start on, case folded.
	/// </summary>
	internal virtual bool MatchText(int position, string text, int start)
	{
		for (int k = start; k < text.Length; k++)
		{
			if (CharClass.Fold(this.Chars[position++]) != text[k])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Number of characters a code point takes.
	/// </summary>
	internal static int GetCharCount(int codePoint)
	{
		return (codePoint > 0xffff) ? 2 : 1;
	}

	internal static int a(int codePoint)
	{
		return GetCharCount(codePoint);
	}

	internal static char GetFirstChar(int codePoint)
	{
		return (codePoint > 0xffff) ? CharClass.HighSurrogate(codePoint) : (char)codePoint;
	}

	internal static char GetSecondChar(int codePoint)
	{
		return (codePoint > 0xffff) ? CharClass.LowSurrogate(codePoint) : (char)codePoint;
	}

	/// <summary>
	/// The text of a run that holds a character by value.
	/// </summary>
	private static int CopyValue(int value, int skip, char[] buffer, int offset, int count)
	{
		int length = GetCharCount(value);
		int written = 0;
		for (int k = skip; k < length && written < count; k++)
		{
			buffer[offset + written++] = (k == 0) ? GetFirstChar(value) : GetSecondChar(value);
		}
		return written;
	}

	/// <summary>
	/// Number of characters of text in a run.
	/// </summary>
	internal int TextLength(int run)
	{
		switch (this.Runs[run].GetOrigin())
		{
		case Origin.d:
			return this.Runs[run].GetLength();
		case Origin.b:
			return GetCharCount(this.Runs[run].GetValue());
		default:
			return 0;
		}
	}

	/// <summary>
	/// Length of the text of a fragment.
	/// </summary>
	internal int FragmentLength(ref BufferPosition fragment)
	{
		int length = 0;
		for (int run = fragment.HeadRun; run < fragment.EndRun; run++)
		{
			length += this.TextLength(run);
		}
		return length;
	}

	/// <summary>
	/// Reads text of a fragment from position on; returns how many characters were read.
	/// </summary>
	internal int ReadFragment(ref BufferPosition fragment, ref Cursor position, char[] buffer, int offset, int count)
	{
		int start = offset;
		while (count != 0 && position.RunIndex < fragment.EndRun)
		{
			int read = this.ReadRun(ref position, buffer, offset, count);
			offset += read;
			count -= read;
			position.ReadCount += read;
			if (position.ReadCount >= this.TextLength(position.RunIndex))
			{
				position.RunStart += this.Runs[position.RunIndex].GetLength();
				position.RunIndex++;
				position.ReadCount = 0;
			}
		}
		return offset - start;
	}

	/// <summary>
	/// Reads text of the run at position, after the characters already read from it.
	/// </summary>
	internal int ReadRun(ref Cursor position, char[] buffer, int offset, int count)
	{
		int run = position.RunIndex;
		switch (this.Runs[run].GetOrigin())
		{
		case Origin.d:
		{
			int length = Math.Min(count, this.Runs[run].GetLength() - position.ReadCount);
			if (length <= 0)
			{
				return 0;
			}
			Array.Copy(this.Chars, position.RunStart + position.ReadCount, buffer, offset, length);
			return length;
		}
		case Origin.b:
			return CopyValue(this.Runs[run].GetValue(), position.ReadCount, buffer, offset, count);
		default:
			return 0;
		}
	}

	/// <summary>
	/// Moves position to the next run of the token that holds text or markup; false at the end.
	/// </summary>
	internal bool NextRun(ref Cursor position)
	{
		while (position.RunIndex < this.TokenRange.EndRun)
		{
			if (position.RunIndex >= 0 && position.ReadCount != int.MinValue)
			{
				position.RunStart += this.Runs[position.RunIndex].GetLength();
			}
			position.RunIndex++;
			position.ReadCount = 0;
			if (position.RunIndex < this.TokenRange.EndRun && this.Runs[position.RunIndex].GetOrigin() != Origin.a)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Writes the text of a fragment into sink.
	/// </summary>
	internal void WriteFragment(ref BufferPosition fragment, ITextSink sink)
	{
		int offset = fragment.HeadOffset;
		for (int run = fragment.HeadRun; run < fragment.EndRun; run++)
		{
			if (this.Runs[run].GetOrigin() == Origin.d)
			{
				sink.AppendChars(this.Chars, offset, this.Runs[run].GetLength());
			}
			else if (this.Runs[run].GetOrigin() == Origin.b)
			{
				sink.Advance(this.Runs[run].GetValue());
			}
			offset += this.Runs[run].GetLength();
		}
	}

	/// <summary>
	/// The text of a fragment, up to limit characters.
	/// </summary>
	internal string GetFragmentText(ref BufferPosition fragment, int limit)
	{
		StringBuilder text = new StringBuilder();
		char[] two = new char[2];
		int offset = fragment.HeadOffset;
		for (int run = fragment.HeadRun; run < fragment.EndRun && text.Length < limit; run++)
		{
			if (this.Runs[run].GetOrigin() == Origin.d)
			{
				text.Append(this.Chars, offset, Math.Min(this.Runs[run].GetLength(), limit - text.Length));
			}
			else if (this.Runs[run].GetOrigin() == Origin.b)
			{
				text.Append(two, 0, CopyValue(this.Runs[run].GetValue(), 0, two, 0, 2));
			}
			offset += this.Runs[run].GetLength();
		}
		return text.ToString();
	}

	/// <summary>
	/// The text of a fragment equals text, case folded.
	/// </summary>
	/// <summary>
	/// The fragment is one run of text in the buffer, readable as one segment.
	/// </summary>
	internal bool IsSingleSegment(ref BufferPosition fragment)
	{
		return fragment.EndRun == fragment.HeadRun + 1 && this.Runs[fragment.HeadRun].GetOrigin() == Origin.d;
	}

	internal bool MatchesFolded(ref BufferPosition fragment, string text)
	{
		string value = this.GetFragmentText(ref fragment, text.Length + 1);
		if (value.Length != text.Length)
		{
			return false;
		}
		for (int k = 0; k < value.Length; k++)
		{
			if (CharClass.Fold(value[k]) != CharClass.Fold(text[k]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The text of a fragment equals text exactly.
	/// </summary>
	internal bool MatchesExactly(ref BufferPosition fragment, string text)
	{
		return this.GetFragmentText(ref fragment, text.Length + 1) == text;
	}

	/// <summary>
	/// Drops the text of a fragment.
	/// </summary>
	internal void DropText(ref BufferPosition fragment)
	{
		for (int run = fragment.HeadRun; run < fragment.EndRun; run++)
		{
			this.Runs[run].Set(Origin.a, EncodingKind.j, 0u, this.Runs[run].GetLength(), 0);
		}
	}

	/// <summary>
	/// A reader of the whole token's text.
	/// </summary>
	internal ChildRef am()
	{
		return new ChildRef(this);
	}

	/// <summary>
	/// The text of the token.
	/// </summary>
	internal struct TokenText
	{
		private ParseSource token;

		internal TokenText(ParseSource token)
		{
			this.token = token;
		}

		public void WriteTo(ITextSink sink)
		{
			this.token.WriteFragment(ref this.token.TokenRange, sink);
		}
	}

	/// <summary>
	/// The runs of the token, one at a time, with a step over white space.
	/// </summary>
	internal struct RunReader
	{
		private ParseSource token;

		internal RunReader(ParseSource token)
		{
			this.token = token;
			token.ReadCursor.MoveToStart(token.TokenRange);
			token.ReadCursor.RunIndex--;
			token.ReadCursor.ReadCount = int.MinValue;
		}

		/// <summary>
		/// The enumerator stands on a run of the token.
		/// </summary>
		public bool IsOnRun()
		{
			return this.token.ReadCursor.RunIndex >= this.token.TokenRange.HeadRun && this.token.ReadCursor.RunIndex < this.token.TokenRange.EndRun;
		}

		/// <summary>
		/// Steps to the next run; with skipInvalid, past the runs that are no part of the text (the
		/// gaps). False at the end.
		/// </summary>
		public bool MoveNext(bool skipInvalid)
		{
			ref Cursor position = ref this.token.ReadCursor;
			while (position.RunIndex < this.token.TokenRange.EndRun)
			{
				if (position.RunIndex >= this.token.TokenRange.HeadRun && position.ReadCount != int.MinValue)
				{
					position.RunStart += this.token.Runs[position.RunIndex].GetLength();
				}
				position.RunIndex++;
				position.ReadCount = 0;
				if (position.RunIndex >= this.token.TokenRange.EndRun)
				{
					break;
				}
				if (!skipInvalid || this.token.Runs[position.RunIndex].GetOrigin() != Origin.a)
				{
					return true;
				}
			}
			return false;
		}

		public ElementToken Current()
		{
			return new ElementToken(this.token);
		}
	}

	internal struct ChildRef
	{
		private ParseSource source;

		internal ChildRef(ParseSource source)
		{
			this.source = source;
		}

		public int Read(char[] buffer, int offset, int count)
		{
			return this.source.ReadFragment(ref this.source.TokenRange, ref this.source.ReadCursor, buffer, offset, count);
		}
	}

	/// <summary>
	/// One run: its kind, its text type, flags, its length in the buffer and its value.
	/// </summary>
	internal struct SavedToken
	{
		private Origin kind;

		private EncodingKind type;

		private uint flags;

		private int length;

		private int value;

		public void Set(Origin kind, EncodingKind type, uint flags, int length, int value)
		{
			this.kind = kind;
			this.type = type;
			this.flags = flags;
			this.length = length;
			this.value = value;
		}

		public int GetLength()
		{
			return this.length;
		}

		public EncodingKind GetEncodingKind()
		{
			return this.type;
		}

		public uint GetFlags()
		{
			return this.flags;
		}

		public int GetValue()
		{
			return this.value;
		}

		public Origin GetOrigin()
		{
			return this.kind;
		}
	}

	/// <summary>
	/// A range of runs: HeadRun, EndRun, and HeadOffset, the offset in the buffer of the head run.
	/// </summary>
	internal struct BufferPosition
	{
		public int HeadRun;

		public int EndRun;

		public int HeadOffset;

		public void Start(int run, int offset)
		{
			this.HeadRun = this.EndRun = run;
			this.HeadOffset = offset;
		}

		/// <summary>
		/// Takes the value of another fragment.
		/// </summary>
		public void CopyFrom(BufferPosition other)
		{
			this.HeadRun = other.HeadRun;
			this.EndRun = other.EndRun;
			this.HeadOffset = other.HeadOffset;
		}

		public void Clear()
		{
			this.EndRun = this.HeadRun;
		}

		public bool IsEmpty()
		{
			return this.EndRun == this.HeadRun;
		}
	}

	/// <summary>
	/// A place in the runs: run RunIndex, whose characters start at RunStart in the buffer, ReadCount
	/// of them read.
	/// </summary>
	internal struct Cursor
	{
		public int RunIndex;

		public int RunStart;

		public int ReadCount;

		/// <summary>
		/// Goes to the start of a fragment, before its first run.
		/// </summary>
		public void MoveToStart(BufferPosition fragment)
		{
			this.RunIndex = fragment.HeadRun;
			this.RunStart = fragment.HeadOffset;
			this.ReadCount = 0;
		}
	}

	/// <summary>
	/// Walks the runs of a token's text.
	/// </summary>
	internal struct RunWalker
	{
		private ParseSource source;

		private bool started;

		internal RunWalker(ParseSource source)
		{
			this.source = source;
			this.started = false;
		}

		public RunWalker Rewind()
		{
			this.source.ReadCursor.MoveToStart(this.source.TokenRange);
			this.source.ReadCursor.RunIndex--;
			this.source.ReadCursor.ReadCount = int.MinValue;
			this.started = false;
			return this;
		}

		public bool MoveNext()
		{
			if (!this.started)
			{
				this.started = true;
				ref Cursor position = ref this.source.ReadCursor;
				position.RunIndex++;
				position.ReadCount = 0;
				while (position.RunIndex < this.source.TokenRange.EndRun && this.source.Runs[position.RunIndex].GetOrigin() == Origin.a)
				{
					position.RunStart += this.source.Runs[position.RunIndex].GetLength();
					position.RunIndex++;
				}
				return position.RunIndex < this.source.TokenRange.EndRun;
			}
			return this.source.NextRun(ref this.source.ReadCursor);
		}

		public ElementToken Current()
		{
			return new ElementToken(this.source);
		}
	}
}
