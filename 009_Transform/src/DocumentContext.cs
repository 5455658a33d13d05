using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads RTF from a stream and hands it to the writer one chunk at a time: a chunk is a series of
/// runs of one kind (control words, text, a group start or end, ...), which the RtfDecoder then
/// reads. It keeps the group state that decoding needs (fonts and their code pages, \uc) and the
/// character state that each font choice carries (\f, \fs, \lang, \v, \strike, \b, \i).
/// </summary>
internal class DocumentContext : RtfReader, IDisposable
{
	private const int MaxRuns = 64;

	private Stream stream;

	private IInputNotifier notifier;

	private bool endOfInput;

	private RtfRun[] runs = new RtfRun[MaxRuns];

	private RtfDecoder decoder;

	private bool hasPending;

	private RtfRun pending;

	private int pendingStart;

	private State state;

	private Stack<State> states = new Stack<State>();

	private List<FontDef> fonts = new List<FontDef>();

	private int defaultFont;

	private int defaultCodePage = 1252;

	private int definingFont = -1;

	private struct State
	{
		public short Font;

		public short Size;

		public short Language;

		public bool Hidden;

		public bool Strike;

		public bool Bold;

		public bool Italic;

		public byte SkipCount;

		public bool InFontTable;

		public bool FirstInGroup;
	}

	private struct FontDef
	{
		public int Number;

		public int CodePage;

		public byte Family;

		public bool Symbol;
	}

	public DocumentContext(Stream stream, bool isOutput, int bufferSize, bool compact, IInputNotifier notifier)
		: base(bufferSize, compact)
	{
		this.stream = stream;
		this.notifier = notifier;
		this.decoder = new RtfDecoder(this.GetBuffer(), this.runs);
		this.ResetState();
	}

	/// <summary>
	/// Continues with the bytes another reader has already buffered.
	/// </summary>
	public DocumentContext(Stream stream, int bufferSize, bool compact, IInputNotifier notifier, RtfReader source)
		: base(bufferSize, compact, source)
	{
		this.stream = stream;
		this.notifier = notifier;
		this.decoder = new RtfDecoder(this.GetBuffer(), this.runs);
		this.ResetState();
	}

	private void ResetState()
	{
		this.state = default(State);
		this.state.Size = 240;
		this.state.SkipCount = 1;
		this.state.FirstInGroup = false;
		this.states.Clear();
		this.hasPending = false;
		this.decoder.ResetToDefault();
		this.ApplyFontCodePage();
	}

	public RtfDecoder GetDecoder()
	{
		return this.decoder;
	}

	/// <summary>
	/// Reads more input into the buffer; false when nothing could be added.
	/// </summary>
	public bool ReadMore(bool compact)
	{
		if (this.endOfInput || this.IsFinal2())
		{
			return false;
		}
		if (compact)
		{
			this.AdvanceMark(this.GetReadIndex() - this.GetMarkIndex());
		}
		int offset;
		int space = this.CompactBuffer(compact, out offset);
		if (space == 0)
		{
			return false;
		}
		int read = this.stream.Read(this.GetBuffer(), offset, space);
		this.endOfInput = read == 0;
		this.AppendData(read, this.endOfInput);
		if (read != 0 && this.notifier != null)
		{
			this.notifier.Notify();
		}
		return true;
	}

	/// <summary>
	/// Tokenises the next run into CurrentRun; false when more input is needed first.
	/// </summary>
	private bool NextRun()
	{
		while (!this.ProcessNextToken())
		{
			if (!this.ReadMore(true))
			{
				return false;
			}
		}
		this.Apply(ref this.CurrentRun);
		return true;
	}

	/// <summary>
	/// Mode detection: steps to the next run; true when there is one.
	/// </summary>
	public bool DetectNextRun()
	{
		if (this.AtEnd() && this.CurrentRun.GetKind() == RtfTokenKind.d)
		{
			return false;
		}
		if (!this.ProcessNextToken())
		{
			return false;
		}
		this.Apply(ref this.CurrentRun);
		return true;
	}

	public RtfTokenKind GetRunKind()
	{
		return this.CurrentRun.GetKind();
	}

	public short GetKeyword()
	{
		return this.CurrentRun.GetKeyword();
	}

	public int GetParameter()
	{
		return this.CurrentRun.GetValue();
	}

	public bool IsAtEnd()
	{
		return this.IsFinal2() && this.AtEnd();
	}

