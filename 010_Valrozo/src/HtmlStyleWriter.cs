using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

using FontInfo = Brush;
using LineBox = Operand;
using SlotTable = FormatTreeStore;
using ConverterBase2 = IRtfSink;
using HtmlWriter = RtfGroupTracker;
using EncodingData = HtmlValues;
using IPictureCursor = IAutoFlushable;
using CharacterMap = FontTableSpec;
using CharCode = Opcode;
using Mode = ElementKind;
using NameToken = FrameTag;
internal class HtmlStyleWriter : ConverterBase2, IPictureCursor
{
	private const NameToken ListStartAttribute = (NameToken)26;
	private const NameToken WidthAttribute = (NameToken)47;
	private const NameToken DirectionAttribute = (NameToken)52;
	private const NameToken ColumnSpanAttribute = (NameToken)65;
	private const NameToken RowSpanAttribute = (NameToken)199;
	private const NameToken HeightAttribute = (NameToken)201;

	private static string[] listTypes = new string[] { null, null, "1", "a", "A", "i", "I" };

	private CharacterMap characterMap;
	private TextRunWriter runWriter;
	private NestingEntry[] nesting;
	private int nestingCount;
	private bool optionFlag;
	private Stream sourceStream;
	private int depth;
	private ArchiveEntryWriter headerWriter;
	private bool writeFragment;
	internal HtmlWriter writer;

	public HtmlStyleWriter(HtmlWriter writer, ArchiveEntryWriter headerWriter, bool writeFragment, Stream sourceStream, bool optionFlag, CharacterMap characterMap)
	{
		this.writer = writer;
		this.headerWriter = headerWriter;
		this.writeFragment = writeFragment;
		this.sourceStream = sourceStream;
		this.optionFlag = optionFlag;
		this.characterMap = characterMap;
	}

