using System;
using System.Text;

/// <summary>
/// The HTML tokenizer: reads characters from a ChunkReader and hands out one token at a time
/// (CreateEncoder, then Options for the token): text with its runs (words, white space, entities
/// decoded), tags with their names and attributes, comments and declarations, encoding changes
/// found in a meta tag, and the end of input. The token is built by the joined TextScanner. The
/// syntax followed is that of HTML 4.01 as browsers read it: a '&lt;' that does not start markup
/// is text, the content of script, style, xmp and listing is text up to its end tag, plaintext
/// runs to the end, and textarea and title hold text with entities but no tags.
/// ctor: (input, detect the encoding from a meta tag, the whole input is plain text, runs per
/// token, attributes per tag, test mode).
/// </summary>
internal class HtmlTokenizer : HtmlTokenSource, IAutoFlushable, IDisposable
{
	/// <summary>
	/// Run flags of the markup around names and values; such runs are not text.
	/// </summary>
	private const uint MarkupRun = 0x02000000u;

	private const int MaxTextRun = 4096;

	private ChunkReader input;

	private bool detectEncoding;

	private bool plainText;

	private TextScanner scanner;

	private HtmlToken token;

	private char[] buffer;

	private int start;

	private int current;

	private int end;

	private int consumed;

	private bool endOfFile;

	private bool done;

	private IAutoFlushable restartConsumer;

	/// <summary>
	/// The tag whose content is read as text up to its end tag (script, style...); 0 for none.
	/// </summary>
	private TagKind literalTag;

	private bool literalEntities;

	private bool encodingChecked;

	private int pendingCodePage;

	private bool restarted;

	public HtmlTokenizer(ChunkReader input, bool detectEncoding, bool plainText, int maxRuns, int maxAttributes, bool testMode)
	{
		this.input = input;
		this.detectEncoding = detectEncoding;
		this.plainText = plainText;
		this.scanner = new TextScanner(null, Math.Max(maxRuns, 512), Math.Max(maxAttributes, 64), false);
		this.token = this.scanner.Document();
		this.input.Visit(this);
	}

	public HtmlTokenizer(WriterState input, bool detectEncoding, bool plainText, int maxRuns, int maxAttributes, bool testMode)
		: this((ChunkReader)input, detectEncoding, plainText, maxRuns, maxAttributes, testMode)
	{
	}

	public override void Initialize(IAutoFlushable consumer)
	{
		this.restartConsumer = consumer;
	}

	public override HtmlToken Options()
	{
		return this.token;
	}

	/// <summary>
	/// Starts over on new text (the head or tail an injection writes); plainText as in the ctor.
	/// </summary>
	public void Restart(string text, bool plainText)
	{
		TextBuffer source = this.input as TextBuffer;
		if (source == null)
		{
			source = new TextBuffer(text);
			this.input = source;
		}
		else
		{
			source.SetText(text);
		}
		this.plainText = plainText;
		this.buffer = null;
		this.start = this.current = this.end = this.consumed = 0;
		this.endOfFile = false;
		this.done = false;
		this.literalTag = 0;
	}

	/// <summary>
	/// The next token; 0 when the input has no more characters yet (a push source).
	/// </summary>
	public override ParserEvent CreateEncoder()
	{
		if (this.consumed != 0)
		{
			this.input.Advance(this.consumed);
			this.start += this.consumed;
			this.consumed = 0;
		}
		this.scanner.Flush();
		this.ResetToken();
		if (this.done)
		{
			return this.Finish(ParserEvent.b);
		}
		if (this.pendingCodePage != 0)
		{
			int codePage = this.pendingCodePage;
			this.pendingCodePage = 0;
			this.token.Argument = codePage;
			return this.Finish(ParserEvent.a);
		}
		while (true)
		{
			if (this.buffer == null || this.start >= this.end)
			{
				if (this.endOfFile)
				{
					this.done = true;
					return this.Finish(ParserEvent.b);
				}
				if (!this.Fill())
				{
					return (ParserEvent)0;
				}
				continue;
			}
			int length;
			ParserEvent kind = this.Scan(out length);
			if (kind != 0)
			{
				this.consumed = length;
				return kind;
			}
			// The token runs past the characters read so far.
			if (this.endOfFile)
			{
				this.done = true;
				return this.Finish(ParserEvent.b);
			}
			if (!this.Fill())
			{
				return (ParserEvent)0;
			}
		}
	}

