using System;

/// <summary>
/// How the CSS reader takes its text: a, the declarations of a style attribute; b, a style sheet
/// (rule sets; at-rules are skipped).
/// </summary>
internal enum StyleParseMode : byte
{
	a,
	b
}

/// <summary>
/// The CSS reader: reads the text of a TextBuffer and hands out one token at a time through the
/// token builder ElementParser: the declarations of a style attribute (Node.b), a rule set with
/// its selectors (Node.e), and the end (Node.c). The syntax is that of CSS 2.1: comments and the
/// HTML comment markers around a sheet are skipped, a selector is a tag name with an optional
/// .class or #id (a selector with a combinator is marked so the reader can skip it), a declaration
/// is "name: value" up to ';' or '}', with "!important" dropped.
/// </summary>
internal sealed class StyleTokenizer
{
	/// <summary>
	/// Run flags of names and values; runs with flag 0 are no part of either.
	/// </summary>
	private const ElementFlags TextRun = ElementFlags.ar;

	private TextBuffer input;

	private ElementParser builder;

	private TokenScanner token;

	private StyleParseMode mode;

	private char[] buffer;

	private int position;

	private int end;

	private bool loaded;

	private bool ended;

	public StyleTokenizer(TextBuffer input, int maxRuns, bool testMode)
	{
		this.input = input;
		this.builder = new ElementParser(null, 256, 64, Math.Max(maxRuns, 4096), false);
		this.token = this.builder.GetReader();
	}

	/// <summary>
	/// Sets what the next text is.
	/// </summary>
	public void SetMode(StyleParseMode mode)
	{
		this.mode = mode;
	}

	/// <summary>
	/// Starts over for new text.
	/// </summary>
	public void Reset()
	{
		this.loaded = false;
		this.ended = false;
		this.buffer = null;
		this.position = this.end = 0;
		this.token.Reset();
		this.builder.Flush();
	}

	public TokenScanner GetToken()
	{
		return this.token;
	}

	private void Load()
	{
		this.loaded = true;
		char[] chars = null;
		int start = 0;
		int current = 0;
		int last = 0;
		this.input.ReadChunk(ref chars, ref start, ref current, ref last);
		this.buffer = chars ?? new char[1];
		this.position = start;
		this.end = (chars == null) ? 0 : last;
	}

	/// <summary>
	/// The next token.
	/// </summary>
	public Node NextToken()
	{
		if (!this.loaded)
		{
			this.Load();
		}
		this.token.Reset();
		this.builder.Flush();
		this.builder.SetSource(this.buffer, this.position);
		if (this.ended)
		{
			return this.End();
		}
		if (this.mode == StyleParseMode.a)
		{
			this.ended = true;
			int start = this.position;
			this.builder.BeginTag(start);
			this.Declarations(start, false);
			this.builder.FinishTag();
			return this.builder.CastNode(Node.b);
		}
		while (true)
		{
			this.SkipSpace();
			if (this.position >= this.end)
			{
				this.ended = true;
				return this.End();
			}
			char ch = this.buffer[this.position];
			if (ch == '@')
			{
				this.SkipAtRule();
				continue;
			}
			if (ch == '}' || ch == ';')
			{
				this.position++;
				continue;
			}
			Node rule = this.RuleSet();
			if (rule != (Node)0)
			{
				return rule;
			}
		}
	}

	private Node End()
	{
		this.builder.BeginTag(this.position);
		this.builder.FinishTag();
		return this.builder.CastNode(Node.c);
	}

	private char At(int p)
	{
		return (p < this.end) ? this.buffer[p] : '\0';
	}

	private static bool IsSpace(char ch)
	{
		return ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n' || ch == '\f';
	}

	private static bool IsNameChar(char ch)
	{
		return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9') || ch == '-' || ch == '_' || ch > 0x7f || ch == '\\';
	}

	/// <summary>
	/// Skips white space, comments and the HTML comment markers.
	/// </summary>
	private void SkipSpace()
	{
		while (this.position < this.end)
		{
			char ch = this.buffer[this.position];
			if (IsSpace(ch))
			{
				this.position++;
			}
			else if (ch == '/' && this.At(this.position + 1) == '*')
			{
				int close = this.IndexOf("*/", this.position + 2);
				this.position = (close < 0) ? this.end : close + 2;
			}
			else if (ch == '<' && this.At(this.position + 1) == '!' && this.At(this.position + 2) == '-' && this.At(this.position + 3) == '-')
			{
				this.position += 4;
			}
			else if (ch == '-' && this.At(this.position + 1) == '-' && this.At(this.position + 2) == '>')
			{
				this.position += 3;
			}
			else
			{
				break;
			}
		}
	}

