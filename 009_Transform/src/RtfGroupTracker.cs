using System;
using System.Text;

/// <summary>
/// Writes HTML to a BufferedWriter: start and end tags, attributes, and text. Text and attribute
/// values are escaped through this object as the writer's fallback: markup characters become
/// entities, and characters the output encoding lacks become numeric references.
/// </summary>
internal class RtfGroupTracker : IEncodingFallback, IAutoFlushable, IDisposable
{
	private static readonly byte[] EscapeFlags;

	private const byte TextFlag = 1;

	private const byte AttributeFlag = 2;

	private BufferedWriter output;

	private bool filter;

	private bool normalized;

	private bool tagOpen;

	private bool attributeOpen;

	private bool inAttribute;

	private int preformatted;

	private int baseFonts;

	private bool lineStart = true;

	private char[] one = new char[1];

	static RtfGroupTracker()
	{
		EscapeFlags = new byte[161];
		EscapeFlags['&'] = TextFlag | AttributeFlag;
		EscapeFlags['<'] = TextFlag | AttributeFlag;
		EscapeFlags['>'] = TextFlag | AttributeFlag;
		EscapeFlags['"'] = AttributeFlag;
		EscapeFlags[160] = TextFlag;
	}

	public RtfGroupTracker(BufferedWriter output, bool filter, bool normalized)
	{
		this.output = output;
		this.filter = filter;
		this.normalized = normalized;
	}

	private void Raw(string text)
	{
		this.output.WriteString(text);
		this.lineStart = text.Length != 0 && text[text.Length - 1] == '\n';
	}

	private static string NameOf(FrameTag name)
	{
		return Registry.g[(int)name].d;
	}

	/// <summary>
	/// Ends a start tag that is still open, with its last attribute.
	/// </summary>
	public void ai()
	{
		this.CloseAttribute();
		if (this.tagOpen)
		{
			this.Raw(">");
			this.tagOpen = false;
		}
	}

	public void an()
	{
		this.ai();
	}

	private void CloseAttribute()
	{
		if (this.attributeOpen)
		{
			this.Raw("\"");
			this.attributeOpen = false;
			this.inAttribute = false;
		}
	}

	/// <summary>
	/// A start tag is open: attributes may follow.
	/// </summary>
	public bool y()
	{
		return this.tagOpen;
	}

	public void bn(FrameTag name)
	{
		this.ai();
		string tag = NameOf(name);
		this.Raw("<" + tag);
		this.tagOpen = true;
		if (tag == "pre" || tag == "xmp" || tag == "listing" || tag == "plaintext")
		{
			this.preformatted++;
		}
	}

	public void bq(FrameTag name)
	{
		this.ai();
		string tag = NameOf(name);
		if (tag == "br" || tag == "hr" || tag == "img" || tag == "col" || tag == "meta")
		{
			return;
		}
		this.Raw("</" + tag + ">");
		if ((tag == "pre" || tag == "xmp" || tag == "listing" || tag == "plaintext") && this.preformatted > 0)
		{
			this.preformatted--;
		}
	}

	/// <summary>
	/// Starts an attribute of the open tag; its value follows through bf, bl or aw.
	/// </summary>
	public void bo(FrameTag name)
	{
		this.CloseAttribute();
		this.Raw(" " + NameOf(name) + "=\"");
		this.attributeOpen = true;
		this.inAttribute = true;
	}

	public void a6(FrameTag name, string value)
	{
		this.bo(name);
		this.bf(value);
		this.CloseAttribute();
	}

	/// <summary>
	/// Text of an attribute value.
	/// </summary>
	public void bf(string text)
	{
		if (text.Length != 0)
		{
			this.output.WriteString(text, this);
		}
	}

	public void bl(string text)
	{
		this.bf(text);
	}

	public void aw(char[] chars, int start, int count)
	{
		this.output.Write(chars, start, count, this);
	}

	/// <summary>
	/// Text content.
	/// </summary>
	public void au(char[] chars, int start, int count)
	{
		this.ai();
		if (count != 0)
		{
			this.output.Write(chars, start, count, this);
			this.lineStart = false;
		}
	}

	public void l(char ch)
	{
		this.ai();
		this.one[0] = ch;
		this.output.Write(this.one, 0, 1, this);
		this.lineStart = false;
	}

