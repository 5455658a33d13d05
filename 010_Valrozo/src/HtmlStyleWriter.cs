using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

using FontInfo = Brush;
using LineBox = Operand;
using SlotTable = dx;
using ConverterBase2 = IRtfSink;
using HtmlWriter = RtfGroupTracker;
using EncodingData = c1;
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
		d6 properties = info.m();
		if (!properties.MoveNext())
		{
			return;
		}
		CharRange property = properties.c();
		while (true)
		{
			switch (property.b())
			{
				case CharCode.c:
					if (property.e().r())
					{
						writer.bn(NameToken.y);
					}
					break;
				case CharCode.y:
					if (property.e().r())
					{
						writer.bn(NameToken.cl);
					}
					break;
				case CharCode.ay:
					if (property.e().r())
					{
						writer.bn(NameToken.fd);
					}
					break;
				case CharCode.at:
					if (property.e().r())
					{
						writer.bn(NameToken.ev);
					}
					break;
				case CharCode.au:
					if (property.e().r())
					{
						writer.bn(NameToken.ex);
					}
					break;
				case CharCode.@as:
					if (property.e().r())
					{
						writer.bn(NameToken.es);
					}
					break;
				case CharCode.ar:
					writer.bn(NameToken.eo);
					writer.bo(NameToken.eu);
					writer.bf(property.e().r() ? "font-variant: small-caps;" : "font-variant: normal;");
					break;
				case CharCode.i:
					writer.bn(NameToken.eo);
					writer.bo(NameToken.eu);
					writer.bf(property.e().r() ? "text-transform: uppercase;" : "text-transform: none;");
					break;
				case CharCode.aq:
					writer.bn(NameToken.eo);
					writer.bo(NameToken.bj);
					writer.bf(property.e().r() ? "rtl" : "ltr");
					break;
				case CharCode.p:
				{
					writer.bn(NameToken.eo);
					writer.bo(NameToken.eu);
					writer.bf("background-color:");
					PackedColor color = property.e().a4();
					writer.bf(string.Format("#{0:X2}{1:X2}{2:X2}", color.Red(), color.Green(), color.Blue()));
					break;
				}
				case CharCode.q:
				case CharCode.s:
				case CharCode.r:
					writer.bn(NameToken.bz);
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
			property = properties.c();
		}
	}

	private bool WriteFontAttributes(ref d6 properties, ref CharRange property)
	{
		while (true)
		{
			CharCode code = property.b();
			if (code == CharCode.r)
			{
				writer.bo(NameToken.bt);
				if (property.e().ay())
				{
					ArrayRef names = this.a4().f(property.e());
					for (int i = 0; i < names.Count(); i++)
					{
						string name = names.GetEntry(i).Text();
						if (i != 0)
						{
							writer.bf(", ");
						}
						writer.bf(name);
					}
				}
				else
				{
					string name = this.a4().g(property.e()).Text();
					writer.bf(name);
				}
			}
			else if (code == CharCode.s)
			{
				LineBox size = property.e();
				if (size.aw())
				{
					writer.bo(NameToken.el);
					writer.bf(LineBox.g(size.ak()).ToString());
				}
				else if (size.ax())
				{
					writer.bo(NameToken.el);
					writer.bf(size.a3().ToString());
				}
				else if (size.ar() && size.a3() != 0)
				{
					writer.bo(NameToken.el);
					if (size.a3() > 0)
					{
						writer.bf("+" + size.a3().ToString());
					}
					else
					{
						writer.bf(size.a3().ToString());
					}
				}
			}
			else if (code == CharCode.q)
			{
				writer.bo(NameToken.a5);
				PackedColor color = property.e().a4();
				writer.bf(string.Format("#{0:X2}{1:X2}{2:X2}", color.Red(), color.Green(), color.Blue()));
			}
			else
			{
				return false;
			}
			if (!properties.MoveNext())
			{
				return true;
			}
			property = properties.c();
		}
	}

	private void CloseFormattingTags(FontInfo info)
	{
		ek properties = info.z();
		if (!properties.MoveNext())
		{
			return;
		}
		CharRange property = properties.c();
		while (true)
		{
			switch (property.b())
			{
				case CharCode.c:
					if (property.e().r())
					{
						writer.bq(NameToken.y);
					}
					break;
				case CharCode.y:
					if (property.e().r())
					{
						writer.bq(NameToken.cl);
					}
					break;
				case CharCode.ay:
					if (property.e().r())
					{
						writer.bq(NameToken.fd);
					}
					break;
				case CharCode.at:
					if (property.e().r())
					{
						writer.bq(NameToken.ev);
					}
					break;
				case CharCode.au:
					if (property.e().r())
					{
						writer.bq(NameToken.ex);
					}
					break;
				case CharCode.@as:
					if (property.e().r())
					{
						writer.bq(NameToken.es);
					}
					break;
				case CharCode.ar:
				case CharCode.i:
				case CharCode.aq:
				case CharCode.p:
					writer.bq(NameToken.eo);
					break;
				case CharCode.q:
				case CharCode.s:
				case CharCode.r:
				{
					writer.bq(NameToken.bz);
					bool exhausted = true;
					while (properties.MoveNext())
					{
						property = properties.c();
						CharCode code = property.b();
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
			property = properties.c();
		}
	}

	protected override bool ProcessFieldCode(FontInfo info, int index)
	{
		uint position = info.x();
		while (position != info.v())
		{
			SlotTable.TextBuffer buffer = this.a4().z(position);
			int length = buffer.g();
			SlotTable.TextMode mode = buffer.f();
			switch (mode)
			{
				case SlotTable.TextMode.f:
					writer.a4(length);
					break;
				case SlotTable.TextMode.c:
					writer.a2(length);
					break;
				case SlotTable.TextMode.g:
					writer.a3(length);
					break;
				case SlotTable.TextMode.d:
					while (length-- != 0)
					{
						if (writer.p() == 0)
						{
							writer.bn(NameToken.am);
						}
						writer.f(false);
					}
					break;
				case SlotTable.TextMode.e:
					WriteTextRun(ref buffer, length);
					break;
			}
			position += (uint)buffer.c();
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
		char[] chars = this.a4().t();
		buffer.b(0, chars, 0, 10);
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
		int end = 10 + buffer.b(10, chars, 10, chars.Length - 10);
		while (chars[end - 1] == '>' || chars[end - 1] == '"' || chars[end - 1] == '\'' || chars[end - 1] == ')' || chars[end - 1] == ']' || chars[end - 1] == '.' || chars[end - 1] == ',' || chars[end - 1] == ';')
		{
			end--;
		}
		if (start != 0)
		{
			writer.au(chars, 0, start);
		}
		if (characterMap == null)
		{
			writer.bn(NameToken.j);
			writer.bo(NameToken.cg);
			if (addHttp)
			{
				writer.bf("");
			}
			else if (addFile)
			{
				writer.bf("file://");
			}
			writer.aw(chars, start, end - start);
			writer.ai();
			writer.au(chars, start, end - start);
			writer.bq(NameToken.j);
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
			runWriter.af();
			if (writer.y())
			{
				writer.ai();
			}
			if (!runWriter.u())
			{
				writer.au(chars, start, end - start);
			}
			if (runWriter.y())
			{
				runWriter.Restart(true, NameToken.j, runWriter.ab());
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.af();
			}
			else if (!runWriter.ab())
			{
				writer.bq(NameToken.j);
			}
			if (writer.y())
			{
				writer.ai();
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
			buffer.a(offset, out chars, out start, out count);
			writer.au(chars, start, count);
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
		LineBox marker = info.ao(CharCode.am);
		LineBox level = info.ao(CharCode.an);
		if (!marker.ao() && marker.r())
		{
			writer.bq(NameToken.dz);
		}
		else if (level.ao() || level.m() == 0)
		{
			if ((int)this.a9() != 0)
			{
				this.CloseFormattingTags(info);
			}
			writer.bq(NameToken.bl);
			if ((int)this.a9() == 0)
			{
				this.CloseFormattingTags(info);
			}
		}
		else
		{
			for (int i = 0; i < level.m(); i++)
			{
				writer.bq(NameToken.bl);
			}
		}
		writer.f(true);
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
			writer.f(true);
			writer.bq(NameToken.bl);
		}
		else
		{
			writer.f(true);
			writer.bq(NameToken.aj);
			writer.f(true);
			writer.bq(NameToken.cj);
		}
		writer.f(true);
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
			runWriter.af();
		}
		else if (!isOpen)
		{
			writer.bq(NameToken.j);
		}
		if (writer.y())
		{
			writer.ai();
		}
	}

	protected override void ProcessBlockEnd(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
	}

	protected override void ProcessTableRow(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		LineBox listType = info.ao(CharCode.af);
		writer.f(true);
		if (listType.ao() || listType.x() == 1)
		{
			writer.bq(NameToken.fe);
		}
		else
		{
			writer.bq(NameToken.ds);
		}
		writer.f(true);
	}

	protected override void ProcessBreakMarker(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		writer.bq(NameToken.c1);
		writer.f(true);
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
		writer.f(true);
		writer.bq(NameToken.ez);
		writer.f(true);
	}

	protected override void ProcessHorizontalRule(FontInfo info, int index)
	{
		this.CloseFormattingTags(info);
		writer.f(true);
		writer.bq(NameToken.ao);
		writer.f(true);
	}

	protected override void ProcessSymbolRun(FontInfo info, int index)
	{
		LineBox hidden = info.ao(CharCode.aa);
		if (hidden.ao() || !hidden.r())
		{
			this.CloseFormattingTags(info);
			writer.bq(NameToken.e2);
			writer.f(true);
		}
		info.ao(CharCode.b);
	}

	protected override void ProcessTabCharacter(FontInfo info, int index)
	{
		writer.f(true);
		writer.bq(NameToken.fa);
		writer.f(true);
	}

	protected override void ProcessCellEnd(FontInfo info, int index)
	{
		writer.s();
		this.CloseFormattingTags(info);
	}

	public override bool TryEndDocument()
	{
		if (!base.TryEndDocument())
		{
			return false;
		}
		writer.t();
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
		this.a3();
		if (headerWriter != null)
		{
			headerWriter.Reset();
		}
		depth = 0;
	}

	protected override bool WriteCellProperties(FontInfo info, int index)
	{
		writer.f(true);
		LineBox marker = info.ao(CharCode.am);
		LineBox level = info.ao(CharCode.an);
		if (!marker.ao() && marker.r())
		{
			writer.bn(NameToken.dz);
		}
		else if (level.ao() || level.m() == 0)
		{
			if ((int)this.a9() == 0)
			{
				this.OpenFormattingTags(info);
			}
			writer.bn(NameToken.bl);
			if ((int)this.a9() == 0)
			{
				writer.a6(NameToken.ax, "PlainText");
			}
			LineBox spaceBefore = info.ao(CharCode.aw);
			LineBox spaceAfter = info.ao(CharCode.g);
			LineBox marginLeft = info.ao(CharCode.ab);
			LineBox marginRight = info.ao(CharCode.ao);
			LineBox paddingLeft = info.ao(CharCode.ac);
			LineBox paddingRight = info.ao(CharCode.ap);
			LineBox firstIndent = info.ao(CharCode.k);
			LineBox alignment = info.ao(CharCode.av);
			LineBox shading = info.ao(CharCode.b);
			LineBox direction = info.ao(CharCode.aq);
			if (!direction.ao())
			{
				writer.a6(DirectionAttribute, direction.r() ? "rtl" : "ltr");
			}
			if (!spaceBefore.ao() || !spaceAfter.ao() || !marginLeft.ao() || !marginRight.ao() || !paddingLeft.ao() || !paddingRight.ao() || !firstIndent.ao() || !alignment.ao() || !shading.ao())
			{
				writer.bo(NameToken.eu);
				if (!spaceBefore.ao())
				{
					writer.bf("margin-top: ");
					writer.bf(spaceBefore.q().ToString());
					writer.bf("pt; ");
				}
				if (!spaceAfter.ao())
				{
					writer.bf("margin-bottom: ");
					writer.bf(spaceAfter.q().ToString());
					writer.bf("pt; ");
				}
				if (!marginLeft.ao())
				{
					writer.bf("margin-left: ");
					writer.bf(marginLeft.q().ToString());
					writer.bf("pt; ");
				}
				if (!marginRight.ao())
				{
					writer.bf("margin-right: ");
					writer.bf(marginRight.q().ToString());
					writer.bf("pt; ");
				}
				if (!paddingLeft.ao())
				{
					writer.bf("padding-left: ");
					writer.bf(paddingLeft.q().ToString());
					writer.bf("pt; ");
				}
				if (!paddingRight.ao())
				{
					writer.bf("padding-right: ");
					writer.bf(paddingRight.q().ToString());
					writer.bf("pt; ");
				}
				if (!firstIndent.ao())
				{
					writer.bf("text-indent: ");
					writer.bf(firstIndent.q().ToString());
					writer.bf("pt; ");
				}
				if (!alignment.ao() && alignment.x() < EncodingData.aoe.Length)
				{
					writer.bf("text-align: ");
					writer.bf(EncodingData.aoe[alignment.x()].a);
					writer.bf("; ");
				}
				if (!shading.ao())
				{
					writer.bf("background-color: ");
					PackedColor color = shading.a4();
					writer.bf(string.Format("#{0:X2}{1:X2}{2:X2};", color.Red(), color.Green(), color.Blue()));
				}
			}
			if ((int)this.a9() != 0)
			{
				this.OpenFormattingTags(info);
			}
		}
		else
		{
			for (int i = 0; i < level.m(); i++)
			{
				writer.bn(NameToken.bl);
			}
		}
		FontInfo content = info.g();
		if (content.aa())
		{
			writer.l('\u00A0');
			return true;
		}
		if (FontInfo.d(info.g(), info.h()))
		{
			FontInfo first = info.g();
			if (first.u() == Mode.z && first.x() + 1u == first.v())
			{
				SlotTable.TextBuffer buffer = this.a4().z(first.x());
				if (buffer.f() == SlotTable.TextMode.f)
				{
					writer.l('\u00A0');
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
			this.a4().ar(sourceStream);
		}
		if (writeFragment)
		{
			writer.bn(NameToken.bl);
			writer.a6(NameToken.ax, "BodyFragment");
			writer.f(true);
		}
		else
		{
			bool replaced = false;
			bool suppressHead = false;
			bool keepOpen = false;
			writer.bn(NameToken.cj);
			if (characterMap == null)
			{
				writer.bn(NameToken.cc);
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
				runWriter.af();
				if (runWriter.y())
				{
					replaced = true;
				}
				if (runWriter.u())
				{
					suppressHead = true;
				}
				if (runWriter.ab())
				{
					keepOpen = true;
				}
			}
			if (!suppressHead)
			{
				if (writer.aa())
				{
					writer.bn(NameToken.dd);
					writer.a6(NameToken.ck, "Content-Type");
					writer.bo(NameToken.ba);
					writer.bl("text/html; charset=");
					writer.bf(ElementMap.aa(writer.ac().CodePage).n());
					writer.f(true);
				}
				writer.bn(NameToken.dd);
				writer.f(true);
				if (this.a7() != null)
				{
					writer.be("<!-- " + this.a7() + " -->");
					writer.f(true);
				}
			}
			if (replaced)
			{
				runWriter.Restart(true, NameToken.cc, keepOpen);
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.af();
			}
			else if (!keepOpen)
			{
				writer.bq(NameToken.cc);
				writer.f(true);
			}
			writer.bn(NameToken.aj);
			writer.f(true);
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
		writer.f(true);
		writer.bn(NameToken.cf);
		if (writer.p() == 0)
		{
			writer.f(true);
		}
	}

	protected override void WriteFontName(FontInfo info, int index)
	{
		if (characterMap == null)
		{
			writer.bn(NameToken.cp);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, NameToken.cp, false);
		}
		LineBox source = info.ao(CharCode.x);
		if (!source.ao())
		{
			string path = this.a4().g(source).Text();
			if (characterMap == null)
			{
				writer.bo(NameToken.ep);
				writer.bf(path);
			}
			else
			{
				runWriter.AddSegment(NameToken.ep, path);
			}
		}
		LineBox width = info.ao(CharCode.a0);
		if (!width.ao())
		{
			if (characterMap == null)
			{
				writer.bo(NameToken.fq);
				writer.bf(width.y().ToString());
			}
			else
			{
				runWriter.AddSegment(WidthAttribute, width.y().ToString());
			}
		}
		LineBox height = info.ao(CharCode.t);
		if (!height.ao())
		{
			if (characterMap == null)
			{
				writer.bo(NameToken.ce);
				writer.bf(height.y().ToString());
			}
			else
			{
				runWriter.AddSegment(HeightAttribute, height.y().ToString());
			}
		}
		if (characterMap != null)
		{
			runWriter.Flush(true);
			characterMap.Invoke(runWriter, writer);
			runWriter.af();
		}
		if (writer.y())
		{
			writer.ai();
		}
	}

	protected override void WriteShadingProperties(FontInfo info, int index)
	{
		writer.bn(NameToken.a3);
		LineBox width = info.ao(CharCode.a0);
		if (!width.ao())
		{
			writer.a6(WidthAttribute, width.y().ToString());
		}
		LineBox shading = info.ao(CharCode.b);
		if (!shading.ao())
		{
			writer.bo(NameToken.eu);
			writer.bf("background-color: ");
			PackedColor color = shading.a4();
			writer.bf(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.f(true);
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
			writer.bn(NameToken.j);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, NameToken.j, false);
		}
		LineBox name = info.ao(CharCode.u);
		if (!name.ao())
		{
			string anchor = this.a4().g(name).Text();
			if (characterMap == null)
			{
				writer.bo(NameToken.dg);
				writer.bf(anchor);
			}
			else
			{
				runWriter.AddSegment(NameToken.dg, anchor);
			}
		}
		LineBox target = info.ao(CharCode.w);
		if (!target.ao())
		{
			string link = this.a4().g(target).Text();
			if (characterMap == null)
			{
				writer.bo(NameToken.cg);
				writer.bf(link);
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
			runWriter.af();
			if (runWriter.y())
			{
				isPending = true;
			}
			if (runWriter.u())
			{
				suppressText = true;
			}
			if (runWriter.ab())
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
		if (writer.y())
		{
			writer.ai();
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
		writer.f(true);
		LineBox shading = info.ao(CharCode.b);
		LineBox marginLeft = info.ao(CharCode.ab);
		LineBox marginRight = info.ao(CharCode.ao);
		LineBox direction = info.ao(CharCode.aq);
		LineBox listType = info.ao(CharCode.af);
		LineBox startNumber = info.ao(CharCode.ae);
		bool bulleted = true;
		if (listType.ao() || listType.x() == 1)
		{
			writer.bn(NameToken.fe);
		}
		else
		{
			writer.bn(NameToken.ds);
			bulleted = false;
		}
		if (!direction.ao())
		{
			writer.a6(DirectionAttribute, direction.r() ? "rtl" : "ltr");
		}
		if (!bulleted && listType.x() != 2)
		{
			writer.a6(NameToken.fc, listTypes[listType.x()]);
		}
		if (!bulleted && !startNumber.ao() && startNumber.m() != 1)
		{
			writer.a6(ListStartAttribute, startNumber.m().ToString());
		}
		writer.bo(NameToken.eu);
		writer.bf("margin-top: 0pt; ");
		writer.bf("margin-bottom: 0pt; ");
		if (!shading.ao())
		{
			writer.bf("background-color: ");
			PackedColor color = shading.a4();
			writer.bf(string.Format("#{0:X2}{1:X2}{2:X2};", color.Red(), color.Green(), color.Blue()));
		}
		if (!marginLeft.ao())
		{
			writer.bf("margin-left: ");
			writer.bf(marginLeft.q().ToString());
			writer.bf("pt; ");
		}
		if (!marginRight.ao())
		{
			writer.bf("margin-right: ");
			writer.bf(marginRight.q().ToString());
			writer.bf("pt; ");
		}
		writer.f(true);
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool WriteParagraphSpacing(FontInfo info, int index)
	{
		writer.f(true);
		writer.bn(NameToken.c1);
		LineBox spaceBefore = info.ao(CharCode.aw);
		LineBox spaceAfter = info.ao(CharCode.g);
		if (!spaceBefore.ao() || !spaceAfter.ao())
		{
			writer.bo(NameToken.eu);
			if (!spaceBefore.ao())
			{
				writer.bf("margin-top: ");
				writer.bf(spaceBefore.q().ToString());
				writer.bf("pt; ");
			}
			if (!spaceAfter.ao())
			{
				writer.bf("margin-bottom: ");
				writer.bf(spaceAfter.q().ToString());
				writer.bf("pt; ");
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
		writer.f(true);
		writer.bn(NameToken.ez);
		writer.a6(NameToken.al, "1");
		LineBox width = info.ao(CharCode.a0);
		if (!width.ao())
		{
			writer.a6(WidthAttribute, width.y().ToString());
		}
		LineBox direction = info.ao(CharCode.aq);
		if (!direction.ao())
		{
			writer.a6(DirectionAttribute, direction.r() ? "rtl" : "ltr");
		}
		writer.bo(NameToken.eu);
		writer.bf("border:1 solid; border-collapse:collapse; ");
		LineBox marginLeft = info.ao(CharCode.ab);
		LineBox shading = info.ao(CharCode.b);
		if (!marginLeft.ao())
		{
			writer.bf("margin-left: ");
			writer.bf(marginLeft.q().ToString());
			writer.bf("pt; ");
		}
		if (!shading.ao())
		{
			writer.bf("background-color: ");
			PackedColor color = shading.a4();
			writer.bf(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.f(true);
		return true;
	}

	protected override bool WriteSectionEnd(FontInfo info, int index)
	{
		writer.f(true);
		writer.bn(NameToken.ao);
		writer.f(true);
		this.OpenFormattingTags(info);
		return true;
	}

	protected override bool WriteImageProperties(FontInfo info, int index)
	{
		LineBox hidden = info.ao(CharCode.aa);
		LineBox columnSpan = info.ao(CharCode.ak);
		LineBox rowSpan = info.ao(CharCode.al);
		if (!hidden.ao() && hidden.r())
		{
			return true;
		}
		writer.f(true);
		writer.bn(NameToken.e2);
		if (!columnSpan.ao() && columnSpan.m() != 1)
		{
			writer.a6(ColumnSpanAttribute, columnSpan.m().ToString());
		}
		if (!rowSpan.ao() && rowSpan.m() != 1)
		{
			writer.a6(RowSpanAttribute, rowSpan.m().ToString());
		}
		LineBox shading = info.ao(CharCode.b);
		if (!shading.ao())
		{
			writer.bo(NameToken.eu);
			writer.bf("background-color: ");
			PackedColor color = shading.a4();
			writer.bf(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		this.OpenFormattingTags(info);
		FontInfo content = info.g();
		if (content.aa())
		{
			writer.be("");
		}
		return true;
	}

	protected override bool WriteColorRun(FontInfo info, int index)
	{
		writer.f(true);
		writer.bn(NameToken.fa);
		LineBox height = info.ao(CharCode.t);
		if (!height.ao())
		{
			writer.a6(HeightAttribute, height.y().ToString());
		}
		LineBox shading = info.ao(CharCode.b);
		if (!shading.ao())
		{
			writer.bo(NameToken.eu);
			writer.bf("background-color: ");
			PackedColor color = shading.a4();
			writer.bf(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.f(true);
		return true;
	}

	protected override bool WriteDocumentBody(FontInfo info, int index)
	{
		this.OpenFormattingTags(info);
		writer.ag();
		return true;
	}

	public override bool CanWriteNext()
	{
		return writer.ak();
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