	private void ResetToken()
	{
		this.token.ResetEntries();
		this.token.EndTag = false;
		this.token.CurrentName = FrameTag.Unknown;
		this.token.CodeInfo = this.token.ActiveCodeInfo = 0;
		this.token.Mode = HtmlToken.ScanMode.Idle;
		this.token.Flags = HtmlToken.StateFlags.None;
		this.token.NameCursor.Clear();
		this.token.ValueCursor.Clear();
	}

	private ParserEvent Finish(ParserEvent kind)
	{
		this.scanner.SetSource(this.buffer ?? new char[1], this.start);
		this.scanner.Begin(this.start);
		return this.scanner.ConvertToTokenWithCount(kind, this.token.Argument);
	}

	/// <summary>
	/// Reads more characters; false when none came.
	/// </summary>
	private bool Fill()
	{
		int oldEnd = this.end - this.start;
		this.current = this.start;
		bool progress = this.input.ReadChunk(ref this.buffer, ref this.start, ref this.current, ref this.end);
		if (this.input.IsEndReached())
		{
			this.endOfFile = true;
		}
		if (this.buffer == null)
		{
			this.buffer = new char[1];
			this.start = this.end = 0;
		}
		return progress && (this.end - this.start > oldEnd || this.endOfFile);
	}

	private char At(int position)
	{
		return (position < this.end) ? this.buffer[position] : '\0';
	}

	private static bool IsSpace(char ch)
	{
		return ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n' || ch == '\f';
	}

	private static bool IsNameStart(char ch)
	{
		return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z');
	}

	private static bool IsNameChar(char ch)
	{
		return ch > ' ' && ch != '>' && ch != '/' && ch != '=' && ch != '<' && ch != '"' && ch != '\'' && ch != '\0';
	}

	/// <summary>
	/// Scans the token at start; 0 when it needs more input (and the input has more).
	/// </summary>
	private ParserEvent Scan(out int length)
	{
		length = 0;
		int position = this.start;
		if (this.plainText)
		{
			return this.ScanText(position, false, true, out length);
		}
		if (this.literalTag != 0)
		{
			return this.ScanLiteral(out length);
		}
		if (this.buffer[position] == '<')
		{
			ParserEvent markup = this.ScanMarkup(out length);
			if (markup != 0 || length < 0)
			{
				if (length < 0)
				{
					length = 0;
					return 0;
				}
				return markup;
			}
		}
		return this.ScanText(position, true, true, out length);
	}

	/// <summary>
	/// Does a '&lt;' at position start markup (a tag, a comment, a declaration)?
	/// </summary>
	private bool StartsMarkup(int position)
	{
		char next = this.At(position + 1);
		return IsNameStart(next) || next == '!' || next == '?' || (next == '/' && IsNameStart(this.At(position + 2)));
	}