	/// <summary>
	/// Markup written as it is.
	/// </summary>
	public void be(string markup)
	{
		this.ai();
		this.Raw(markup);
	}

	/// <summary>
	/// A line break in the output: optional ones are left out at the start of a line.
	/// </summary>
	public void f(bool optional)
	{
		this.ai();
		if (optional && this.lineStart)
		{
			return;
		}
		this.Raw("\r\n");
	}

	/// <summary>
	/// Depth of preformatted elements around the current point.
	/// </summary>
	public int p()
	{
		return this.preformatted;
	}

	/// <summary>
	/// Spaces: in preformatted text as they are, elsewhere the second and later ones as
	/// non-breaking spaces, so that none collapses.
	/// </summary>
	public void a4(int count)
	{
		this.ai();
		for (int i = 0; i < count; i++)
		{
			this.Raw((i == 0 || this.preformatted != 0) ? " " : "&nbsp;");
		}
	}

	public void a2(int count)
	{
		this.ai();
		for (int i = 0; i < count; i++)
		{
			this.Raw("&nbsp;");
		}
	}

	/// <summary>
	/// Tabs: in preformatted text as they are, elsewhere as spaces.
	/// </summary>
	public void a3(int count)
	{
		this.ai();
		for (int i = 0; i < count; i++)
		{
			this.Raw(this.preformatted != 0 ? "\t" : "&nbsp;&nbsp;&nbsp; ");
		}
	}

	public void ag()
	{
		this.baseFonts++;
	}

	public void s()
	{
		if (this.baseFonts > 0)
		{
			this.baseFonts--;
		}
	}

	/// <summary>
	/// The end of the document.
	/// </summary>
	public void t()
	{
		this.ai();
		this.output.HasMore();
	}

	/// <summary>
	/// A Content-Type declaration is written when the output encoding is known.
	/// </summary>
	public bool aa()
	{
		return this.ac() != null;
	}

	public Encoding ac()
	{
		EncodedStreamWriter encoded = this.output as EncodedStreamWriter;
		return (encoded != null) ? encoded.GetEncoding() : null;
	}

	public bool ak()
	{
		return this.output.IsOpen;
	}

	/// <summary>
	/// A tag given by its parts, for a callback writing its own markup.
	/// </summary>
	public void aq(FrameTag name, string text, bool end, bool close, bool empty)
	{
		if (end)
		{
			this.bq(name);
		}
		else
		{
			this.bn(name);
		}
	}

	byte[] IEncodingFallback.ReadBytes(out byte mask)
	{
		mask = this.inAttribute ? AttributeFlag : TextFlag;
		return EscapeFlags;
	}

	bool IEncodingFallback.HasMore()
	{
		return false;
	}

	bool IEncodingFallback.TryMatch(char ch)
	{
		return false;
	}

	/// <summary>
	/// Writes the reference for one character into buffer.
	/// </summary>
	bool IEncodingFallback.TryReadChars(char ch, char[] buffer, ref int offset, int limit)
	{
		string text;
		switch (ch)
		{
		case '&':
			text = "&amp;";
			break;
		case '<':
			text = "&lt;";
			break;
		case '>':
			text = "&gt;";
			break;
		case '"':
			text = "&quot;";
			break;
		case '\u00a0':
			text = "&nbsp;";
			break;
		default:
			text = "&#" + ((int)ch).ToString() + ";";
			break;
		}
		if (limit - offset < text.Length)
		{
			return false;
		}
		text.CopyTo(0, buffer, offset, text.Length);
		offset += text.Length;
		return true;
	}

	bool IAutoFlushable.IsOpen()
	{
		IAutoFlushable inner = this.output as IAutoFlushable;
		return inner != null && inner.IsOpen();
	}

	void IAutoFlushable.Release()
	{
		IAutoFlushable inner = this.output as IAutoFlushable;
		if (inner != null)
		{
			inner.Release();
		}
	}

	void IAutoFlushable.HasMore()
	{
		IAutoFlushable inner = this.output as IAutoFlushable;
		if (inner != null)
		{
			inner.HasMore();
		}
		this.tagOpen = this.attributeOpen = this.inAttribute = false;
		this.preformatted = this.baseFonts = 0;
		this.lineStart = true;
	}

	void IDisposable.Dispose()
	{
		if (this.output != null)
		{
			((IDisposable)this.output).Dispose();
		}
		this.output = null;
		GC.SuppressFinalize(this);
	}
}
