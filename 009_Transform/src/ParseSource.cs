using System;
using System.Text;

/// <summary>
/// Base of the tokens the HTML and CSS tokenizers build: the characters they read (sm) and the runs
/// that describe them (so). A run is normal text, a character written as a reference, markup, or
/// characters to skip; a fragment is a range of runs (BufferPosition), a position is a run and an
/// offset in it (Cursor).
/// </summary>
internal abstract class ParseSource
{
	/// <summary>
	/// The characters the token was read from.
	/// </summary>
	internal char[] sm;

	internal SavedToken[] so;

	/// <summary>
	/// The whole token.
	/// </summary>
	internal BufferPosition i;

	/// <summary>
	/// The run being read.
	/// </summary>
	internal Cursor j;

	/// <summary>
	/// The kind of token.
	/// </summary>
	internal NodeBase ss;

	/// <summary>
	/// The token's argument.
	/// </summary>
	internal int sl;

	/// <summary>
	/// Empties the token.
	/// </summary>
	internal void b()
	{
		this.ss = (NodeBase)0;
		this.sl = 0;
		this.i.a(0, this.i.c);
		this.j.a(this.i);
	}

	internal NodeBase a()
	{
		return this.ss;
	}

	internal bool a(int position, string text, int start)
	{
		return this.MatchText(position, text, start);
	}