	private void OpenFormattingTags(FontInfo info)
	{
		PropertyEnumerator properties = info.Properties();
		if (!properties.MoveNext())
		{
			return;
		}
		CharRange property = properties.Current();
		while (true)
		{
			switch (property.GetCode())
			{
				case CharCode.c:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(NameToken.y);
					}
					break;
				case CharCode.y:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(NameToken.cl);
					}
					break;
				case CharCode.ay:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(NameToken.fd);
					}
					break;
				case CharCode.at:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(NameToken.ev);
					}
					break;
				case CharCode.au:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(NameToken.ex);
					}
					break;
				case CharCode.@as:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(NameToken.es);
					}
					break;
				case CharCode.ar:
					writer.WriteStartTag(NameToken.eo);
					writer.WriteAttributeName(NameToken.eu);
					writer.WriteAttributeValue(property.GetNode().GetBool() ? "font-variant: small-caps;" : "font-variant: normal;");
					break;
				case CharCode.i:
					writer.WriteStartTag(NameToken.eo);
					writer.WriteAttributeName(NameToken.eu);
					writer.WriteAttributeValue(property.GetNode().GetBool() ? "text-transform: uppercase;" : "text-transform: none;");
					break;
				case CharCode.aq:
					writer.WriteStartTag(NameToken.eo);
					writer.WriteAttributeName(NameToken.bj);
					writer.WriteAttributeValue(property.GetNode().GetBool() ? "rtl" : "ltr");
					break;
				case CharCode.p:
				{
					writer.WriteStartTag(NameToken.eo);
					writer.WriteAttributeName(NameToken.eu);
					writer.WriteAttributeValue("background-color:");
					PackedColor color = property.GetNode().GetColor();
					writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}", color.Red(), color.Green(), color.Blue()));
					break;
				}
				case CharCode.q:
				case CharCode.s:
				case CharCode.r:
					writer.WriteStartTag(NameToken.bz);
					if (!WriteFontAttributes(ref properties, ref property))
					{
						continue;
					}
					break;
			}
			if (!properties.MoveNext())
			{
				return;
			}
			property = properties.Current();
		}
	}

	private bool WriteFontAttributes(ref PropertyEnumerator properties, ref CharRange property)
	{
		while (true)
		{
			CharCode code = property.GetCode();
			if (code == CharCode.r)
			{
				writer.WriteAttributeName(NameToken.bt);
				if (property.GetNode().IsMulti())
				{
					ArrayRef names = this.GetStore().GetArray(property.GetNode());
					for (int i = 0; i < names.Count(); i++)
					{
						string name = names.GetEntry(i).Text();
						if (i != 0)
						{
							writer.WriteAttributeValue(", ");
						}
						writer.WriteAttributeValue(name);
					}
				}
				else
				{
					string name = this.GetStore().GetString(property.GetNode()).Text();
					writer.WriteAttributeValue(name);
				}
			}
			else if (code == CharCode.s)
			{
				LineBox size = property.GetNode();
				if (size.IsLength())
				{
					writer.WriteAttributeName(NameToken.el);
					writer.WriteAttributeValue(LineBox.HtmlFontUnitsFromTwips(size.ToInt32()).ToString());
				}
				else if (size.IsHtmlFontUnits())
				{
					writer.WriteAttributeName(NameToken.el);
					writer.WriteAttributeValue(size.ToInt32().ToString());
				}
				else if (size.IsRelativeHtmlFontUnits() && size.ToInt32() != 0)
				{
					writer.WriteAttributeName(NameToken.el);
					if (size.ToInt32() > 0)
					{
						writer.WriteAttributeValue("+" + size.ToInt32().ToString());
					}
					else
					{
						writer.WriteAttributeValue(size.ToInt32().ToString());
					}
				}
			}
			else if (code == CharCode.q)
			{
				writer.WriteAttributeName(NameToken.a5);
				PackedColor color = property.GetNode().GetColor();
				writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}", color.Red(), color.Green(), color.Blue()));
			}
			else
			{
				return false;
			}
			if (!properties.MoveNext())
			{
				return true;
			}
			property = properties.Current();
		}
	}

	private void CloseFormattingTags(FontInfo info)
	{
		ReversePropertyEnumerator properties = info.ReverseProperties();
		if (!properties.MoveNext())
		{
			return;
		}
		CharRange property = properties.Current();
		while (true)
		{
			switch (property.GetCode())
			{
				case CharCode.c:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(NameToken.y);
					}
					break;
				case CharCode.y:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(NameToken.cl);
					}
					break;
				case CharCode.ay:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(NameToken.fd);
					}
					break;
				case CharCode.at:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(NameToken.ev);
					}
					break;
				case CharCode.au:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(NameToken.ex);
					}
					break;
				case CharCode.@as:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(NameToken.es);
					}
					break;
				case CharCode.ar:
				case CharCode.i:
				case CharCode.aq:
				case CharCode.p:
					writer.WriteEndTag(NameToken.eo);
					break;
				case CharCode.q:
				case CharCode.s:
				case CharCode.r:
				{
					writer.WriteEndTag(NameToken.bz);
					bool exhausted = true;
					while (properties.MoveNext())
					{
						property = properties.Current();
						CharCode code = property.GetCode();
						if (code != CharCode.r && code != CharCode.s && code != CharCode.q)
						{
							exhausted = false;
							break;
						}
					}
					if (!exhausted)
					{
						continue;
					}
					break;
				}
			}
			if (!properties.MoveNext())
			{
				return;
			}
			property = properties.Current();
		}
	}

	protected override bool ProcessFieldCode(FontInfo info, int index)
	{
		uint position = info.TextBegin();
		while (position != info.TextEnd())
		{
			SlotTable.TextBuffer buffer = this.GetStore().GetRun(position);
			int length = buffer.GetLength();
			SlotTable.TextMode mode = buffer.GetMode();
			switch (mode)
			{
				case SlotTable.TextMode.f:
					writer.WriteSpaces(length);
					break;
				case SlotTable.TextMode.c:
					writer.WriteNonBreakingSpaces(length);
					break;
				case SlotTable.TextMode.g:
					writer.WriteTabs(length);
					break;
				case SlotTable.TextMode.d:
					while (length-- != 0)
					{
						if (writer.PreformattedDepth() == 0)
						{
							writer.WriteStartTag(NameToken.am);
						}
						writer.WriteLineBreak(false);
					}
					break;
				case SlotTable.TextMode.e:
					WriteTextRun(ref buffer, length);
					break;
			}
			position += (uint)buffer.PositionCount();
		}
		return true;
	}

	private void WriteTextRun(ref SlotTable.TextBuffer buffer, int length)
	{
		int start;
		int offset = 0;
		if (depth != 0 || length <= 10 || length >= 4096)
		{
			WriteBufferedText(out start, ref offset, ref buffer, length);
			return;
		}
		char[] chars = this.GetStore().GetScratch();
		buffer.CopyTo(0, chars, 0, 10);
		start = 0;
		while (start < 3 && (chars[start] == '<' || chars[start] == '"' || chars[start] == '\'' || chars[start] == '(' || chars[start] == '['))
		{
			start++;
		}
		bool isLink = false;
		bool addHttp = false;
		bool addFile = false;
		if (chars[start] == '\\')
		{
			if (chars[start + 1] == '\\' && char.IsLetterOrDigit(chars[start + 2]))
			{
				isLink = true;
				addFile = true;
			}
		}
		else
		{
			switch (chars[start])
			{
				case 'f':
					isLink = HasPrefix(chars, start, "ftp:") || HasPrefix(chars, start, "file://");
					break;
				case 'h':
					isLink = HasPrefix(chars, start, "http:") || HasPrefix(chars, start, "https:");
					break;
				case 'm':
					isLink = HasPrefix(chars, start, "mailto:");
					break;
				case 'w':
					if (HasPrefix(chars, start, "www."))
					{
						isLink = true;
						addHttp = true;
					}
					break;
			}
		}
		if (!isLink)
		{
			WriteBufferedText(out start, ref offset, ref buffer, length);
			return;
		}
		int end = 10 + buffer.CopyTo(10, chars, 10, chars.Length - 10);
		while (chars[end - 1] == '>' || chars[end - 1] == '"' || chars[end - 1] == '\'' || chars[end - 1] == ')' || chars[end - 1] == ']' || chars[end - 1] == '.' || chars[end - 1] == ',' || chars[end - 1] == ';')
		{
			end--;
		}
		if (start != 0)
		{
			writer.WriteText(chars, 0, start);
		}
		if (characterMap == null)
		{
			writer.WriteStartTag(NameToken.j);
			writer.WriteAttributeName(NameToken.cg);
			if (addHttp)
			{
				writer.WriteAttributeValue("");
			}
			else if (addFile)
			{
				writer.WriteAttributeValue("file://");
			}
			writer.WriteAttributeChars(chars, start, end - start);
			writer.CloseStartTag();
			writer.WriteText(chars, start, end - start);
			writer.WriteEndTag(NameToken.j);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, NameToken.j, false);
			string url = new string(chars, start, end - start);
			if (addHttp)
			{
				url = "http://" + url;
			}
			else if (addFile)
			{
				url = "file://" + url;
			}
			runWriter.AddSegment(NameToken.cg, url);
			runWriter.Flush(false);
			characterMap.Invoke(runWriter, writer);
			runWriter.Finish();
			if (writer.IsTagOpen())
			{
				writer.CloseStartTag();
			}
			if (!runWriter.ShouldDeleteContent())
			{
				writer.WriteText(chars, start, end - start);
			}
			if (runWriter.ShouldWriteEndTag())
			{
				runWriter.Restart(true, NameToken.j, runWriter.KeepsOpen());
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.Finish();
			}
			else if (!runWriter.KeepsOpen())
			{
				writer.WriteEndTag(NameToken.j);
			}
			if (writer.IsTagOpen())
			{
				writer.CloseStartTag();
			}
		}
		offset += end;
		if (offset != length)
		{
			WriteBufferedText(out start, ref offset, ref buffer, length);
		}
	}

	private static bool HasPrefix(char[] chars, int start, string prefix)
	{
		for (int i = 0; i < prefix.Length; i++)
		{
			if (chars[start + i] != prefix[i])
			{
				return false;
			}
		}
		return true;
	}

	private void WriteBufferedText(out int start, ref int offset, ref SlotTable.TextBuffer buffer, int length)
	{
		do
		{
			char[] chars;
			int count;
			buffer.GetText(offset, out chars, out start, out count);
			writer.WriteText(chars, start, count);
			offset = offset + count;
		}
		while (offset != length);
	}

	protected override void ReleaseWriter(bool disposing)
	{
		if (writer != null)
		{
			((IDisposable)writer).Dispose();
		}
		writer = null;
		base.ReleaseWriter(disposing);
	}

	protected override void WriteListItem(FontInfo info, int index)
	{
		LineBox marker = info.GetAttribute(CharCode.am);
		LineBox level = info.GetAttribute(CharCode.an);
		if (!marker.IsEmpty() && marker.GetBool())
		{
			writer.WriteEndTag(NameToken.dz);
		}
		else if (level.IsEmpty() || level.ToInt32() == 0)
		{
			if ((int)this.GetFlags() != 0)
			{
				this.CloseFormattingTags(info);
			}
			writer.WriteEndTag(NameToken.bl);
			if ((int)this.GetFlags() == 0)
			{
				this.CloseFormattingTags(info);
			}
		}
		else
		{
			for (int i = 0; i < level.ToInt32(); i++)
			{
				writer.WriteEndTag(NameToken.bl);
			}
		}
		writer.WriteLineBreak(true);
	}

	protected override void WriteSectionProperties(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		if (headerWriter != null && headerWriter.HasSubject())
		{
			headerWriter.WriteHeader(false, writer);
		}
		if (writeFragment)
		{
			writer.WriteLineBreak(true);
			writer.WriteEndTag(NameToken.bl);
		}
		else
		{
			writer.WriteLineBreak(true);
			writer.WriteEndTag(NameToken.aj);
			writer.WriteLineBreak(true);
			writer.WriteEndTag(NameToken.cj);
		}
		writer.WriteLineBreak(true);
	}

	protected override void SkipGroup(FontInfo info, int index)
	{
	}

	protected override void ProcessListBreak(FontInfo info, int index)
	{
		this.WriteListItem(info, index);
	}

	protected override void ProcessParagraphEnd(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
	}

	protected override void ProcessColumnStack(FontInfo info, int index)
	{
		bool isOpen = false;
		bool isPending = false;
		depth--;
		if (nestingCount != 0 && nesting[nestingCount - 1].Depth == depth)
		{
			nestingCount--;
			isOpen = nesting[nestingCount].IsOpen;
			isPending = nesting[nestingCount].IsPending;
		}
		if (isPending)
		{
			runWriter.Restart(true, NameToken.j, isOpen);
			runWriter.Flush(false);
			characterMap.Invoke(runWriter, writer);
			runWriter.Finish();
		}
		else if (!isOpen)
		{
			writer.WriteEndTag(NameToken.j);
		}
		if (writer.IsTagOpen())
		{
			writer.CloseStartTag();
		}
	}

	protected override void ProcessBlockEnd(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
	}

	protected override void ProcessTableRow(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		LineBox listType = info.GetAttribute(CharCode.af);
		writer.WriteLineBreak(true);
		if (listType.IsEmpty() || listType.ToInt32() == 1)
		{
			writer.WriteEndTag(NameToken.fe);
		}
		else
		{
			writer.WriteEndTag(NameToken.ds);
		}
		writer.WriteLineBreak(true);
	}

	protected override void ProcessBreakMarker(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		writer.WriteEndTag(NameToken.c1);
		writer.WriteLineBreak(true);
	}

	protected override void SkipNoteReference(FontInfo info, int index)
	{
	}

	protected override void SkipPictureData(FontInfo info, int index)
	{
	}

	protected override void SkipDrawing(FontInfo info, int index)
	{
	}

	protected override void SkipFootnote(FontInfo info, int index)
	{
	}

	protected override void ProcessPageNumber(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteEndTag(NameToken.ez);
		writer.WriteLineBreak(true);
	}

	protected override void ProcessHorizontalRule(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		writer.WriteLineBreak(true);
		writer.WriteEndTag(NameToken.ao);
		writer.WriteLineBreak(true);
	}

	protected override void ProcessSymbolRun(FontInfo info, int index)
	{
		LineBox hidden = info.GetAttribute(CharCode.aa);
		if (hidden.IsEmpty() || !hidden.GetBool())
		{
			this.CloseFormattingTags(info);
			writer.WriteEndTag(NameToken.e2);
			writer.WriteLineBreak(true);
		}
		info.GetAttribute(CharCode.b);
	}

	protected override void ProcessTabCharacter(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteEndTag(NameToken.fa);
		writer.WriteLineBreak(true);
	}

	protected override void ProcessCellEnd(FontInfo info, int index)
	{
		writer.CloseBaseFont();
		this.CloseFormattingTags(info);
	}

	public override bool TryEndDocument()
	{
		if (!base.TryEndDocument())
		{
			return false;
		}
		writer.EndDocument();
		return true;
	}

	bool IPictureCursor.IsOpen()
	{
		return writer != null && ((IPictureCursor)writer).IsOpen();
	}

	void IPictureCursor.Release()
	{
		if (writer != null)
		{
			((IPictureCursor)writer).Release();
		}
	}

	void IPictureCursor.HasMore()
	{
		((IPictureCursor)writer).HasMore();
		this.Restart();
		if (headerWriter != null)
		{
			headerWriter.Reset();
		}
		depth = 0;
	}

	protected override bool WriteCellProperties(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		LineBox marker = info.GetAttribute(CharCode.am);
		LineBox level = info.GetAttribute(CharCode.an);
		if (!marker.IsEmpty() && marker.GetBool())
		{
			writer.WriteStartTag(NameToken.dz);
		}
		else if (level.IsEmpty() || level.ToInt32() == 0)
		{
			if ((int)this.GetFlags() == 0)
			{
				this.OpenFormattingTags(info);
			}
			writer.WriteStartTag(NameToken.bl);
			if ((int)this.GetFlags() == 0)
			{
				writer.WriteAttribute(NameToken.ax, "PlainText");
			}
			LineBox spaceBefore = info.GetAttribute(CharCode.aw);
			LineBox spaceAfter = info.GetAttribute(CharCode.g);
			LineBox marginLeft = info.GetAttribute(CharCode.ab);
			LineBox marginRight = info.GetAttribute(CharCode.ao);
			LineBox paddingLeft = info.GetAttribute(CharCode.ac);
			LineBox paddingRight = info.GetAttribute(CharCode.ap);
			LineBox firstIndent = info.GetAttribute(CharCode.k);
			LineBox alignment = info.GetAttribute(CharCode.av);
			LineBox shading = info.GetAttribute(CharCode.b);
			LineBox direction = info.GetAttribute(CharCode.aq);
			if (!direction.IsEmpty())
			{
				writer.WriteAttribute(DirectionAttribute, direction.GetBool() ? "rtl" : "ltr");
			}
			if (!spaceBefore.IsEmpty() || !spaceAfter.IsEmpty() || !marginLeft.IsEmpty() || !marginRight.IsEmpty() || !paddingLeft.IsEmpty() || !paddingRight.IsEmpty() || !firstIndent.IsEmpty() || !alignment.IsEmpty() || !shading.IsEmpty())
			{
				writer.WriteAttributeName(NameToken.eu);
				if (!spaceBefore.IsEmpty())
				{
					writer.WriteAttributeValue("margin-top: ");
					writer.WriteAttributeValue(spaceBefore.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!spaceAfter.IsEmpty())
				{
					writer.WriteAttributeValue("margin-bottom: ");
					writer.WriteAttributeValue(spaceAfter.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!marginLeft.IsEmpty())
				{
					writer.WriteAttributeValue("margin-left: ");
					writer.WriteAttributeValue(marginLeft.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!marginRight.IsEmpty())
				{
					writer.WriteAttributeValue("margin-right: ");
					writer.WriteAttributeValue(marginRight.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!paddingLeft.IsEmpty())
				{
					writer.WriteAttributeValue("padding-left: ");
					writer.WriteAttributeValue(paddingLeft.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!paddingRight.IsEmpty())
				{
					writer.WriteAttributeValue("padding-right: ");
					writer.WriteAttributeValue(paddingRight.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!firstIndent.IsEmpty())
				{
					writer.WriteAttributeValue("text-indent: ");
					writer.WriteAttributeValue(firstIndent.ToPoints().ToString());
					writer.WriteAttributeValue("pt; ");
				}
				if (!alignment.IsEmpty() && alignment.ToInt32() < EncodingData.AlignNames.Length)
				{
					writer.WriteAttributeValue("text-align: ");
					writer.WriteAttributeValue(EncodingData.AlignNames[alignment.ToInt32()].Name);
					writer.WriteAttributeValue("; ");
				}
				if (!shading.IsEmpty())
				{
					writer.WriteAttributeValue("background-color: ");
					PackedColor color = shading.GetColor();
					writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2};", color.Red(), color.Green(), color.Blue()));
				}
			}
			if ((int)this.GetFlags() != 0)
			{
				this.OpenFormattingTags(info);
			}
		}
		else
		{
			for (int i = 0; i < level.ToInt32(); i++)
			{
				writer.WriteStartTag(NameToken.bl);
			}
		}
		FontInfo content = info.FirstChild();
		if (content.IsNull())
		{
			writer.WriteChar('\u00A0');
			return true;
		}
		if (FontInfo.AreSame(info.FirstChild(), info.LastChild()))
		{
			FontInfo first = info.FirstChild();
			if (first.Kind() == Mode.z && first.TextBegin() + 1u == first.TextEnd())
			{
				SlotTable.TextBuffer buffer = this.GetStore().GetRun(first.TextBegin());
				if (buffer.GetMode() == SlotTable.TextMode.f)
				{
					writer.WriteChar('\u00A0');
					this.WriteListItem(info, index);
					return false;
				}
			}
		}
		return true;
	}

	protected override bool WriteDocumentHeader(FontInfo info, int index)
	{
		if (sourceStream != null)
		{
			this.GetStore().ar(sourceStream);
		}
		if (writeFragment)
		{
			writer.WriteStartTag(NameToken.bl);
			writer.WriteAttribute(NameToken.ax, "BodyFragment");
			writer.WriteLineBreak(true);
		}
		else
		{
			bool replaced = false;
			bool suppressHead = false;
			bool keepOpen = false;
			writer.WriteStartTag(NameToken.cj);
			if (characterMap == null)
			{
				writer.WriteStartTag(NameToken.cc);
			}
			else
			{
				if (runWriter == null)
				{
					runWriter = new TextRunWriter(this);
				}
				runWriter.Restart(false, NameToken.cc, false);
			}
			if (characterMap != null)
			{
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.Finish();
				if (runWriter.ShouldWriteEndTag())
				{
					replaced = true;
				}
				if (runWriter.ShouldDeleteContent())
				{
					suppressHead = true;
				}
				if (runWriter.KeepsOpen())
				{
					keepOpen = true;
				}
			}
			if (!suppressHead)
			{
				if (writer.IsEncodingKnown())
				{
					writer.WriteStartTag(NameToken.dd);
					writer.WriteAttribute(NameToken.ck, "Content-Type");
					writer.WriteAttributeName(NameToken.ba);
					writer.bl("text/html; charset=");
					writer.WriteAttributeValue(CodePageTable.ForCodePage(writer.OutputEncoding().CodePage).CharsetName());
					writer.WriteLineBreak(true);
				}
				writer.WriteStartTag(NameToken.dd);
				writer.WriteLineBreak(true);
				if (this.GetComment() != null)
				{
					writer.WriteMarkup("<!-- " + this.GetComment() + " -->");
					writer.WriteLineBreak(true);
				}
			}
			if (replaced)
			{
				runWriter.Restart(true, NameToken.cc, keepOpen);
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.Finish();
			}
			else if (!keepOpen)
			{
				writer.WriteEndTag(NameToken.cc);
				writer.WriteLineBreak(true);
			}
			writer.WriteStartTag(NameToken.aj);
			writer.WriteLineBreak(true);
		}
		if (headerWriter != null && headerWriter.HasTitle())
		{
			headerWriter.WriteHeader(true, writer);
		}
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool CanSkip(FontInfo info, int index)
	{
		return false;
	}

	protected override void ProcessSectionMark(FontInfo info, int index)
	{
	}

	protected override void ProcessPageEnd(FontInfo info, int index)
	{
	}

	protected override void WriteLineBreak(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(NameToken.cf);
		if (writer.PreformattedDepth() == 0)
		{
			writer.WriteLineBreak(true);
		}
	}

	protected override void WriteFontName(FontInfo info, int index)
	{
		if (characterMap == null)
		{
			writer.WriteStartTag(NameToken.cp);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, NameToken.cp, false);
		}
		LineBox source = info.GetAttribute(CharCode.x);
		if (!source.IsEmpty())
		{
			string path = this.GetStore().GetString(source).Text();
			if (characterMap == null)
			{
				writer.WriteAttributeName(NameToken.ep);
				writer.WriteAttributeValue(path);
			}
			else
			{
				runWriter.AddSegment(NameToken.ep, path);
			}
		}
		LineBox width = info.GetAttribute(CharCode.a0);
		if (!width.IsEmpty())
		{
			if (characterMap == null)
			{
				writer.WriteAttributeName(NameToken.fq);
				writer.WriteAttributeValue(width.ToPixels().ToString());
			}
			else
			{
				runWriter.AddSegment(WidthAttribute, width.ToPixels().ToString());
			}
		}
		LineBox height = info.GetAttribute(CharCode.t);
		if (!height.IsEmpty())
		{
			if (characterMap == null)
			{
				writer.WriteAttributeName(NameToken.ce);
				writer.WriteAttributeValue(height.ToPixels().ToString());
			}
			else
			{
				runWriter.AddSegment(HeightAttribute, height.ToPixels().ToString());
			}
		}
		if (characterMap != null)
		{
			runWriter.Flush(true);
			characterMap.Invoke(runWriter, writer);
			runWriter.Finish();
		}
		if (writer.IsTagOpen())
		{
			writer.CloseStartTag();
		}
	}

	protected override void WriteShadingProperties(FontInfo info, int index)
	{
		writer.WriteStartTag(NameToken.a3);
		LineBox width = info.GetAttribute(CharCode.a0);
		if (!width.IsEmpty())
		{
			writer.WriteAttribute(WidthAttribute, width.ToPixels().ToString());
		}
		LineBox shading = info.GetAttribute(CharCode.b);
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeName(NameToken.eu);
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.WriteLineBreak(true);
	}

	protected override bool ProcessRowProperties(FontInfo info, int index)
	{
		return this.WriteCellProperties(info, index);
	}

	protected override bool WriteBodyStart(FontInfo info, int index)
	{
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool ProcessBookmarkStart(FontInfo info, int index)
	{
		bool isOpen = false;
		bool suppressText = false;
		bool isPending = false;
		if (characterMap == null)
		{
			writer.WriteStartTag(NameToken.j);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, NameToken.j, false);
		}
		LineBox name = info.GetAttribute(CharCode.u);
		if (!name.IsEmpty())
		{
			string anchor = this.GetStore().GetString(name).Text();
			if (characterMap == null)
			{
				writer.WriteAttributeName(NameToken.dg);
				writer.WriteAttributeValue(anchor);
			}
			else
			{
				runWriter.AddSegment(NameToken.dg, anchor);
			}
		}
		LineBox target = info.GetAttribute(CharCode.w);
		if (!target.IsEmpty())
		{
			string link = this.GetStore().GetString(target).Text();
			if (characterMap == null)
			{
				writer.WriteAttributeName(NameToken.cg);
				writer.WriteAttributeValue(link);
			}
			else
			{
				runWriter.AddSegment(NameToken.cg, link);
			}
		}
		if (characterMap != null)
		{
			runWriter.Flush(false);
			characterMap.Invoke(runWriter, writer);
			runWriter.Finish();
			if (runWriter.ShouldWriteEndTag())
			{
				isPending = true;
			}
			if (runWriter.ShouldDeleteContent())
			{
				suppressText = true;
			}
			if (runWriter.KeepsOpen())
			{
				isOpen = true;
			}
			if (isOpen || isPending)
			{
				if (nesting == null)
				{
					nesting = new NestingEntry[4];
				}
				else if (nesting.Length == nestingCount)
				{
					NestingEntry[] larger = new NestingEntry[nesting.Length * 2];
					Array.Copy(nesting, 0, larger, 0, nestingCount);
					nesting = larger;
				}
				nesting[nestingCount].Depth = depth;
				nesting[nestingCount].IsOpen = isOpen;
				nesting[nestingCount].IsPending = isPending;
				nestingCount++;
			}
		}
		if (writer.IsTagOpen())
		{
			writer.CloseStartTag();
		}
		depth++;
		return !suppressText;
	}

	protected override bool ProcessTrailingBlock(FontInfo info, int index)
	{
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool WriteListProperties(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		LineBox shading = info.GetAttribute(CharCode.b);
		LineBox marginLeft = info.GetAttribute(CharCode.ab);
		LineBox marginRight = info.GetAttribute(CharCode.ao);
		LineBox direction = info.GetAttribute(CharCode.aq);
		LineBox listType = info.GetAttribute(CharCode.af);
		LineBox startNumber = info.GetAttribute(CharCode.ae);
		bool bulleted = true;
		if (listType.IsEmpty() || listType.ToInt32() == 1)
		{
			writer.WriteStartTag(NameToken.fe);
		}
		else
		{
			writer.WriteStartTag(NameToken.ds);
			bulleted = false;
		}
		if (!direction.IsEmpty())
		{
			writer.WriteAttribute(DirectionAttribute, direction.GetBool() ? "rtl" : "ltr");
		}
		if (!bulleted && listType.ToInt32() != 2)
		{
			writer.WriteAttribute(NameToken.fc, listTypes[listType.ToInt32()]);
		}
		if (!bulleted && !startNumber.IsEmpty() && startNumber.ToInt32() != 1)
		{
			writer.WriteAttribute(ListStartAttribute, startNumber.ToInt32().ToString());
		}
		writer.WriteAttributeName(NameToken.eu);
		writer.WriteAttributeValue("margin-top: 0pt; ");
		writer.WriteAttributeValue("margin-bottom: 0pt; ");
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2};", color.Red(), color.Green(), color.Blue()));
		}
		if (!marginLeft.IsEmpty())
		{
			writer.WriteAttributeValue("margin-left: ");
			writer.WriteAttributeValue(marginLeft.ToPoints().ToString());
			writer.WriteAttributeValue("pt; ");
		}
		if (!marginRight.IsEmpty())
		{
			writer.WriteAttributeValue("margin-right: ");
			writer.WriteAttributeValue(marginRight.ToPoints().ToString());
			writer.WriteAttributeValue("pt; ");
		}
		writer.WriteLineBreak(true);
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool WriteParagraphSpacing(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(NameToken.c1);
		LineBox spaceBefore = info.GetAttribute(CharCode.aw);
		LineBox spaceAfter = info.GetAttribute(CharCode.g);
		if (!spaceBefore.IsEmpty() || !spaceAfter.IsEmpty())
		{
			writer.WriteAttributeName(NameToken.eu);
			if (!spaceBefore.IsEmpty())
			{
				writer.WriteAttributeValue("margin-top: ");
				writer.WriteAttributeValue(spaceBefore.ToPoints().ToString());
				writer.WriteAttributeValue("pt; ");
			}
			if (!spaceAfter.IsEmpty())
			{
				writer.WriteAttributeValue("margin-bottom: ");
				writer.WriteAttributeValue(spaceAfter.ToPoints().ToString());
				writer.WriteAttributeValue("pt; ");
			}
		}
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool AcceptNode(FontInfo info, int index)
	{
		return true;
	}

	protected override bool AcceptRun(FontInfo info, int index)
	{
		return true;
	}

	protected override bool AcceptStyle(FontInfo info, int index)
	{
		return true;
	}

	protected override bool AcceptField(FontInfo info, int index)
	{
		return true;
	}

	protected override bool WriteTableProperties(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(NameToken.ez);
		writer.WriteAttribute(NameToken.al, "1");
		LineBox width = info.GetAttribute(CharCode.a0);
		if (!width.IsEmpty())
		{
			writer.WriteAttribute(WidthAttribute, width.ToPixels().ToString());
		}
		LineBox direction = info.GetAttribute(CharCode.aq);
		if (!direction.IsEmpty())
		{
			writer.WriteAttribute(DirectionAttribute, direction.GetBool() ? "rtl" : "ltr");
		}
		writer.WriteAttributeName(NameToken.eu);
		writer.WriteAttributeValue("border:1 solid; border-collapse:collapse; ");
		LineBox marginLeft = info.GetAttribute(CharCode.ab);
		LineBox shading = info.GetAttribute(CharCode.b);
		if (!marginLeft.IsEmpty())
		{
			writer.WriteAttributeValue("margin-left: ");
			writer.WriteAttributeValue(marginLeft.ToPoints().ToString());
			writer.WriteAttributeValue("pt; ");
		}
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.WriteLineBreak(true);
		return true;
	}

	protected override bool WriteSectionEnd(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(NameToken.ao);
		writer.WriteLineBreak(true);
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool WriteImageProperties(FontInfo info, int index)
	{
		LineBox hidden = info.GetAttribute(CharCode.aa);
		LineBox columnSpan = info.GetAttribute(CharCode.ak);
		LineBox rowSpan = info.GetAttribute(CharCode.al);
		if (!hidden.IsEmpty() && hidden.GetBool())
		{
			return true;
		}
		writer.WriteLineBreak(true);
		writer.WriteStartTag(NameToken.e2);
		if (!columnSpan.IsEmpty() && columnSpan.ToInt32() != 1)
		{
			writer.WriteAttribute(ColumnSpanAttribute, columnSpan.ToInt32().ToString());
		}
		if (!rowSpan.IsEmpty() && rowSpan.ToInt32() != 1)
		{
			writer.WriteAttribute(RowSpanAttribute, rowSpan.ToInt32().ToString());
		}
		LineBox shading = info.GetAttribute(CharCode.b);
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeName(NameToken.eu);
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		this.OpenFormattingTags(info);
		FontInfo content = info.FirstChild();
		if (content.IsNull())
		{
			writer.WriteMarkup("");
		}
		return true;
	}

	protected override bool WriteColorRun(FontInfo info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(NameToken.fa);
		LineBox height = info.GetAttribute(CharCode.t);
		if (!height.IsEmpty())
		{
			writer.WriteAttribute(HeightAttribute, height.ToPixels().ToString());
		}
		LineBox shading = info.GetAttribute(CharCode.b);
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeName(NameToken.eu);
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.WriteLineBreak(true);
		return true;
	}

	protected override bool WriteDocumentBody(FontInfo info, int index)
	{
		this.OpenFormattingTags(info);
		writer.OpenBaseFont();
		return true;
	}

	public override bool CanWriteNext()
	{
		return writer.IsOutputOpen();
	}

	public override bool SupportsNesting()
	{
		return false;
	}

	public override void SetEncoding(Encoding encoding)
	{
		throw new InvalidOperationException();
	}

	private struct NestingEntry
	{
		public int Depth;
		public bool IsOpen;
		public bool IsPending;
	}
}