	/// <summary>
	/// Goes back to the start of the input, which mode detection leaves in the buffer.
	/// </summary>
	public void Rewind()
	{
		this.Reset();
		this.ResetState();
	}

	/// <summary>
	/// Collects the next chunk of runs of one kind and sets the decoder on it; returns its kind, or
	/// 0 when no run is available yet.
	/// </summary>
	public Charset NextCharset()
	{
		int count = 0;
		int start;
		if (this.hasPending)
		{
			this.Apply(ref this.pending);
			this.runs[count++] = this.pending;
			start = this.pendingStart;
			this.hasPending = false;
		}
		else
		{
			if (this.GetReadIndex() == this.GetWriteIndex() && !this.IsFinal2())
			{
				this.ReadMore(true);
			}
			start = this.GetReadIndex();
			if (!this.NextRun())
			{
				return (Charset)0;
			}
			this.runs[count++] = this.CurrentRun;
		}
		Charset kind = RtfDecoder.CharsetOf(this.runs[0].GetKind());
		// Group starts, group ends and the end of input stand alone; other runs of one kind are
		// gathered while the buffer holds them.
		if (kind != Charset.a && kind != Charset.c && kind != Charset.d)
		{
			while (count < MaxRuns && this.GetReadIndex() != this.GetWriteIndex())
			{
				int runStart = this.GetReadIndex();
				if (!this.ProcessNextToken())
				{
					break;
				}
				if (RtfDecoder.CharsetOf(this.CurrentRun.GetKind()) != kind)
				{
					this.pending = this.CurrentRun;
					this.pendingStart = runStart;
					this.hasPending = true;
					break;
				}
				this.Apply(ref this.CurrentRun);
				this.runs[count++] = this.CurrentRun;
			}
		}
		this.decoder.SetCodePage(this.CodePageOf(this.state.Font), CodePageInfo.c);
		this.decoder.Start(kind, count, start, 0);
		return kind;
	}

	/// <summary>
	/// Updates the group and font state for a run as it is read, so the runs after it are read
	/// with the right code page.
	/// </summary>
	private void Apply(ref RtfRun run)
	{
		RtfTokenKind kind = run.GetKind();
		if (kind == RtfTokenKind.a)
		{
			this.states.Push(this.state);
			this.state.FirstInGroup = true;
			return;
		}
		if (kind == RtfTokenKind.Value12288)
		{
			if (this.states.Count != 0)
			{
				this.state = this.states.Pop();
			}
			this.definingFont = -1;
			this.ApplyFontCodePage();
			return;
		}
		if (kind != RtfTokenKind.g)
		{
			this.state.FirstInGroup = false;
			return;
		}
		bool first = this.state.FirstInGroup;
		this.state.FirstInGroup = false;
		int value = run.GetValue();
		switch (KeywordName(run.GetKeyword()))
		{
		case "fonttbl":
			this.state.InFontTable = true;
			break;
		case "f":
			if (this.state.InFontTable)
			{
				// The font being defined is also the current font of its entry, as the writer
				// reads it back after each keyword.
				this.definingFont = this.GetFontIndex((short)value);
				this.state.Font = (short)this.definingFont;
			}
			else
			{
				short font = this.Find(value);
				this.state.Font = (font >= 0) ? font : this.Find(this.defaultFont);
				this.ApplyFontCodePage();
			}
			break;
		case "fcharset":
			if (this.definingFont >= 0)
			{
				FontDef def = this.fonts[this.definingFont];
				def.CodePage = CodePageOfCharset(value, this.defaultCodePage);
				def.Symbol = value == 2;
				this.fonts[this.definingFont] = def;
			}
			break;
		case "cpg":
			if (this.definingFont >= 0 && value > 0)
			{
				FontDef def = this.fonts[this.definingFont];
				def.CodePage = value;
				this.fonts[this.definingFont] = def;
			}
			break;
		case "froman":
		case "fswiss":
		case "fmodern":
		case "fscript":
		case "fdecor":
			if (this.definingFont >= 0)
			{
				FontDef def = this.fonts[this.definingFont];
				def.Family = (byte)Array.IndexOf(Families, KeywordName(run.GetKeyword()));
				this.fonts[this.definingFont] = def;
			}
			break;
		case "ansicpg":
			if (value > 0)
			{
				this.defaultCodePage = value;
			}
			break;
		case "ansi":
			this.defaultCodePage = 1252;
			break;
		case "mac":
			this.defaultCodePage = 10000;
			break;
		case "pc":
			this.defaultCodePage = 437;
			break;
		case "pca":
			this.defaultCodePage = 850;
			break;
		case "deff":
			this.defaultFont = value;
			break;
		case "uc":
			if (value >= 0 && value < 256)
			{
				this.state.SkipCount = (byte)value;
				this.UnicodeSkipCount = (byte)value;
			}
			break;
		case "fs":
			if (value > 0 && value < 3276)
			{
				this.state.Size = (short)(value * 10);
			}
			break;
		case "lang":
			this.state.Language = (short)value;
			break;
		case "v":
			this.state.Hidden = value != 0;
			break;
		case "strike":
		case "striked":
			this.state.Strike = value != 0;
			break;
		case "b":
			this.state.Bold = value != 0;
			break;
		case "i":
			this.state.Italic = value != 0;
			break;
		case "plain":
			this.state.Size = 240;
			this.state.Language = 0;
			this.state.Hidden = this.state.Strike = this.state.Bold = this.state.Italic = false;
			this.state.Font = this.Find(this.defaultFont);
			this.ApplyFontCodePage();
			break;
		}
	}

