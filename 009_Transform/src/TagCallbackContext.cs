/// <summary>
/// What a tag callback (FontTableSpec) sees of the tag the HTML writer is about to write: its
/// name, whether it is an end tag, its attributes, and the choices the callback makes (write the
/// end tag, drop the content, keep the element open).
/// </summary>
internal abstract class TagCallbackContext
{
	private bool endTag;

	private FrameTag tagName;

	private bool empty;

	private int attributeCount;

	private ByteSource parts;

	private bool writeEndTag;

	private bool deleteContent;

	private bool keepOpen;

	internal abstract Record GetRecord(int index);

	internal abstract string GetText(int index);

	internal abstract Slot GetEntry(int index);

	internal abstract string GetLabel(int index);

	internal abstract string ReadName();

	internal abstract int ReadChars(int index, char[] buffer, int offset, int count);

	internal abstract void SetFlags(int index, bool writeName, bool writeValue);

	internal abstract void SetEnabled(bool writeAttributes);

	/// <summary>
	/// Starts a tag: end tag or start tag, its name, and whether the element is kept open.
	/// </summary>
	internal void BeginTag(bool endTag, FrameTag tagName, bool keepOpen)
	{
		this.endTag = endTag;
		this.tagName = tagName;
		this.keepOpen = keepOpen;
		this.writeEndTag = false;
		this.deleteContent = false;
		this.attributeCount = 0;
	}

	/// <summary>
	/// The attributes of the tag are known.
	/// </summary>
	internal void SetAttributes(bool empty, int attributeCount, ByteSource parts)
	{
		this.empty = empty;
		this.attributeCount = attributeCount;
		this.parts = parts;
	}

	/// <summary>
	/// The callback is done with the tag.
	/// </summary>
	internal void Finish()
	{
		this.attributeCount = 0;
	}

	internal FrameTag GetTagName()
	{
		return this.tagName;
	}

	internal bool IsEndTag()
	{
		return this.endTag;
	}

	internal ByteSource GetParts()
	{
		return this.parts;
	}

	internal int AttributeCount()
	{
		return this.attributeCount;
	}

	/// <summary>
	/// The callback asked for the end tag to be written after the content.
	/// </summary>
	internal bool ShouldWriteEndTag()
	{
		return this.writeEndTag;
	}

	/// <summary>
	/// The callback asked for the content to be dropped.
	/// </summary>
	internal bool ShouldDeleteContent()
	{
		return this.deleteContent;
	}

	/// <summary>
	/// The element stays open.
	/// </summary>
	internal bool KeepsOpen()
	{
		return this.keepOpen;
	}
}