	/// <summary>
	/// A text token from position: up to markup (tags true), the end of the characters read, or
	/// the run limit.
	/// </summary>
	private ParserEvent ScanText(int position, bool tags, bool entities, out int length)
	{
		length = 0;
		this.scanner.SetSource(this.buffer, this.start);
		this.scanner.Begin(position);
		int runs = 0;
		while (position < this.end && runs < 400 && position - this.start < 16384)
		{
			char ch = this.buffer[position];
			if (ch == '<' && tags && position > this.start && (this.StartsMarkup(position) || this.NeedsMore(position + 3)))
			{
				break;
			}
			if (ch == '<' && tags && position == this.start && this.NeedsMore(position + 3))
			{
				return 0;
			}
			int runEnd = position + 1;
			if (ch == ' ' || ch == '\t' || ch == '\f')
			{
				while (runEnd < this.end && this.buffer[runEnd] == ch)
				{
					runEnd++;
				}
				if (runEnd == this.end && !this.endOfFile)
				{
					break;
				}
				this.AddRun((ch == ' ') ? EncodingKind.h : ((ch == '\t') ? EncodingKind.i : EncodingKind.c), position, runEnd);
			}
			else if (ch == '\r' || ch == '\n')
			{
				if (ch == '\r')
				{
					if (runEnd == this.end && !this.endOfFile)
					{
						break;
					}
					if (this.At(runEnd) == '\n')
					{
						runEnd++;
					}
				}
				this.AddRun(EncodingKind.f, position, runEnd);
			}
			else if (ch == '&' && entities)
			{
				int codePoint;
				int entityEnd;
				int result = this.ReadEntity(position, out codePoint, out entityEnd);
				if (result < 0)
				{
					break;
				}
				if (result == 0)
				{
					this.AddRun(EncodingKind.a, position, runEnd);
				}
				else
				{
					runEnd = entityEnd;
					if (!this.scanner.WriteRun(1, position))
					{
						break;
					}
					this.scanner.WriteValue((codePoint == 0xA0) ? EncodingKind.e : EncodingKind.a, position, runEnd, codePoint);
				}
			}
			else if (ch == '\u00A0')
			{
				while (runEnd < this.end && this.buffer[runEnd] == '\u00A0')
				{
					runEnd++;
				}
				this.AddRun(EncodingKind.e, position, runEnd);
			}
			else
			{
				while (runEnd < this.end && runEnd - position < MaxTextRun)
				{
					char next = this.buffer[runEnd];
					if (IsSpace(next) || next == '\u00A0' || (next == '&' && entities) || (next == '<' && tags) || next == '\0')
					{
						break;
					}
					runEnd++;
				}
				if (ch == '\0' && runEnd == position + 1)
				{
					// A NUL character is dropped.
					if (!this.scanner.WriteRun(0, runEnd))
					{
						break;
					}
					position = runEnd;
					runs++;
					continue;
				}
				if (runEnd == this.end && !this.endOfFile && position > this.start)
				{
					break;
				}
				this.AddRun(EncodingKind.a, position, runEnd);
			}
			position = runEnd;
			runs++;
		}
		if (position == this.start)
		{
			return 0;
		}
		length = position - this.start;
		return this.scanner.ConvertToToken(ParserEvent.j);
	}

	/// <summary>
	/// True when fewer than count characters are read and more may come.
	/// </summary>
	private bool NeedsMore(int position)
	{
		return position > this.end && !this.endOfFile;
	}

	private void AddRun(EncodingKind kind, int start, int end)
	{
		if (this.scanner.WriteRun(1, start))
		{
			this.scanner.WriteNode(kind, start, end);
		}
	}

	private void AddMarkup(int start, int end)
	{
		if (end > start && this.scanner.WriteRun(1, start))
		{
			this.scanner.Emit(Origin.e, EncodingKind.j, MarkupRun, start, end, 0);
		}
	}