	private static readonly string[] Families = new string[] { "fnil", "froman", "fswiss", "fmodern", "fscript", "fdecor" };

	private static string KeywordName(short id)
	{
		return System.Text.Encoding.ASCII.GetString(KeywordTable.Entries[id].Word);
	}

	/// <summary>
	/// Index of an RTF font number in the font list, adding it when it is new.
	/// </summary>
	public short GetFontIndex(short number)
	{
		short index = this.Find(number);
		if (index < 0)
		{
			FontDef def = new FontDef();
			def.Number = number;
			def.CodePage = 0;
			this.fonts.Add(def);
			index = (short)(this.fonts.Count - 1);
		}
		return index;
	}

	private short Find(int number)
	{
		for (int i = 0; i < this.fonts.Count; i++)
		{
			if (this.fonts[i].Number == number)
			{
				return (short)i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Generic family of a font: 1 serif, 2 sans-serif, 3 monospace, 4 cursive, 5 fantasy, else 0.
	/// </summary>
	public byte GenericFamilyOf(short index)
	{
		return (index >= 0 && index < this.fonts.Count) ? this.fonts[index].Family : (byte)0;
	}

	private int CodePageOf(short index)
	{
		if (index >= 0 && index < this.fonts.Count && this.fonts[index].CodePage != 0)
		{
			return this.fonts[index].CodePage;
		}
		return this.defaultCodePage;
	}

	private void ApplyFontCodePage()
	{
		short index = this.state.Font;
		bool symbol = index >= 0 && index < this.fonts.Count && this.fonts[index].Symbol;
		this.ParseState = symbol ? ByteUtil.ParseState.@as : ByteUtil.ParseState.m;
		this.SetCharset((ushort)this.CodePageOf(index), CodePageInfo.c);
	}

	private static int CodePageOfCharset(int charset, int defaultCodePage)
	{
		switch (charset)
		{
		case 0: return 1252;
		case 2: return 42;
		case 77: return 10000;
		case 128: return 932;
		case 129: return 949;
		case 130: return 1361;
		case 134: return 936;
		case 136: return 950;
		case 161: return 1253;
		case 162: return 1254;
		case 163: return 1258;
		case 177: return 1255;
		case 178: return 1256;
		case 186: return 1257;
		case 204: return 1251;
		case 222: return 874;
		case 238: return 1250;
		case 254: return 437;
		case 255: return 850;
		default: return defaultCodePage;
		}
	}

	public short GetFont()
	{
		return this.state.Font;
	}

	public short GetFontSize()
	{
		return this.state.Size;
	}

	public short GetLanguage()
	{
		return this.state.Language;
	}

	public bool IsHidden()
	{
		return this.state.Hidden;
	}

	public bool IsStrike()
	{
		return this.state.Strike;
	}

	public bool IsBold()
	{
		return this.state.Bold;
	}

	public bool IsItalic()
	{
		return this.state.Italic;
	}

	void IDisposable.Dispose()
	{
		if (this.stream != null)
		{
			this.stream.Dispose();
		}
		this.stream = null;
		GC.SuppressFinalize(this);
	}
}
