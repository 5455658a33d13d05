using System;
using System.Text;

/// <summary>
/// Writes HTML to a BufferedWriter: start and end tags, attributes, and text. Text and attribute
/// values are escaped through this object as the writer's fallback: markup characters become
/// entities, and characters the output encoding lacks become numeric references.
/// </summary>
internal class HtmlWriter : IEncodingFallback, IAutoFlushable, IDisposable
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

	static HtmlWriter()
	{
		EscapeFlags = new byte[161];
		EscapeFlags['&'] = TextFlag | AttributeFlag;
		EscapeFlags['<'] = TextFlag | AttributeFlag;
		EscapeFlags['>'] = TextFlag | AttributeFlag;
		EscapeFlags['"'] = AttributeFlag;
		EscapeFlags[160] = TextFlag;
	}

	public HtmlWriter(BufferedWriter output, bool filter, bool normalized)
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
		return HtmlNames.Entries[(int)name].Name;
	}

	/// <summary>
	/// Ends a start tag that is still open, with its last attribute.
	/// </summary>
	public void CloseStartTag()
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
		this.CloseStartTag();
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
	public bool IsTagOpen()
	{
		return this.tagOpen;
	}

	public void WriteStartTag(FrameTag name)
	{
		this.CloseStartTag();
		string tag = NameOf(name);
		this.Raw("<" + tag);
		this.tagOpen = true;
		if (tag == "pre" || tag == "xmp" || tag == "listing" || tag == "plaintext")
		{
			this.preformatted++;
		}
	}

	public void WriteEndTag(FrameTag name)
	{
		this.CloseStartTag();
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
	/// Starts an attribute of the open tag; its value follows through WriteAttributeValue, bl or WriteAttributeChars.
	/// </summary>
	public void WriteAttributeName(FrameTag name)
	{
		this.CloseAttribute();
		this.Raw(" " + NameOf(name) + "=\"");
		this.attributeOpen = true;
		this.inAttribute = true;
	}

	public void WriteAttribute(FrameTag name, string value)
	{
		this.WriteAttributeName(name);
		this.WriteAttributeValue(value);
		this.CloseAttribute();
	}

	/// <summary>
	/// Text of an attribute value.
	/// </summary>
	public void WriteAttributeValue(string text)
	{
		if (text.Length != 0)
		{
			this.output.WriteString(text, this);
		}
	}

	public void bl(string text)
	{
		this.WriteAttributeValue(text);
	}

	public void WriteAttributeChars(char[] chars, int start, int count)
	{
		this.output.Write(chars, start, count, this);
	}

	/// <summary>
	/// Text content.
	/// </summary>
	public void WriteText(char[] chars, int start, int count)
	{
		this.CloseStartTag();
		if (count != 0)
		{
			this.output.Write(chars, start, count, this);
			this.lineStart = false;
		}
	}

	public void WriteChar(char ch)
	{
		this.CloseStartTag();
		this.one[0] = ch;
		this.output.Write(this.one, 0, 1, this);
		this.lineStart = false;
	}

	/// <summary>
	/// Markup written as it is.
	/// </summary>
	public void WriteMarkup(string markup)
	{
		this.CloseStartTag();
		this.Raw(markup);
	}

	/// <summary>
	/// A line break in the output: optional ones are left out at the start of a line.
	/// </summary>
	public void WriteLineBreak(bool optional)
	{
		this.CloseStartTag();
		if (optional && this.lineStart)
		{
			return;
		}
		this.Raw("\r\n");
	}

	/// <summary>
	/// Depth of preformatted elements around the current point.
	/// </summary>
	public int PreformattedDepth()
	{
		return this.preformatted;
	}

	/// <summary>
	/// Spaces: in preformatted text as they are, elsewhere the second and later ones as
	/// non-breaking spaces, so that none collapses.
	/// </summary>
	public void WriteSpaces(int count)
	{
		this.CloseStartTag();
		for (int i = 0; i < count; i++)
		{
			this.Raw((i == 0 || this.preformatted != 0) ? " " : "&nbsp;");
		}
	}

	public void WriteNonBreakingSpaces(int count)
	{
		this.CloseStartTag();
		for (int i = 0; i < count; i++)
		{
			this.Raw("&nbsp;");
		}
	}

	/// <summary>
	/// Tabs: in preformatted text as they are, elsewhere as spaces.
	/// </summary>
	public void WriteTabs(int count)
	{
		this.CloseStartTag();
		for (int i = 0; i < count; i++)
		{
			this.Raw(this.preformatted != 0 ? "\t" : "&nbsp;&nbsp;&nbsp; ");
		}
	}

	public void OpenBaseFont()
	{
		this.baseFonts++;
	}

	public void CloseBaseFont()
	{
		if (this.baseFonts > 0)
		{
			this.baseFonts--;
		}
	}

	/// <summary>
	/// The end of the document.
	/// </summary>
	public void EndDocument()
	{
		this.CloseStartTag();
		this.output.HasMore();
	}

	/// <summary>
	/// A Content-Type declaration is written when the output encoding is known.
	/// </summary>
	public bool IsEncodingKnown()
	{
		return this.OutputEncoding() != null;
	}

	public Encoding OutputEncoding()
	{
		EncodedStreamWriter encoded = this.output as EncodedStreamWriter;
		return (encoded != null) ? encoded.GetEncoding() : null;
	}

	public bool IsOutputOpen()
	{
		return this.output.IsOpen;
	}

	/// <summary>
	/// A tag given by its parts, for a callback writing its own markup.
	/// </summary>
	public void WriteTag(FrameTag name, string text, bool end, bool close, bool empty)
	{
		if (end)
		{
			this.WriteEndTag(name);
		}
		else
		{
			this.WriteStartTag(name);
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
