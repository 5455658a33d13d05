using System;
using System.IO;
using System.Text;

/// <summary>
/// The HTML to HTML writer: reads HTML tokens (the HTML held in an encapsulating RTF document, or
/// the head and tail text of an injection) and writes them again through the HTML writer: known
/// tags with their known attributes, text escaped, comments and unknown tags left out. For a
/// fragment the html, head and body elements are left out (the head with its content) and the rest
/// is put in a div of class BodyFragment. With filterHtml, script, the event attributes and
/// javascript: URLs are dropped. The tag callback, when there is one, is given each tag through a
/// CacheWrapper and decides what of it is written.
/// ctor: (HTML source, writer, convert a fragment, write a fragment, filter, tag callback, truncate
/// for the callback, a tail follows, trace stream, trace flag, trace value, small CSS block size,
/// keep display:none).
/// </summary>
internal class EncapsulatedHtmlWriter : ParserBase, IAutoFlushable, IDisposable
{
	private HtmlTokenSource source;

	private HtmlWriter writer;

	private bool outputFragment;

	private bool filter;

	private FontTableSpec callback;

	private CacheWrapper callbackContext;

	private bool hasTail;

	/// <summary>
	/// The token being written (CacheWrapper reads the tag name through it).
	/// </summary>
	internal HtmlToken CurrentToken;

	private bool done;

	private bool started;

	private int skipDepth;

	private TagKind skipTag;

	private bool writeAttributes = true;

	private char[] one = new char[2];

	public EncapsulatedHtmlWriter(HtmlTokenSource source, HtmlWriter writer, bool convertFragment, bool outputFragment, bool filterHtml, FontTableSpec callback, bool truncateForCallback, bool hasTail, Stream traceStream, bool traceFlag, int traceValue, int smallCssBlock, bool keepDisplayNone)
	{
		this.source = source;
		this.writer = writer;
		this.outputFragment = outputFragment;
		this.filter = filterHtml;
		this.callback = callback;
		this.hasTail = hasTail;
		this.source.Initialize(this);
	}

	public override bool HasMore()
	{
		this.Release();
		return this.done;
	}

	/// <summary>
	/// Starts over on new text (the tail of an injection).
	/// </summary>
	public void b8(string text, bool plainText)
	{
		HtmlNormalizer document = this.source as HtmlNormalizer;
		if (document != null)
		{
			document.Restart(text, plainText);
		}
		else
		{
			((HtmlTokenizer)this.source).Restart(text, plainText);
		}
		this.done = false;
		this.started = false;
	}

	public override void Release()
	{
		if (this.done)
		{
			return;
		}
		if (!this.started)
		{
			this.started = true;
			if (this.outputFragment)
			{
				this.writer.WriteMarkup("<div class=\"BodyFragment\">");
				this.writer.WriteLineBreak(true);
			}
		}
		ParserEvent kind = this.source.CreateEncoder();
		if (kind == 0)
		{
			return;
		}
		this.CurrentToken = this.source.Options();
		switch (kind)
		{
		case ParserEvent.b:
			this.writer.CloseStartTag();
			if (this.outputFragment)
			{
				this.writer.WriteLineBreak(true);
				this.writer.WriteMarkup("</div>");
			}
			this.writer.WriteLineBreak(true);
			this.writer.EndDocument();
			this.done = true;
			return;
		case ParserEvent.j:
			if (this.skipDepth == 0)
			{
				this.WriteText();
			}
			return;
		case ParserEvent.i:
			this.WriteTag();
			return;
		}
	}

	private void WriteText()
	{
		ParseSource.RunWalker runs = this.CurrentToken.GetRunWalker().Rewind();
		while (runs.MoveNext())
		{
			ElementToken run = runs.Current();
			if (run.IsEscaped())
			{
				int count = run.ReadInto(this.one, 0, 2);
				this.writer.WriteText(this.one, 0, count);
			}
			else
			{
				this.writer.WriteText(run.Buffer(), run.Offset(), run.Length());
			}
		}
	}

	/// <summary>
	/// Elements whose content is left out: the head of a fragment, and script when filtering.
	/// </summary>
	private bool SkipsContent(TagKind tag)
	{
		return (this.outputFragment && (byte)tag == 52) || (this.filter && ((byte)tag == 91 || (byte)tag == 44 || (byte)tag == 45));
	}

	private bool Omitted(TagKind tag)
	{
		return this.outputFragment && ((byte)tag == 54 || (byte)tag == 22);
	}