	/// <summary>
	/// A character reference at position ("&amp;amp;", "&amp;#38;", "&amp;#x26;"): 1 with its
	/// character, 0 when it is not one (the '&amp;' is text), -1 when more input is needed.
	/// </summary>
	private int ReadEntity(int position, out int codePoint, out int entityEnd)
	{
		codePoint = 0;
		entityEnd = position + 1;
		int p = position + 1;
		if (this.At(p) == '#')
		{
			p++;
			bool hex = this.At(p) == 'x' || this.At(p) == 'X';
			if (hex)
			{
				p++;
			}
			int digitsStart = p;
			long value = 0;
			while (p < this.end && (hex ? Uri.IsHexDigit(this.buffer[p]) : char.IsDigit(this.buffer[p])) && p - digitsStart < 8)
			{
				value = value * (hex ? 16 : 10) + (hex ? Convert.ToInt32(this.buffer[p].ToString(), 16) : this.buffer[p] - '0');
				p++;
			}
			if (p == this.end && !this.endOfFile)
			{
				return -1;
			}
			if (p == digitsStart)
			{
				return 0;
			}
			if (this.At(p) == ';')
			{
				p++;
			}
			if (value == 0 || value > 0x10FFFF || (value >= 0xD800 && value <= 0xDFFF))
			{
				value = 0xFFFD;
			}
			else if (value >= 0x80 && value <= 0x9F)
			{
				// References to C1 controls mean the Windows-1252 characters of those codes.
				byte[] single = new byte[] { (byte)value };
				string mapped = Encoding.GetEncoding(1252).GetString(single);
				if (mapped.Length == 1)
				{
					value = mapped[0];
				}
			}
			codePoint = (int)value;
			entityEnd = p;
			return 1;
		}
		int nameStart = p;
		while (p < this.end && p - nameStart <= EntityTable.MaxLength && ((this.buffer[p] >= 'a' && this.buffer[p] <= 'z') || (this.buffer[p] >= 'A' && this.buffer[p] <= 'Z') || (this.buffer[p] >= '0' && this.buffer[p] <= '9')))
		{
			p++;
		}
		if (p == this.end && !this.endOfFile && p - nameStart <= EntityTable.MaxLength)
		{
			return -1;
		}
		int found = EntityTable.Find(this.buffer, nameStart, p - nameStart);
		if (found < 0)
		{
			return 0;
		}
		if (this.At(p) == ';')
		{
			p++;
		}
		codePoint = found;
		entityEnd = p;
		return 1;
	}

	/// <summary>
	/// A tag, comment or declaration at start; 0 with length 0 when the '&lt;' is text, 0 with
	/// length -1 when more input is needed.
	/// </summary>
	private ParserEvent ScanMarkup(out int length)
	{
		length = 0;
		int position = this.start;
		char next = this.At(position + 1);
		if (this.NeedsMore(position + 2))
		{
			length = -1;
			return 0;
		}
		if (next == '!')
		{
			if (this.At(position + 2) == '-' && this.At(position + 3) == '-')
			{
				return this.ScanSpecial(position, 4, "-->", FrameTag.c, out length);
			}
			if (this.NeedsMore(position + 4))
			{
				length = -1;
				return 0;
			}
			bool doctype = this.end - position > 9 && string.Compare(new string(this.buffer, position + 2, 7), "DOCTYPE", StringComparison.OrdinalIgnoreCase) == 0;
			return this.ScanSpecial(position, 2, ">", doctype ? FrameTag.a : FrameTag.b, out length);
		}
		if (next == '?')
		{
			return this.ScanSpecial(position, 2, ">", FrameTag.b, out length);
		}
		bool endTag = next == '/';
		if (!IsNameStart(endTag ? this.At(position + 2) : next))
		{
			if (endTag && this.NeedsMore(position + 3))
			{
				length = -1;
			}
			return 0;
		}
		// The whole tag must be read: find its '>' outside quotes.
		int close = this.FindTagEnd(position + (endTag ? 2 : 1));
		if (close < 0)
		{
			if (!this.endOfFile)
			{
				length = -1;
				return 0;
			}
			close = this.end;
		}
		return this.BuildTag(position, close, endTag, out length);
	}

	/// <summary>
	/// The position after the '>' that closes the tag begun at from; -1 when it is not read yet.
	/// </summary>
	private int FindTagEnd(int from)
	{
		char quote = '\0';
		bool afterEquals = false;
		for (int p = from; p < this.end; p++)
		{
			char ch = this.buffer[p];
			if (quote != '\0')
			{
				if (ch == quote)
				{
					quote = '\0';
				}
				continue;
			}
			if (ch == '>')
			{
				return p + 1;
			}
			if ((ch == '"' || ch == '\'') && afterEquals)
			{
				quote = ch;
			}
			if (ch == '=')
			{
				afterEquals = true;
			}
			else if (!IsSpace(ch))
			{
				afterEquals = false;
			}
		}
		return -1;
	}

