using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Reads the HTML held in an RTF document that encapsulates HTML (\fromhtml1, as written by mail
/// programs), for the HTML reader: the markup of the {\*\htmltag…} and {\*\mhtmltag…} groups as it
/// stands, and the text outside them that \htmlrtf does not hide, with '&lt;', '&gt;' and '&amp;' written
/// as entities; \par and \line give a line end and \tab a tab. Other destinations (font and colour
/// tables, pictures, unknown \* groups) are skipped. The rules are those of the "Encapsulating HTML
/// in RTF" specification (MS-OXRTFEX). ctor: (the RTF reader, characters per read, test mode,
/// picture stream, keep aspect, buffer size).
/// </summary>
internal class WriterState : ChunkReader
{
	private struct Group
	{
		public bool HtmlTag;

		public bool HtmlRtf;

		public bool Skip;
	}

	private static readonly HashSet<string> SkippedDestinations = new HashSet<string>(StringComparer.Ordinal)
	{
		"fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "headerl", "headerr", "headerf",
		"footerl", "footerr", "footerf", "footnote", "listtable", "listoverridetable", "listtext", "pntext", "falt",
		"panose", "fldinst", "nonshppict", "bkmkstart", "bkmkend", "htmlbase"
	};

	private DocumentContext context;

	private int blockSize;

	private Stack<Group> groups = new Stack<Group>();

	private Group group;

	private bool firstInGroup;

	private bool destinationNext;

	private char[] chars = new char[4096];

	private int dataStart;

	private int dataEnd;

	private char[] decoded = new char[1024];

	private bool ended;

	public WriterState(DocumentContext context, int blockSize, bool testMode, Stream pictureStream, bool keepAspect, int bufferSize)
	{
		this.context = context;
		this.blockSize = Math.Max(blockSize, 1024);
		this.MaxLength = 4096;
	}

	public override bool ReadChunk(ref char[] buffer, ref int start, ref int current, ref int end)
	{
		if (this.dataStart != 0)
		{
			Array.Copy(this.chars, this.dataStart, this.chars, 0, this.dataEnd - this.dataStart);
			this.dataEnd -= this.dataStart;
			current -= this.dataStart;
			this.dataStart = 0;
		}
		int before = this.dataEnd;
		while (!this.ended && this.dataEnd - before < this.blockSize)
		{
			if (!this.Step())
			{
				break;
			}
		}
		if (this.ended)
		{
			this.IsFinished = true;
		}
		this.Reserve(1);
		this.chars[this.dataEnd] = '\0';
		buffer = this.chars;
		start = this.dataStart;
		if (current < start)
		{
			current = start;
		}
		end = this.dataEnd;
		return this.dataEnd != before || this.IsFinished;
	}

	public override int ReplaceTail(int position, int count)
	{
		this.dataEnd = position;
		this.chars[position] = '\0';
		return position;
	}

	public override void Advance(int count)
	{
		this.dataStart += count;
	}

	private void Reserve(int count)
	{
		if (this.dataEnd + count >= this.chars.Length)
		{
			Array.Resize(ref this.chars, Math.Max(this.chars.Length * 2, this.dataEnd + count + 1));
		}
	}

	private void Append(char ch)
	{
		this.Reserve(1);
		this.chars[this.dataEnd++] = ch;
	}

	private void Append(string text)
	{
		foreach (char ch in text)
		{
			this.Append(ch);
		}
	}

	private bool Visible
	{
		get { return !this.group.Skip && (this.group.HtmlTag || !this.group.HtmlRtf); }
	}

	/// <summary>
	/// Text outside the markup groups is text of the HTML, so its markup characters are escaped.
	/// </summary>
	private void AppendText(char[] text, int start, int count)
	{
		for (int i = start; i < start + count; i++)
		{
			char ch = text[i];
			if (this.group.HtmlTag)
			{
				this.Append(ch);
			}
			else if (ch == '<')
			{
				this.Append("&lt;");
			}
			else if (ch == '>')
			{
				this.Append("&gt;");
			}
			else if (ch == '&')
			{
				this.Append("&amp;");
			}
			else
			{
				this.Append(ch);
			}
		}
	}

	/// <summary>
	/// Reads one chunk of the RTF; false when there was none yet.
	/// </summary>
	private bool Step()
	{
		Charset kind = this.context.NextCharset();
		if (kind == 0)
		{
			if (this.context.IsAtEnd())
			{
				this.ended = true;
			}
			return false;
		}
		RtfDecoder decoder = this.context.GetDecoder();
		switch (kind)
		{
		case Charset.a:
			this.groups.Push(this.group);
			this.firstInGroup = true;
			this.destinationNext = false;
			break;
		case Charset.c:
			if (this.groups.Count != 0)
			{
				this.group = this.groups.Pop();
			}
			this.firstInGroup = false;
			break;
		case Charset.d:
			this.ended = true;
			break;
		case Charset.e:
		{
			RtfDecoder.CursorState tokens = decoder.CreateCursor();
			while (tokens.Advance())
			{
				ChunkCursor token = tokens.CreateSnapshot();
				this.Keyword(token.Flags, token.Size);
			}
			break;
		}
		case Charset.h:
		{
			bool visible = this.Visible;
			this.firstInGroup = false;
			RtfDecoder.CharReader reader = decoder.CreateCharReader();
			int count;
			while ((count = reader.ReadChars(this.decoded, 0, this.decoded.Length)) != 0)
			{
				if (visible)
				{
					this.AppendText(this.decoded, 0, count);
				}
			}
			break;
		}
		}
		return true;
	}

	private void Keyword(short id, int parameter)
	{
		if (id <= 0 || id >= KeywordTable.Entries.Length)
		{
			this.firstInGroup = false;
			return;
		}
		string name = Encoding.ASCII.GetString(KeywordTable.Entries[id].Word);
		bool first = this.firstInGroup;
		bool destination = this.destinationNext;
		this.firstInGroup = false;
		this.destinationNext = false;
		if (name == "*")
		{
			this.destinationNext = first;
			this.firstInGroup = first;
			return;
		}
		if (first)
		{
			if (name == "htmltag" || name == "mhtmltag")
			{
				this.group.HtmlTag = true;
				this.group.HtmlRtf = false;
				return;
			}
			if (destination || SkippedDestinations.Contains(name))
			{
				this.group.Skip = true;
				return;
			}
		}
		if (name == "htmlrtf")
		{
			this.group.HtmlRtf = parameter != 0;
			return;
		}
		if (!this.Visible)
		{
			return;
		}
		switch (name)
		{
		case "par":
		case "line":
			this.Append("\r\n");
			return;
		case "tab":
			this.Append('\t');
			return;
		}
		int ch = KeywordTable.Entries[id].Char;
		if (ch != 0)
		{
			this.decoded[0] = (char)ch;
			this.AppendText(this.decoded, 0, 1);
		}
	}
}