	private void WriteTag()
	{
		TagKind tag = this.CurrentToken.GetTagKind();
		if ((byte)tag <= 7 || !this.CurrentToken.HasName())
		{
			return;
		}
		if (this.skipDepth != 0)
		{
			if (tag == this.skipTag)
			{
				this.skipDepth += this.CurrentToken.IsEndTag() ? -1 : (this.CurrentToken.IsSelfClosing() ? 0 : 1);
			}
			return;
		}
		if (this.SkipsContent(tag))
		{
			if (!this.CurrentToken.IsEndTag() && !this.CurrentToken.IsSelfClosing())
			{
				this.skipTag = tag;
				this.skipDepth = 1;
			}
			return;
		}
		if (this.Omitted(tag))
		{
			return;
		}
		FrameTag name = HtmlElements.Nodes[(byte)tag].Name;
		if (name == FrameTag.Unknown || name == (FrameTag)0)
		{
			return;
		}
		if (this.callback != null)
		{
			if (this.callbackContext == null)
			{
				this.callbackContext = new CacheWrapper(this);
			}
			this.callbackContext.BeginTag(this.CurrentToken.IsEndTag(), name, false);
			this.callbackContext.SetAttributes(this.CurrentToken.IsSelfClosing(), this.CurrentToken.EntryCount - this.CurrentToken.EntryStart, new ByteSource(this.CurrentToken.Mode, this.CurrentToken.Phase));
			this.writeAttributes = true;
			this.callback(this.callbackContext, this.writer);
			return;
		}
		if (this.CurrentToken.IsEndTag())
		{
			this.writer.WriteEndTag(name);
			return;
		}
		this.writer.WriteStartTag(name);
		this.WriteAttributes();
		this.writer.CloseStartTag();
	}

	private void WriteAttributes()
	{
		for (int i = this.CurrentToken.EntryStart; i < this.CurrentToken.EntryCount; i++)
		{
			this.WriteTagAttribute(i - this.CurrentToken.EntryStart, true, true);
		}
	}

	private bool Filtered(FrameTag name, string value)
	{
		if (!this.filter)
		{
			return false;
		}
		string text = HtmlNames.Entries[(int)name].Name;
		if (text.StartsWith("on", StringComparison.Ordinal))
		{
			return true;
		}
		return value.Trim().StartsWith("javascript:", StringComparison.OrdinalIgnoreCase);
	}

	// What the tag callback context (CacheWrapper) reads the current tag's attributes by.
	internal Record GetAttributeRecord(int index)
	{
		return HtmlNames.Entries[(int)this.CurrentToken.Entries[this.CurrentToken.EntryStart + index].Name].Attribute;
	}

	internal string GetAttributeName(int index)
	{
		return this.CurrentToken.GetFragmentText(ref this.CurrentToken.Entries[this.CurrentToken.EntryStart + index].NameCursor, 256);
	}

	internal Slot GetAttributeSlot(int index)
	{
		return new Slot(this.CurrentToken.Entries[this.CurrentToken.EntryStart + index].Flags, this.CurrentToken.Entries[this.CurrentToken.EntryStart + index].Kind);
	}

	internal string GetAttributeValue(int index)
	{
		return this.CurrentToken.GetFragmentText(ref this.CurrentToken.Entries[this.CurrentToken.EntryStart + index].ValueCursor, 65536);
	}

	internal int ReadAttributeValue(int index, char[] buffer, int offset, int count)
	{
		string value = this.GetAttributeValue(index);
		int length = Math.Min(count, value.Length);
		value.CopyTo(0, buffer, offset, length);
		return length;
	}

	/// <summary>
	/// Writes attribute index of the current tag (name and value as asked).
	/// </summary>
	internal void WriteTagAttribute(int index, bool writeName, bool writeValue)
	{
		FrameTag name = this.CurrentToken.Entries[this.CurrentToken.EntryStart + index].Name;
		if (!writeName || name == FrameTag.Unknown || name == (FrameTag)0 || !this.writer.IsTagOpen())
		{
			return;
		}
		string value = writeValue ? this.GetAttributeValue(index) : string.Empty;
		if (this.Filtered(name, value))
		{
			return;
		}
		this.writer.WriteAttribute(name, value);
	}

	/// <summary>
	/// Writes the current tag with its attributes (the callback's default).
	/// </summary>
	internal void WriteCurrentTag(bool writeAttributes)
	{
		FrameTag name = HtmlElements.Nodes[(byte)this.CurrentToken.GetTagKind()].Name;
		if (this.CurrentToken.IsEndTag())
		{
			this.writer.WriteEndTag(name);
			return;
		}
		this.writer.WriteStartTag(name);
		if (writeAttributes)
		{
			this.WriteAttributes();
		}
		this.writer.CloseStartTag();
	}

	bool IAutoFlushable.IsOpen()
	{
		return false;
	}

	void IAutoFlushable.Release()
	{
	}

	void IAutoFlushable.HasMore()
	{
	}

	void IDisposable.Dispose()
	{
		IDisposable disposable = this.source as IDisposable;
		if (disposable != null)
		{
			disposable.Dispose();
		}
		this.source = null;
	}
}