	private int IndexOf(string text, int from)
	{
		for (int p = from; p + text.Length <= this.end; p++)
		{
			if (this.buffer[p] == text[0] && string.CompareOrdinal(new string(this.buffer, p, text.Length), text) == 0)
			{
				return p;
			}
		}
		return -1;
	}

	/// <summary>
	/// Skips an at-rule: up to its ';', or its block with the blocks inside.
	/// </summary>
	private void SkipAtRule()
	{
		int depth = 0;
		while (this.position < this.end)
		{
			char ch = this.buffer[this.position++];
			if (ch == ';' && depth == 0)
			{
				return;
			}
			if (ch == '{')
			{
				depth++;
			}
			else if (ch == '}')
			{
				if (--depth <= 0)
				{
					return;
				}
			}
		}
	}

	/// <summary>
	/// A rule set from position: its selectors and declarations; 0 when it had no block.
	/// </summary>
	private Node RuleSet()
	{
		int start = this.position;
		int open = start;
		while (open < this.end && this.buffer[open] != '{')
		{
			open++;
		}
		if (open >= this.end)
		{
			this.position = this.end;
			return (Node)0;
		}
		this.builder.BeginElement(start, Node.e);
		int p = start;
		bool first = true;
		while (p < open)
		{
			// One selector of the list: simple selectors joined by combinators.
			FrameExtra combinator = FrameExtra.d;
			while (p < open && this.buffer[p] != ',')
			{
				int gap = p;
				while (p < open && (IsSpace(this.buffer[p]) || this.buffer[p] == '>' || this.buffer[p] == '+'))
				{
					if (this.buffer[p] == '>')
					{
						combinator = FrameExtra.a;
					}
					else if (this.buffer[p] == '+')
					{
						combinator = FrameExtra.b;
					}
					else if (combinator == FrameExtra.d && !first)
					{
						combinator = FrameExtra.c;
					}
					p++;
				}
				this.builder.TryAddFlag((ElementFlags)0, gap, p);
				if (p >= open || this.buffer[p] == ',')
				{
					break;
				}
				int nameStart = p;
				while (p < open && (IsNameChar(this.buffer[p]) || this.buffer[p] == '*'))
				{
					p++;
				}
				int nameEnd = p;
				char classKind = '\0';
				int classStart = p;
				if (p < open && (this.buffer[p] == '.' || this.buffer[p] == '#' || this.buffer[p] == ':'))
				{
					classKind = this.buffer[p];
					p++;
					classStart = p;
					while (p < open && IsNameChar(this.buffer[p]))
					{
						p++;
					}
				}
				int classEnd = p;
				// Anything else in the selector (attribute selectors, a second class) makes it one
				// the reader skips.
				bool unusual = false;
				while (p < open && !IsSpace(this.buffer[p]) && this.buffer[p] != ',' && this.buffer[p] != '>' && this.buffer[p] != '+')
				{
					unusual = true;
					p++;
				}
				if (this.builder.HasRoomForAttributes())
				{
					this.builder.EnsureAttributeCapacity();
					TokenScanner.FrameRecord[] frames = this.token.FrameArray;
					int index = this.token.FrameEnd;
					frames[index].Info = (Annotation)0;
					frames[index].Active = false;
					frames[index].Extra = FrameExtra.d;
					bool universal = nameEnd - nameStart == 1 && this.buffer[nameStart] == '*';
					if (nameEnd > nameStart && !universal)
					{
						this.builder.TryAddFlag(TextRun, nameStart, nameEnd);
						this.builder.OpenAttribute(nameEnd - nameStart, HtmlNames.Hash(this.buffer, nameStart, nameEnd - nameStart));
					}
					else
					{
						this.builder.TryAddFlag((ElementFlags)0, nameStart, nameEnd);
						this.builder.OpenAttribute(0, 0);
					}
					if (classKind != '\0')
					{
						this.builder.TryAddFlag((ElementFlags)0, classStart - 1, classStart);
						this.builder.SetAnnotation((classKind == '.') ? (Annotation)0 : ((classKind == '#') ? Annotation.b : Annotation.a));
						this.builder.TryAddFlag(TextRun, classStart, classEnd);
						this.builder.CloseAttribute();
					}
					this.builder.TryAddFlag((ElementFlags)0, classEnd, p);
					if (unusual && combinator == FrameExtra.d)
					{
						combinator = FrameExtra.c;
					}
					if (combinator != FrameExtra.d)
					{
						this.builder.SetHandler(combinator, false);
					}
					this.builder.NextAttribute();
				}
				else
				{
					this.builder.TryAddFlag((ElementFlags)0, nameStart, p);
				}
				first = false;
				combinator = FrameExtra.c;
			}
			if (p < open && this.buffer[p] == ',')
			{
				this.builder.TryAddFlag((ElementFlags)0, p, p + 1);
				p++;
			}
			first = true;
		}
		this.builder.TryAddFlag((ElementFlags)0, open, open + 1);
		int declarations = open + 1;
		int head = ((ParseSource)this.token).TokenRange.HeadOffset;
		this.builder.BeginTag(declarations);
		((ParseSource)this.token).TokenRange.HeadOffset = head;
		this.Declarations(declarations, true);
		this.builder.FinishTag();
		return this.builder.CastNode(Node.e);
	}