	/// <summary>
	/// Compares the characters from position with text from start on, case folded.
	/// </summary>
	internal virtual bool MatchText(int position, string text, int start)
	{
		for (int k = start; k < text.Length; k++)
		{
			if (CharClass.b(this.sm[position++]) != text[k])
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
		return (codePoint > 0xffff) ? CharClass.c(codePoint) : (char)codePoint;
	}

	internal static char GetSecondChar(int codePoint)
	{
		return (codePoint > 0xffff) ? CharClass.a(codePoint) : (char)codePoint;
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
		switch (this.so[run].e())
		{
		case Origin.d:
			return this.so[run].a();
		case Origin.b:
			return GetCharCount(this.so[run].d());
		default:
			return 0;
		}
	}

	/// <summary>
	/// Length of the text of a fragment.
	/// </summary>
	internal int e(ref BufferPosition fragment)
	{
		int length = 0;
		for (int run = fragment.st; run < fragment.su; run++)
		{
			length += this.TextLength(run);
		}
		return length;
	}

	/// <summary>
	/// Reads text of a fragment from position on; returns how many characters were read.
	/// </summary>
	internal int a(ref BufferPosition fragment, ref Cursor position, char[] buffer, int offset, int count)
	{
		int start = offset;
		while (count != 0 && position.d < fragment.su)
		{
			int read = this.h(ref position, buffer, offset, count);
			offset += read;
			count -= read;
			position.g += read;
			if (position.g >= this.TextLength(position.d))
			{
				position.b += this.so[position.d].a();
				position.d++;
				position.g = 0;
			}
		}
		return offset - start;
	}

	/// <summary>
	/// Reads text of the run at position, after the characters already read from it.
	/// </summary>
	internal int h(ref Cursor position, char[] buffer, int offset, int count)
	{
		int run = position.d;
		switch (this.so[run].e())
		{
		case Origin.d:
		{
			int length = Math.Min(count, this.so[run].a() - position.g);
			if (length <= 0)
			{
				return 0;
			}
			Array.Copy(this.sm, position.b + position.g, buffer, offset, length);
			return length;
		}
		case Origin.b:
			return CopyValue(this.so[run].d(), position.g, buffer, offset, count);
		default:
			return 0;
		}
	}

	/// <summary>
	/// Moves position to the next run of the token that holds text or markup; false at the end.
	/// </summary>
	internal bool ap(ref Cursor position)
	{
		while (position.d < this.i.su)
		{
			if (position.d >= 0 && position.g != int.MinValue)
			{
				position.b += this.so[position.d].a();
			}
			position.d++;
			position.g = 0;
			if (position.d < this.i.su && this.so[position.d].e() != Origin.a)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Writes the text of a fragment into sink.
	/// </summary>
	internal void a(ref BufferPosition fragment, ITextSink sink)
	{
		int offset = fragment.c;
		for (int run = fragment.st; run < fragment.su; run++)
		{
			if (this.so[run].e() == Origin.d)
			{
				sink.AppendChars(this.sm, offset, this.so[run].a());
			}
			else if (this.so[run].e() == Origin.b)
			{
				sink.Advance(this.so[run].d());
			}
			offset += this.so[run].a();
		}
	}

	/// <summary>
	/// The text of a fragment, up to limit characters.
	/// </summary>
	internal string a(ref BufferPosition fragment, int limit)
	{
		StringBuilder text = new StringBuilder();
		char[] two = new char[2];
		int offset = fragment.c;
		for (int run = fragment.st; run < fragment.su && text.Length < limit; run++)
		{
			if (this.so[run].e() == Origin.d)
			{
				text.Append(this.sm, offset, Math.Min(this.so[run].a(), limit - text.Length));
			}
			else if (this.so[run].e() == Origin.b)
			{
				text.Append(two, 0, CopyValue(this.so[run].d(), 0, two, 0, 2));
			}
			offset += this.so[run].a();
		}
		return text.ToString();
	}

	internal string an(ref BufferPosition fragment, int limit)
	{
		return this.a(ref fragment, limit);
	}

	/// <summary>
	/// The text of a fragment equals text, case folded.
	/// </summary>
	/// <summary>
	/// The fragment is one run of text in the buffer, readable as one segment.
	/// </summary>
	internal bool a(ref BufferPosition fragment)
	{
		return fragment.su == fragment.st + 1 && this.so[fragment.st].e() == Origin.d;
	}

	internal bool a(ref BufferPosition fragment, string text)
	{
		string value = this.a(ref fragment, text.Length + 1);
		if (value.Length != text.Length)
		{
			return false;
		}
		for (int k = 0; k < value.Length; k++)
		{
			if (CharClass.b(value[k]) != CharClass.b(text[k]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The text of a fragment equals text exactly.
	/// </summary>
	internal bool b(ref BufferPosition fragment, string text)
	{
		return this.a(ref fragment, text.Length + 1) == text;
	}

	/// <summary>
	/// Drops the text of a fragment.
	/// </summary>
	internal void b(ref BufferPosition fragment)
	{
		for (int run = fragment.st; run < fragment.su; run++)
		{
			this.so[run].a(Origin.a, EncodingKind.j, 0u, this.so[run].a(), 0);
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

		public void a(ITextSink sink)
		{
			this.token.a(ref this.token.i, sink);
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
			token.j.a(token.i);
			token.j.d--;
			token.j.g = int.MinValue;
		}

		/// <summary>
		/// The enumerator stands on a run of the token.
		/// </summary>
		public bool h()
		{
			return this.token.j.d >= this.token.i.st && this.token.j.d < this.token.i.su;
		}

		/// <summary>
		/// Steps to the next run; with skipInvalid, past the runs that are no part of the text (the
		/// gaps). False at the end.
		/// </summary>
		public bool a(bool skipInvalid)
		{
			ref Cursor position = ref this.token.j;
			while (position.d < this.token.i.su)
			{
				if (position.d >= this.token.i.st && position.g != int.MinValue)
				{
					position.b += this.token.so[position.d].a();
				}
				position.d++;
				position.g = 0;
				if (position.d >= this.token.i.su)
				{
					break;
				}
				if (!skipInvalid || this.token.so[position.d].e() != Origin.a)
				{
					return true;
				}
			}
			return false;
		}

		public ElementToken d()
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

		public int e(char[] buffer, int offset, int count)
		{
			return this.source.a(ref this.source.i, ref this.source.j, buffer, offset, count);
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

		public void a(Origin kind, EncodingKind type, uint flags, int length, int value)
		{
			this.kind = kind;
			this.type = type;
			this.flags = flags;
			this.length = length;
			this.value = value;
		}

		public int a()
		{
			return this.length;
		}

		public EncodingKind b()
		{
			return this.type;
		}

		public uint c()
		{
			return this.flags;
		}

		public int d()
		{
			return this.value;
		}

		public Origin e()
		{
			return this.kind;
		}
	}

	/// <summary>
	/// A range of runs: head run st, end run su, and c the offset in the buffer of the head run.
	/// </summary>
	internal struct BufferPosition
	{
		public int st;

		public int su;

		public int c;

		public void a(int run, int offset)
		{
			this.st = this.su = run;
			this.c = offset;
		}

		/// <summary>
		/// Takes the value of another fragment.
		/// </summary>
		public void a(BufferPosition other)
		{
			this.st = other.st;
			this.su = other.su;
			this.c = other.c;
		}

		public void b()
		{
			this.su = this.st;
		}

		public bool IsEmpty()
		{
			return this.su == this.st;
		}

		/// <summary>
		/// The fragment is empty (009 letter).
		/// </summary>
		public bool a()
		{
			return this.IsEmpty();
		}
	}

	/// <summary>
	/// A place in the runs: run d, whose characters start at b in the buffer, g of them read.
	/// </summary>
	internal struct Cursor
	{
		public int d;

		public int b;

		public int g;

		/// <summary>
		/// Goes to the start of a fragment, before its first run.
		/// </summary>
		public void a(BufferPosition fragment)
		{
			this.d = fragment.st;
			this.b = fragment.c;
			this.g = 0;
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

		public RunWalker d()
		{
			this.source.j.a(this.source.i);
			this.source.j.d--;
			this.source.j.g = int.MinValue;
			this.started = false;
			return this;
		}

		public bool e()
		{
			if (!this.started)
			{
				this.started = true;
				ref Cursor position = ref this.source.j;
				position.d++;
				position.g = 0;
				while (position.d < this.source.i.su && this.source.so[position.d].e() == Origin.a)
				{
					position.b += this.source.so[position.d].a();
					position.d++;
				}
				return position.d < this.source.i.su;
			}
			return this.source.ap(ref this.source.j);
		}

		public ElementToken c()
		{
			return new ElementToken(this.source);
		}
	}
}