	/// <summary>
	/// A comment or declaration: markup prefix, its text, and the closing text.
	/// </summary>
	private ParserEvent ScanSpecial(int position, int prefix, string closing, FrameTag name, out int length)
	{
		length = 0;
		int contentStart = position + prefix;
		int close = -1;
		for (int p = contentStart; p + closing.Length <= this.end; p++)
		{
			if (this.buffer[p] == closing[0] && string.CompareOrdinal(new string(this.buffer, p, closing.Length), closing) == 0)
			{
				close = p;
				break;
			}
		}
		if (close < 0 && !this.endOfFile)
		{
			length = -1;
			return 0;
		}
		int contentEnd = (close < 0) ? this.end : close;
		int tokenEnd = (close < 0) ? this.end : close + closing.Length;
		this.scanner.SetSource(this.buffer, this.start);
		this.scanner.BeginScan(name, position);
		this.AddMarkup(position, contentStart);
		int p2 = contentStart;
		while (p2 < contentEnd)
		{
			int runEnd = Math.Min(contentEnd, p2 + MaxTextRun);
			this.AddRun(EncodingKind.a, p2, runEnd);
			p2 = runEnd;
		}
		this.AddMarkup(contentEnd, tokenEnd);
		this.scanner.SetCurrentCode(name);
		this.scanner.RunStateMachine(true);
		length = tokenEnd - position;
		return this.scanner.ConvertToToken(ParserEvent.i);
	}

	/// <summary>
	/// Builds a start or end tag from position to close (just after its '&gt;').
	/// </summary>
	private ParserEvent BuildTag(int position, int close, bool endTag, out int length)
	{
		this.scanner.SetSource(this.buffer, this.start);
		this.scanner.BeginScan(FrameTag.Unknown, position);
		this.token.EndTag = endTag;
		int p = position + (endTag ? 2 : 1);
		this.AddMarkup(position, p);
		int nameStart = p;
		while (p < close && IsNameChar(this.buffer[p]))
		{
			p++;
		}
		this.scanner.SaveCheckpoint();
		this.AddRun(EncodingKind.a, nameStart, p);
		this.scanner.ResolveNext(p - nameStart, HtmlNames.Hash(this.buffer, nameStart, p - nameStart));
		int limit = (close > position && this.At(close - 1) == '>') ? close - 1 : close;
		bool empty = false;
		while (p < limit)
		{
			int spaceStart = p;
			while (p < limit && (IsSpace(this.buffer[p]) || this.buffer[p] == '/'))
			{
				p++;
			}
			if (p == limit)
			{
				empty = p > spaceStart && this.buffer[p - 1] == '/';
				this.AddMarkup(spaceStart, p);
				break;
			}
			this.AddMarkup(spaceStart, p);
			int attributeStart = p;
			if (!IsNameChar(this.buffer[p]) && this.buffer[p] != '=')
			{
				// A stray character (a quote) between attributes is skipped.
				this.AddMarkup(p, p + 1);
				p++;
				continue;
			}
			while (p < limit && (IsNameChar(this.buffer[p]) || (p == attributeStart && this.buffer[p] == '=')))
			{
				p++;
			}
			bool kept = !endTag && this.scanner.HasRoom();
			if (kept)
			{
				this.scanner.GrowBuffer();
				this.AddRun(EncodingKind.a, attributeStart, p);
				this.scanner.ResolveCode(p - attributeStart, HtmlNames.Hash(this.buffer, attributeStart, p - attributeStart));
			}
			else
			{
				this.AddMarkup(attributeStart, p);
			}
			int beforeEquals = p;
			while (p < limit && IsSpace(this.buffer[p]))
			{
				p++;
			}
			if (p < limit && this.buffer[p] == '=')
			{
				p++;
				while (p < limit && IsSpace(this.buffer[p]))
				{
					p++;
				}
				char quote = (p < limit && (this.buffer[p] == '"' || this.buffer[p] == '\'')) ? this.buffer[p] : '\0';
				int valueStart = (quote != '\0') ? p + 1 : p;
				int valueEnd = valueStart;
				if (quote != '\0')
				{
					while (valueEnd < limit && this.buffer[valueEnd] != quote)
					{
						valueEnd++;
					}
				}
				else
				{
					while (valueEnd < limit && !IsSpace(this.buffer[valueEnd]) && this.buffer[valueEnd] != '>')
					{
						valueEnd++;
					}
				}
				int after = (quote != '\0' && valueEnd < limit) ? valueEnd + 1 : valueEnd;
				if (kept)
				{
					this.AddMarkup(beforeEquals, valueStart);
					this.scanner.StartGroup();
					if (quote != '\0')
					{
						this.scanner.RecordCharacter(quote);
					}
					this.AddValue(valueStart, valueEnd);
					this.scanner.MarkGroup();
					this.AddMarkup(valueEnd, after);
				}
				else
				{
					this.AddMarkup(beforeEquals, after);
				}
				p = after;
			}
			else
			{
				this.AddMarkup(beforeEquals, p);
			}
			if (kept)
			{
				this.scanner.AdvanceCursor();
			}
		}
		this.AddMarkup(Math.Max(p, limit), close);
		if (empty)
		{
			this.scanner.MarkPending();
		}
		this.scanner.RunStateMachine(true);
		length = close - position;
		if (!endTag)
		{
			this.StartLiteral(this.token.GetTagKind());
			if (this.detectEncoding && !this.encodingChecked && (byte)this.token.GetTagKind() == 71)
			{
				this.CheckMeta();
				if (this.restarted)
				{
					this.restarted = false;
					this.buffer = null;
					this.start = this.current = this.end = 0;
					this.literalTag = 0;
					this.endOfFile = false;
					length = 0;
					return this.scanner.ConvertToToken(ParserEvent.h);
				}
			}
		}
		return this.scanner.ConvertToToken(ParserEvent.i);
	}