	/// <summary>
	/// The declarations from start up to the end of the block ('}', when inBlock) or of the text.
	/// </summary>
	private void Declarations(int start, bool inBlock)
	{
		int p = start;
		while (p < this.end)
		{
			int gap = p;
			while (p < this.end && (IsSpace(this.buffer[p]) || this.buffer[p] == ';'))
			{
				p++;
			}
			if (p < this.end && this.buffer[p] == '/' && this.At(p + 1) == '*')
			{
				int close = this.IndexOf("*/", p + 2);
				p = (close < 0) ? this.end : close + 2;
			}
			this.builder.TryAddFlag((ElementFlags)0, gap, p);
			if (p >= this.end)
			{
				break;
			}
			if (this.buffer[p] == '}')
			{
				this.builder.TryAddFlag((ElementFlags)0, p, p + 1);
				p++;
				if (inBlock)
				{
					break;
				}
				continue;
			}
			if (this.buffer[p] == '/' && this.At(p + 1) == '*')
			{
				continue;
			}
			int nameStart = p;
			while (p < this.end && IsNameChar(this.buffer[p]))
			{
				p++;
			}
			int nameEnd = p;
			while (p < this.end && IsSpace(this.buffer[p]))
			{
				p++;
			}
			if (nameEnd == nameStart || p >= this.end || this.buffer[p] != ':')
			{
				// Not a declaration: skipped to its ';' or the end of the block.
				while (p < this.end && this.buffer[p] != ';' && this.buffer[p] != '}')
				{
					p++;
				}
				this.builder.TryAddFlag((ElementFlags)0, nameStart, p);
				continue;
			}
			p++;
			while (p < this.end && IsSpace(this.buffer[p]))
			{
				p++;
			}
			int valueStart = p;
			char quote = '\0';
			int parens = 0;
			while (p < this.end)
			{
				char ch = this.buffer[p];
				if (quote != '\0')
				{
					if (ch == quote)
					{
						quote = '\0';
					}
				}
				else if (ch == '"' || ch == '\'')
				{
					quote = ch;
				}
				else if (ch == '(')
				{
					parens++;
				}
				else if (ch == ')' && parens > 0)
				{
					parens--;
				}
				else if (parens == 0 && (ch == ';' || ch == '}'))
				{
					break;
				}
				p++;
			}
			int valueEnd = p;
			int important = this.Important(valueStart, valueEnd);
			int trimmed = important;
			while (trimmed > valueStart && IsSpace(this.buffer[trimmed - 1]))
			{
				trimmed--;
			}
			if (trimmed > valueStart && this.builder.HasRoomForElements())
			{
				this.builder.EnsureElementCapacity();
				this.builder.TryAddFlag(TextRun, nameStart, nameEnd);
				this.builder.StartAttribute(nameEnd - nameStart, CssPropertyNames.Hash(this.buffer, nameStart, nameEnd - nameStart));
				this.builder.TryAddFlag((ElementFlags)0, nameEnd, valueStart);
				this.builder.EndTagName();
				this.builder.TryAddFlag(TextRun, valueStart, trimmed);
				this.builder.EndAttributeName();
				this.builder.AddElement();
				this.builder.TryAddFlag((ElementFlags)0, trimmed, valueEnd);
			}
			else
			{
				this.builder.TryAddFlag((ElementFlags)0, nameStart, valueEnd);
			}
		}
		this.position = p;
	}

	/// <summary>
	/// Where a trailing "!important" starts in the value; valueEnd when there is none.
	/// </summary>
	private int Important(int valueStart, int valueEnd)
	{
		int bang = -1;
		for (int p = valueStart; p < valueEnd; p++)
		{
			if (this.buffer[p] == '!')
			{
				bang = p;
			}
		}
		if (bang >= 0 && string.Compare(new string(this.buffer, bang + 1, valueEnd - bang - 1).Trim(), "important", StringComparison.OrdinalIgnoreCase) == 0)
		{
			return bang;
		}
		return valueEnd;
	}
}