	/// <summary>
	/// An attribute value: text runs with the character references decoded.
	/// </summary>
	private void AddValue(int position, int valueEnd)
	{
		while (position < valueEnd)
		{
			int runEnd = position + 1;
			if (this.buffer[position] == '&')
			{
				int codePoint;
				int entityEnd;
				bool saved = this.endOfFile;
				this.endOfFile = true;
				int result = this.ReadEntity(position, out codePoint, out entityEnd);
				this.endOfFile = saved;
				if (result > 0 && entityEnd <= valueEnd)
				{
					if (this.scanner.WriteRun(1, position))
					{
						this.scanner.WriteValue(EncodingKind.a, position, entityEnd, codePoint);
					}
					position = entityEnd;
					continue;
				}
			}
			while (runEnd < valueEnd && this.buffer[runEnd] != '&')
			{
				runEnd++;
			}
			this.AddRun(EncodingKind.a, position, runEnd);
			position = runEnd;
		}
	}

	/// <summary>
	/// After the start tag of script, style, xmp, listing, plaintext, textarea or title, the content
	/// is read as text.
	/// </summary>
	private void StartLiteral(TagKind tag)
	{
		switch ((byte)tag)
		{
		case 91:
		case 97:
		case 115:
		case 67:
		case 83:
			this.literalTag = tag;
			this.literalEntities = false;
			break;
		case 104:
		case 108:
			this.literalTag = tag;
			this.literalEntities = true;
			break;
		}
	}

	/// <summary>
	/// The content of a literal element, up to its end tag (plaintext: to the end of input).
	/// </summary>
	private ParserEvent ScanLiteral(out int length)
	{
		length = 0;
		string name = HtmlNames.Entries[(int)NameOf(this.literalTag)].Name;
		if ((byte)this.literalTag != 83)
		{
			int p = this.start;
			while (p < this.end)
			{
				if (this.buffer[p] == '<' && this.At(p + 1) == '/')
				{
					if (this.NeedsMore(p + 2 + name.Length + 1))
					{
						break;
					}
					if (p + 2 + name.Length <= this.end && string.Compare(new string(this.buffer, p + 2, name.Length), name, StringComparison.OrdinalIgnoreCase) == 0 && !IsNameChar(this.At(p + 2 + name.Length)))
					{
						if (p == this.start)
						{
							this.literalTag = 0;
							ParserEvent tag = this.ScanMarkup(out length);
							return tag;
						}
						int saveEnd = this.end;
						this.end = p;
						bool saveEof = this.endOfFile;
						this.endOfFile = true;
						ParserEvent text = this.ScanText(this.start, false, this.literalEntities, out length);
						this.end = saveEnd;
						this.endOfFile = saveEof;
						return text;
					}
				}
				p++;
			}
		}
		return this.ScanText(this.start, false, this.literalEntities, out length);
	}

	private static FrameTag NameOf(TagKind tag)
	{
		for (int i = 7; i < HtmlNames.Entries.Length; i++)
		{
			if (HtmlNames.Entries[i].Tag == tag && HtmlNames.Entries[i].Name.Length != 0)
			{
				return (FrameTag)i;
			}
		}
		return FrameTag.Unknown;
	}

	/// <summary>
	/// A meta tag with http-equiv="Content-Type" or charset names the document's encoding; when
	/// it differs from the one being read, the reader starts over with it, or else the change is
	/// reported as an encoding-change token.
	/// </summary>
	private void CheckMeta()
	{
		string charset = null;
		bool contentType = false;
		string content = null;
		for (int i = this.token.EntryStart; i < this.token.EntryCount; i++)
		{
			string attribute = this.token.GetFragmentText(ref this.token.Entries[i].NameCursor, 32).ToLowerInvariant();
			string value = this.token.GetFragmentText(ref this.token.Entries[i].ValueCursor, 256);
			if (attribute == "charset")
			{
				charset = value;
			}
			else if (attribute == "http-equiv" && value.Trim().Equals("content-type", StringComparison.OrdinalIgnoreCase))
			{
				contentType = true;
			}
			else if (attribute == "content")
			{
				content = value;
			}
		}
		if (charset == null && contentType && content != null)
		{
			int index = content.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
			if (index >= 0)
			{
				charset = content.Substring(index + 8).Trim().Trim('"', '\'', ';');
			}
		}
		if (string.IsNullOrEmpty(charset))
		{
			return;
		}
		Encoding encoding;
		try
		{
			encoding = Encoding.GetEncoding(charset.Trim());
		}
		catch (ArgumentException)
		{
			return;
		}
		this.encodingChecked = true;
		CharStreamReader reader = this.input as CharStreamReader;
		if (reader != null && reader.TryChangeEncoding(encoding))
		{
			// The reader starts over from the first byte, decoding with the new encoding.
			this.restarted = true;
			return;
		}
		this.pendingCodePage = encoding.CodePage;
	}

	/// <summary>
	/// The consumer can start over (the reader asks before it restarts with a new encoding).
	/// </summary>
	bool IAutoFlushable.IsOpen()
	{
		return this.restartConsumer != null && this.restartConsumer.IsOpen();
	}

	void IAutoFlushable.Release()
	{
		if (this.restartConsumer != null)
		{
			this.restartConsumer.Release();
		}
		this.restartConsumer = null;
	}

	/// <summary>
	/// Starts over: the consumer drops what it has and the input is read again from the start.
	/// </summary>
	void IAutoFlushable.HasMore()
	{
		if (this.restartConsumer != null)
		{
			this.restartConsumer.HasMore();
		}
	}

	void IDisposable.Dispose()
	{
		if (this.input != null)
		{
			((IDisposable)this.input).Dispose();
		}
		this.input = null;
		this.buffer = null;
	}
}
