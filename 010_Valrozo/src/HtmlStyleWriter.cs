/*
 * Walks a format tree and writes it as HTML through an HtmlWriter. Each FormatTreeWalker override
 * either starts markup for a node or ends what its counterpart started, so the pairs must keep
 * their tag order. OpenFormattingTags turns a node's character properties into nested start tags,
 * and CloseFormattingTags ends them in reverse order on the same node. When a FontTableSpec is
 * given, FrameTag.j, FrameTag.cc and FrameTag.cp tags are built in a TextRunWriter and passed to
 * its callback, whose verdict decides whether content and end tags are written. FrameTag.j
 * verdicts are held on a depth-keyed stack until ProcessColumnStack ends the tag, and long plain
 * text runs are scanned for link-like prefixes.
 */
using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

internal class HtmlStyleWriter : FormatTreeWalker, IAutoFlushable
{
	/// <summary>
	/// These tags are cast from raw numbers rather than named FrameTag members. The list, table,
	/// image and row methods below write them as attribute names.
	/// </summary>
	private const FrameTag ListStartAttribute = (FrameTag)26;
	private const FrameTag WidthAttribute = (FrameTag)47;
	private const FrameTag DirectionAttribute = (FrameTag)52;
	private const FrameTag ColumnSpanAttribute = (FrameTag)65;
	private const FrameTag RowSpanAttribute = (FrameTag)199;
	private const FrameTag HeightAttribute = (FrameTag)201;

	/// <summary>
	/// Indexed by the list type operand in WriteListProperties. Type 1 takes the bulleted branch
	/// and type 2 writes no type attribute, so only indices 3 to 6 are read: for example, type 3
	/// writes "a".
	/// </summary>
	private static string[] listTypes = new string[] { null, null, "1", "a", "A", "i", "I" };

	/// <summary>
	/// When null, every tag is written straight to writer. Otherwise FrameTag.j, FrameTag.cc and
	/// FrameTag.cp start tags go through runWriter and characterMap.Invoke.
	/// </summary>
	private FontTableSpec characterMap;
	/// <summary>
	/// Created on first use and reused afterwards. Each use starts with Restart, so no state from a
	/// previous tag carries over.
	/// </summary>
	private TextRunWriter runWriter;
	/// <summary>
	/// Stack of callback verdicts for open FrameTag.j tags, with nestingCount as its size.
	/// ProcessBookmarkStart pushes an entry, and ProcessColumnStack pops it when the entry's Depth
	/// equals the decremented depth.
	/// </summary>
	private NestingEntry[] nesting;
	private int nestingCount;
	private bool optionFlag;
	private Stream sourceStream;
	/// <summary>
	/// ProcessBookmarkStart raises this and ProcessColumnStack lowers it, and HasMore resets it to
	/// zero. While it is nonzero, WriteTextRun writes text without the link scan.
	/// </summary>
	private int depth;
	private ArchiveEntryWriter headerWriter;
	/// <summary>
	/// Selects a single FrameTag.bl wrapper in WriteDocumentHeader and WriteSectionProperties,
	/// instead of the FrameTag.cj and FrameTag.aj tags of a full document.
	/// </summary>
	private bool writeFragment;
	internal HtmlWriter writer;

	/// <summary>
	/// Only stores the arguments. headerWriter, sourceStream and characterMap are each null-checked
	/// before use.
	/// </summary>
	public HtmlStyleWriter(HtmlWriter writer, ArchiveEntryWriter headerWriter, bool writeFragment, Stream sourceStream, bool optionFlag, FontTableSpec characterMap)
	{
		this.writer = writer;
		this.headerWriter = headerWriter;
		this.writeFragment = writeFragment;
		this.sourceStream = sourceStream;
		this.optionFlag = optionFlag;
		this.characterMap = characterMap;
	}

	/// <summary>
	/// Writes one start tag per property, in forward order. The toggle opcodes write a tag only
	/// when their bool is true. ar, i, aq and p always write a FrameTag.eo tag whose style or
	/// direction value depends on the bool, so CloseFormattingTags ends FrameTag.eo for them
	/// without checking. A run of consecutive q, s and r properties shares one FrameTag.bz tag.
	/// </summary>
	private void OpenFormattingTags(FormatNode info)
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
				case Opcode.c:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(FrameTag.y);
					}
					break;
				case Opcode.y:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(FrameTag.cl);
					}
					break;
				case Opcode.ay:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(FrameTag.fd);
					}
					break;
				case Opcode.at:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(FrameTag.ev);
					}
					break;
				case Opcode.au:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(FrameTag.ex);
					}
					break;
				case Opcode.@as:
					if (property.GetNode().GetBool())
					{
						writer.WriteStartTag(FrameTag.es);
					}
					break;
				case Opcode.ar:
					// The tag is written for both true and false. This keeps it balanced with
					// CloseFormattingTags, which always ends FrameTag.eo for this opcode.
					writer.WriteStartTag(FrameTag.eo);
					writer.WriteAttributeName(FrameTag.eu);
					writer.WriteAttributeValue(property.GetNode().GetBool() ? "font-variant: small-caps;" : "font-variant: normal;");
					break;
				case Opcode.i:
					writer.WriteStartTag(FrameTag.eo);
					writer.WriteAttributeName(FrameTag.eu);
					writer.WriteAttributeValue(property.GetNode().GetBool() ? "text-transform: uppercase;" : "text-transform: none;");
					break;
				case Opcode.aq:
					writer.WriteStartTag(FrameTag.eo);
					writer.WriteAttributeName(FrameTag.bj);
					writer.WriteAttributeValue(property.GetNode().GetBool() ? "rtl" : "ltr");
					break;
				case Opcode.p:
				{
					writer.WriteStartTag(FrameTag.eo);
					writer.WriteAttributeName(FrameTag.eu);
					writer.WriteAttributeValue("background-color:");
					PackedColor color = property.GetNode().GetColor();
					// Each channel is two uppercase hex digits. For example, red 255, green 128,
					// blue 0 gives "#FF8000", appended right after "background-color:".
					writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}", color.Red(), color.Green(), color.Blue()));
					break;
				}
				case Opcode.q:
				case Opcode.s:
				case Opcode.r:
					// One tag covers the whole q/s/r run. WriteFontAttributes adds every property
					// of that run as an attribute.
					writer.WriteStartTag(FrameTag.bz);
					if (!WriteFontAttributes(ref properties, ref property))
					{
						// WriteFontAttributes stopped on a property outside the run and left it in
						// property. continue handles that property without calling MoveNext, which
						// would skip it.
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

	/// <summary>
	/// Writes consecutive r, s and q properties as attributes of the tag already started, in
	/// property order. It returns true when the enumerator runs out. It returns false on the first
	/// other opcode, leaving that property in property for the caller.
	/// </summary>
	private bool WriteFontAttributes(ref PropertyEnumerator properties, ref CharRange property)
	{
		while (true)
		{
			Opcode code = property.GetCode();
			if (code == Opcode.r)
			{
				writer.WriteAttributeName(FrameTag.bt);
				// Several names are joined with ", ". For example, entries "A" and "B" give "A,
				// B".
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
			else if (code == Opcode.s)
			{
				Operand size = property.GetNode();
				// A length is converted from twips with HtmlFontUnitsFromTwips, and absolute units
				// are written as they are. Relative units are written signed: 2 becomes "+2" and
				// -1 becomes "-1". A relative zero writes no attribute at all.
				if (size.IsLength())
				{
					writer.WriteAttributeName(FrameTag.el);
					writer.WriteAttributeValue(Operand.HtmlFontUnitsFromTwips(size.ToInt32()).ToString());
				}
				else if (size.IsHtmlFontUnits())
				{
					writer.WriteAttributeName(FrameTag.el);
					writer.WriteAttributeValue(size.ToInt32().ToString());
				}
				else if (size.IsRelativeHtmlFontUnits() && size.ToInt32() != 0)
				{
					writer.WriteAttributeName(FrameTag.el);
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
			else if (code == Opcode.q)
			{
				writer.WriteAttributeName(FrameTag.a5);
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

	/// <summary>
	/// Mirrors OpenFormattingTags over the reverse enumeration, so end tags nest inside out. It
	/// repeats the same GetBool checks, so a node's property values must not change between the
	/// open call and the close call.
	/// </summary>
	private void CloseFormattingTags(FormatNode info)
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
				case Opcode.c:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(FrameTag.y);
					}
					break;
				case Opcode.y:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(FrameTag.cl);
					}
					break;
				case Opcode.ay:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(FrameTag.fd);
					}
					break;
				case Opcode.at:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(FrameTag.ev);
					}
					break;
				case Opcode.au:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(FrameTag.ex);
					}
					break;
				case Opcode.@as:
					if (property.GetNode().GetBool())
					{
						writer.WriteEndTag(FrameTag.es);
					}
					break;
				case Opcode.ar:
				case Opcode.i:
				case Opcode.aq:
				case Opcode.p:
					writer.WriteEndTag(FrameTag.eo);
					break;
				case Opcode.q:
				case Opcode.s:
				case Opcode.r:
				{
					// A single end tag matches the single FrameTag.bz start tag written for the
					// whole run. The loop below skips the run's other q, s and r properties.
					writer.WriteEndTag(FrameTag.bz);
					bool exhausted = true;
					while (properties.MoveNext())
					{
						property = properties.Current();
						Opcode code = property.GetCode();
						if (code != Opcode.r && code != Opcode.s && code != Opcode.q)
						{
							exhausted = false;
							break;
						}
					}
					// The skip stopped on a property outside the run, now held in property.
					// continue handles it without advancing again.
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

	/// <summary>
	/// Walks positions from TextBegin to TextEnd, fetching each run from the store and dispatching
	/// on its mode. position advances by PositionCount, not by the character length. Always returns
	/// true.
	/// </summary>
	protected override bool ProcessFieldCode(FormatNode info, int index)
	{
		uint position = info.TextBegin();
		while (position != info.TextEnd())
		{
			FormatTreeStore.TextBuffer buffer = this.GetStore().GetRun(position);
			int length = buffer.GetLength();
			FormatTreeStore.TextMode mode = buffer.GetMode();
			switch (mode)
			{
				case FormatTreeStore.TextMode.f:
					writer.WriteSpaces(length);
					break;
				case FormatTreeStore.TextMode.c:
					writer.WriteNonBreakingSpaces(length);
					break;
				case FormatTreeStore.TextMode.g:
					writer.WriteTabs(length);
					break;
				case FormatTreeStore.TextMode.d:
					// Each unit writes one line break. Outside preformatted content, a FrameTag.am
					// start tag is written before each break.
					while (length-- != 0)
					{
						if (writer.PreformattedDepth() == 0)
						{
							writer.WriteStartTag(FrameTag.am);
						}
						writer.WriteLineBreak(false);
					}
					break;
				case FormatTreeStore.TextMode.e:
					WriteTextRun(ref buffer, length);
					break;
			}
			position += (uint)buffer.PositionCount();
		}
		return true;
	}

	private void WriteTextRun(ref FormatTreeStore.TextBuffer buffer, int length)
	{
		int start;
		int offset = 0;
		// Any run failing these bounds is written plainly with the same WriteBufferedText path.
		if (depth != 0 || length <= 10 || length >= 4096)
		{
			WriteBufferedText(out start, ref offset, ref buffer, length);
			return;
		}
		char[] chars = this.GetStore().GetScratch();
		// Only the first ten characters are copied, which is enough for the prefix tests below.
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
		// Copies the rest of the run after the first ten characters. end is the number of
		// characters now in the scratch buffer.
		int end = 10 + buffer.CopyTo(10, chars, 10, chars.Length - 10);
		// Trailing closing delimiters and punctuation are trimmed off the link. For example,
		// "x.org)." ends before ")".
		while (chars[end - 1] == '>' || chars[end - 1] == '"' || chars[end - 1] == '\'' || chars[end - 1] == ')' || chars[end - 1] == ']' || chars[end - 1] == '.' || chars[end - 1] == ',' || chars[end - 1] == ';')
		{
			end--;
		}
		if (start != 0)
		{
			writer.WriteText(chars, 0, start);
		}
		// Direct branch: writes the start tag with the address in FrameTag.cg, then the same
		// characters as text, then the end tag.
		if (characterMap == null)
		{
			writer.WriteStartTag(FrameTag.j);
			writer.WriteAttributeName(FrameTag.cg);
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
			writer.WriteEndTag(FrameTag.j);
		}
		else
		{
			// Callback branch: the address is passed as a FrameTag.cg segment. If
			// ShouldDeleteContent is set, the link text is not written. If ShouldWriteEndTag is
			// set, a second callback pass writes the end. Otherwise the plain end tag is written
			// unless KeepsOpen is set.
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, FrameTag.j, false);
			string url = new string(chars, start, end - start);
			if (addHttp)
			{
				url = "http://" + url;
			}
			else if (addFile)
			{
				url = "file://" + url;
			}
			runWriter.AddSegment(FrameTag.cg, url);
			runWriter.Flush(false);
			characterMap.Invoke(runWriter, writer);
			runWriter.Finish();
			// The callback may leave the start tag open. It is closed here so the link text is not
			// written inside it.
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
				runWriter.Restart(true, FrameTag.j, runWriter.KeepsOpen());
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.Finish();
			}
			else if (!runWriter.KeepsOpen())
			{
				writer.WriteEndTag(FrameTag.j);
			}
			if (writer.IsTagOpen())
			{
				writer.CloseStartTag();
			}
		}
		// offset was zero, so it becomes end. Trimmed punctuation and any text beyond what the
		// scratch buffer held are then written plainly.
		offset += end;
		if (offset != length)
		{
			WriteBufferedText(out start, ref offset, ref buffer, length);
		}
	}

	/// <summary>
	/// Compares character by character with exact case, so "HTTP:" does not match "http:".
	/// </summary>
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

	/// <summary>
	/// GetText may return the run in several pieces. Each piece is written and offset advances by
	/// its count until it reaches length. The body runs at least once, so callers pass an offset
	/// below length; WriteTextRun checks this before its last call.
	/// </summary>
	private void WriteBufferedText(out int start, ref int offset, ref FormatTreeStore.TextBuffer buffer, int length)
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

	/// <summary>
	/// Disposes writer and clears it before the base release. After this, IAutoFlushable.IsOpen
	/// reports false.
	/// </summary>
	protected override void ReleaseWriter(bool disposing)
	{
		if (writer != null)
		{
			((IDisposable)writer).Dispose();
		}
		writer = null;
		base.ReleaseWriter(disposing);
	}

	/// <summary>
	/// Closing counterpart of WriteCellProperties, using the same marker and level tests. At level
	/// zero, GetFlags decides whether the formatting tags end before or after the FrameTag.bl end
	/// tag. This mirrors the opening order, so the tags nest. A level of n writes n end tags: for
	/// example, level 2 writes two.
	/// </summary>
	protected override void WriteListItem(FormatNode info, int index)
	{
		Operand marker = info.GetAttribute(Opcode.am);
		Operand level = info.GetAttribute(Opcode.an);
		if (!marker.IsEmpty() && marker.GetBool())
		{
			writer.WriteEndTag(FrameTag.dz);
		}
		else if (level.IsEmpty() || level.ToInt32() == 0)
		{
			if ((int)this.GetFlags() != 0)
			{
				this.CloseFormattingTags(info);
			}
			writer.WriteEndTag(FrameTag.bl);
			if ((int)this.GetFlags() == 0)
			{
				this.CloseFormattingTags(info);
			}
		}
		else
		{
			for (int i = 0; i < level.ToInt32(); i++)
			{
				writer.WriteEndTag(FrameTag.bl);
			}
		}
		writer.WriteLineBreak(true);
	}

	/// <summary>
	/// Ends the node's formatting tags and writes headerWriter's closing header when it has a
	/// subject. It then ends the fragment wrapper, or FrameTag.aj and FrameTag.cj, matching what
	/// WriteDocumentHeader started.
	/// </summary>
	protected override void WriteSectionProperties(FormatNode info, int index)
	{
		this.CloseFormattingTags(info);
		if (headerWriter != null && headerWriter.HasSubject())
		{
			headerWriter.WriteHeader(false, writer);
		}
		if (writeFragment)
		{
			writer.WriteLineBreak(true);
			writer.WriteEndTag(FrameTag.bl);
		}
		else
		{
			writer.WriteLineBreak(true);
			writer.WriteEndTag(FrameTag.aj);
			writer.WriteLineBreak(true);
			writer.WriteEndTag(FrameTag.cj);
		}
		writer.WriteLineBreak(true);
	}

	protected override void SkipGroup(FormatNode info, int index)
	{
	}

	/// <summary>
	/// A list break ends markup exactly as a list item does.
	/// </summary>
	protected override void ProcessListBreak(FormatNode info, int index)
	{
		this.WriteListItem(info, index);
	}

	protected override void ProcessParagraphEnd(FormatNode info, int index)
	{
		this.CloseFormattingTags(info);
	}

	/// <summary>
	/// Ends a FrameTag.j tag started by ProcessBookmarkStart. depth is decremented first, so it
	/// equals the value recorded before that method's increment. With no matching entry, both flags
	/// stay false and a plain end tag is written. The pending path uses runWriter and characterMap,
	/// which are only pushed when characterMap is set.
	/// </summary>
	protected override void ProcessColumnStack(FormatNode info, int index)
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
			runWriter.Restart(true, FrameTag.j, isOpen);
			runWriter.Flush(false);
			characterMap.Invoke(runWriter, writer);
			runWriter.Finish();
		}
		else if (!isOpen)
		{
			writer.WriteEndTag(FrameTag.j);
		}
		if (writer.IsTagOpen())
		{
			writer.CloseStartTag();
		}
	}

	protected override void ProcessBlockEnd(FormatNode info, int index)
	{
		this.CloseFormattingTags(info);
	}

	/// <summary>
	/// Ends the list that WriteListProperties started. The same type test picks the same tag: an
	/// empty type or type 1 gives FrameTag.fe, and any other type gives FrameTag.ds.
	/// </summary>
	protected override void ProcessTableRow(FormatNode info, int index)
	{
		this.CloseFormattingTags(info);
		Operand listType = info.GetAttribute(Opcode.af);
		writer.WriteLineBreak(true);
		if (listType.IsEmpty() || listType.ToInt32() == 1)
		{
			writer.WriteEndTag(FrameTag.fe);
		}
		else
		{
			writer.WriteEndTag(FrameTag.ds);
		}
		writer.WriteLineBreak(true);
	}

	/// <summary>
	/// Ends the FrameTag.c1 element that WriteParagraphSpacing starts.
	/// </summary>
	protected override void ProcessBreakMarker(FormatNode info, int index)
	{
		this.CloseFormattingTags(info);
		writer.WriteEndTag(FrameTag.c1);
		writer.WriteLineBreak(true);
	}

	protected override void SkipNoteReference(FormatNode info, int index)
	{
	}

	protected override void SkipPictureData(FormatNode info, int index)
	{
	}

	protected override void SkipDrawing(FormatNode info, int index)
	{
	}

	protected override void SkipFootnote(FormatNode info, int index)
	{
	}

	/// <summary>
	/// Ends the FrameTag.ez element that WriteTableProperties starts.
	/// </summary>
	protected override void ProcessPageNumber(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteEndTag(FrameTag.ez);
		writer.WriteLineBreak(true);
	}

	/// <summary>
	/// Ends the FrameTag.ao element that WriteSectionEnd starts, after the node's formatting tags.
	/// </summary>
	protected override void ProcessHorizontalRule(FormatNode info, int index)
	{
		this.CloseFormattingTags(info);
		writer.WriteLineBreak(true);
		writer.WriteEndTag(FrameTag.ao);
		writer.WriteLineBreak(true);
	}

	/// <summary>
	/// Uses the same hidden test as WriteImageProperties. A hidden node wrote no FrameTag.e2 start
	/// tag, so it gets no end tag here.
	/// </summary>
	protected override void ProcessSymbolRun(FormatNode info, int index)
	{
		Operand hidden = info.GetAttribute(Opcode.aa);
		if (hidden.IsEmpty() || !hidden.GetBool())
		{
			this.CloseFormattingTags(info);
			writer.WriteEndTag(FrameTag.e2);
			writer.WriteLineBreak(true);
		}
		info.GetAttribute(Opcode.b);
	}

	/// <summary>
	/// Ends the FrameTag.fa element that WriteColorRun starts.
	/// </summary>
	protected override void ProcessTabCharacter(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteEndTag(FrameTag.fa);
		writer.WriteLineBreak(true);
	}

	/// <summary>
	/// CloseBaseFont pairs with OpenBaseFont in WriteDocumentBody, and it runs before the node's
	/// formatting tags are ended.
	/// </summary>
	protected override void ProcessCellEnd(FormatNode info, int index)
	{
		writer.CloseBaseFont();
		this.CloseFormattingTags(info);
	}

	/// <summary>
	/// writer.EndDocument runs only after the base walker reports success. On failure, nothing more
	/// is written.
	/// </summary>
	public override bool TryEndDocument()
	{
		if (!base.TryEndDocument())
		{
			return false;
		}
		writer.EndDocument();
		return true;
	}

	/// <summary>
	/// Reports false once ReleaseWriter has cleared writer.
	/// </summary>
	bool IAutoFlushable.IsOpen()
	{
		return writer != null && ((IAutoFlushable)writer).IsOpen();
	}

	void IAutoFlushable.Release()
	{
		if (writer != null)
		{
			((IAutoFlushable)writer).Release();
		}
	}

	/// <summary>
	/// Forwards to writer, then restarts the walker and resets headerWriter and depth. The next
	/// document therefore starts outside any FrameTag.j.
	/// </summary>
	void IAutoFlushable.HasMore()
	{
		((IAutoFlushable)writer).HasMore();
		this.Restart();
		if (headerWriter != null)
		{
			headerWriter.Reset();
		}
		depth = 0;
	}

	/// <summary>
	/// Opening counterpart of WriteListItem. A true marker writes only a FrameTag.dz start tag.
	/// Level zero writes a FrameTag.bl tag with optional direction and style. A level of n writes n
	/// bare FrameTag.bl start tags. At level zero, GetFlags decides whether formatting tags open
	/// outside or inside the block tag. When GetFlags is zero, the block also gets the "PlainText"
	/// attribute.
	/// </summary>
	protected override bool WriteCellProperties(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		Operand marker = info.GetAttribute(Opcode.am);
		Operand level = info.GetAttribute(Opcode.an);
		if (!marker.IsEmpty() && marker.GetBool())
		{
			writer.WriteStartTag(FrameTag.dz);
		}
		else if (level.IsEmpty() || level.ToInt32() == 0)
		{
			if ((int)this.GetFlags() == 0)
			{
				this.OpenFormattingTags(info);
			}
			writer.WriteStartTag(FrameTag.bl);
			if ((int)this.GetFlags() == 0)
			{
				writer.WriteAttribute(FrameTag.ax, "PlainText");
			}
			Operand spaceBefore = info.GetAttribute(Opcode.aw);
			Operand spaceAfter = info.GetAttribute(Opcode.g);
			Operand marginLeft = info.GetAttribute(Opcode.ab);
			Operand marginRight = info.GetAttribute(Opcode.ao);
			Operand paddingLeft = info.GetAttribute(Opcode.ac);
			Operand paddingRight = info.GetAttribute(Opcode.ap);
			Operand firstIndent = info.GetAttribute(Opcode.k);
			Operand alignment = info.GetAttribute(Opcode.av);
			Operand shading = info.GetAttribute(Opcode.b);
			Operand direction = info.GetAttribute(Opcode.aq);
			if (!direction.IsEmpty())
			{
				writer.WriteAttribute(DirectionAttribute, direction.GetBool() ? "rtl" : "ltr");
			}
			// The style attribute is written only when at least one property is present, so an
			// empty style attribute never appears.
			if (!spaceBefore.IsEmpty() || !spaceAfter.IsEmpty() || !marginLeft.IsEmpty() || !marginRight.IsEmpty() || !paddingLeft.IsEmpty() || !paddingRight.IsEmpty() || !firstIndent.IsEmpty() || !alignment.IsEmpty() || !shading.IsEmpty())
			{
				writer.WriteAttributeName(FrameTag.eu);
				if (!spaceBefore.IsEmpty())
				{
					writer.WriteAttributeValue("margin-top: ");
					// ToPoints gives the value in points, written with a "pt" unit. For example, a
					// value of 6 writes "margin-top: 6pt; ".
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
				// An alignment at or past the end of AlignNames writes no text-align entry.
				if (!alignment.IsEmpty() && alignment.ToInt32() < HtmlValues.AlignNames.Length)
				{
					writer.WriteAttributeValue("text-align: ");
					writer.WriteAttributeValue(HtmlValues.AlignNames[alignment.ToInt32()].Name);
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
				writer.WriteStartTag(FrameTag.bl);
			}
		}
		// A node with no children gets a non-breaking space, so the element is not written empty.
		FormatNode content = info.FirstChild();
		if (content.IsNull())
		{
			writer.WriteChar('\u00A0');
			return true;
		}
		// A single child of one position whose run has mode f is replaced by a non-breaking space.
		// WriteListItem then closes the element here, and this path returns false, unlike the
		// others.
		if (FormatNode.AreSame(info.FirstChild(), info.LastChild()))
		{
			FormatNode first = info.FirstChild();
			if (first.Kind() == ElementKind.z && first.TextBegin() + 1u == first.TextEnd())
			{
				FormatTreeStore.TextBuffer buffer = this.GetStore().GetRun(first.TextBegin());
				if (buffer.GetMode() == FormatTreeStore.TextMode.f)
				{
					writer.WriteChar('\u00A0');
					this.WriteListItem(info, index);
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Fragment mode writes only a FrameTag.bl wrapper with "BodyFragment". Full mode writes
	/// FrameTag.cj and a FrameTag.cc section holding an optional content-type entry and a comment,
	/// then starts FrameTag.aj. The callback verdict can suppress that content, replace the
	/// FrameTag.cc end tag, or keep it open. Header title and formatting tags follow in both modes.
	/// </summary>
	protected override bool WriteDocumentHeader(FormatNode info, int index)
	{
		if (sourceStream != null)
		{
			this.GetStore().ar(sourceStream);
		}
		if (writeFragment)
		{
			writer.WriteStartTag(FrameTag.bl);
			writer.WriteAttribute(FrameTag.ax, "BodyFragment");
			writer.WriteLineBreak(true);
		}
		else
		{
			bool replaced = false;
			bool suppressHead = false;
			bool keepOpen = false;
			writer.WriteStartTag(FrameTag.cj);
			if (characterMap == null)
			{
				writer.WriteStartTag(FrameTag.cc);
			}
			else
			{
				if (runWriter == null)
				{
					runWriter = new TextRunWriter(this);
				}
				runWriter.Restart(false, FrameTag.cc, false);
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
				// The content-type entry is written only when the output encoding is known. Its
				// charset name comes from CodePageTable, looked up by the encoding's code page.
				if (writer.IsEncodingKnown())
				{
					writer.WriteStartTag(FrameTag.dd);
					writer.WriteAttribute(FrameTag.ck, "Content-Type");
					writer.WriteAttributeName(FrameTag.ba);
					writer.bl("text/html; charset=");
					writer.WriteAttributeValue(CodePageTable.ForCodePage(writer.OutputEncoding().CodePage).CharsetName());
					writer.WriteLineBreak(true);
				}
				writer.WriteStartTag(FrameTag.dd);
				writer.WriteLineBreak(true);
				if (this.GetComment() != null)
				{
					writer.WriteMarkup("<!-- " + this.GetComment() + " -->");
					writer.WriteLineBreak(true);
				}
			}
			// A replaced end goes through a second callback pass. Otherwise the plain end tag is
			// written, unless KeepsOpen asked to leave FrameTag.cc open.
			if (replaced)
			{
				runWriter.Restart(true, FrameTag.cc, keepOpen);
				runWriter.Flush(false);
				characterMap.Invoke(runWriter, writer);
				runWriter.Finish();
			}
			else if (!keepOpen)
			{
				writer.WriteEndTag(FrameTag.cc);
				writer.WriteLineBreak(true);
			}
			writer.WriteStartTag(FrameTag.aj);
			writer.WriteLineBreak(true);
		}
		if (headerWriter != null && headerWriter.HasTitle())
		{
			headerWriter.WriteHeader(true, writer);
		}
		this.OpenFormattingTags(info);
		return true;
	}

	/// <summary>
	/// No node is skipped by this walker.
	/// </summary>
	protected override bool CanSkip(FormatNode info, int index)
	{
		return false;
	}

	protected override void ProcessSectionMark(FormatNode info, int index)
	{
	}

	protected override void ProcessPageEnd(FormatNode info, int index)
	{
	}

	/// <summary>
	/// The extra line break after FrameTag.cf is written only outside preformatted content, so
	/// preformatted text gains no line.
	/// </summary>
	protected override void WriteLineBreak(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(FrameTag.cf);
		if (writer.PreformattedDepth() == 0)
		{
			writer.WriteLineBreak(true);
		}
	}

	/// <summary>
	/// Starts a FrameTag.cp tag with a path from x and width and height in pixels. Without a
	/// callback, the values are written directly. With one, they are added as runWriter segments
	/// and passed through the callback. No end tag is written here.
	/// </summary>
	protected override void WriteFontName(FormatNode info, int index)
	{
		if (characterMap == null)
		{
			writer.WriteStartTag(FrameTag.cp);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, FrameTag.cp, false);
		}
		Operand source = info.GetAttribute(Opcode.x);
		if (!source.IsEmpty())
		{
			string path = this.GetStore().GetString(source).Text();
			if (characterMap == null)
			{
				writer.WriteAttributeName(FrameTag.ep);
				writer.WriteAttributeValue(path);
			}
			else
			{
				runWriter.AddSegment(FrameTag.ep, path);
			}
		}
		Operand width = info.GetAttribute(Opcode.a0);
		if (!width.IsEmpty())
		{
			if (characterMap == null)
			{
				writer.WriteAttributeName(FrameTag.fq);
				writer.WriteAttributeValue(width.ToPixels().ToString());
			}
			else
			{
				runWriter.AddSegment(WidthAttribute, width.ToPixels().ToString());
			}
		}
		Operand height = info.GetAttribute(Opcode.t);
		if (!height.IsEmpty())
		{
			if (characterMap == null)
			{
				writer.WriteAttributeName(FrameTag.ce);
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

	/// <summary>
	/// Starts FrameTag.a3 with an optional width in pixels and a background color. No formatting
	/// tags are opened.
	/// </summary>
	protected override void WriteShadingProperties(FormatNode info, int index)
	{
		writer.WriteStartTag(FrameTag.a3);
		Operand width = info.GetAttribute(Opcode.a0);
		if (!width.IsEmpty())
		{
			writer.WriteAttribute(WidthAttribute, width.ToPixels().ToString());
		}
		Operand shading = info.GetAttribute(Opcode.b);
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeName(FrameTag.eu);
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.WriteLineBreak(true);
	}

	/// <summary>
	/// Rows use the same start markup as cells.
	/// </summary>
	protected override bool ProcessRowProperties(FormatNode info, int index)
	{
		return this.WriteCellProperties(info, index);
	}

	/// <summary>
	/// Opens only the node's formatting tags.
	/// </summary>
	protected override bool WriteBodyStart(FormatNode info, int index)
	{
		this.OpenFormattingTags(info);
		return true;
	}

	/// <summary>
	/// Starts a FrameTag.j tag with a name from u and a target from w. With a callback, a
	/// ShouldWriteEndTag or KeepsOpen verdict is pushed at the current depth, so ProcessColumnStack
	/// can end the tag the same way. A ShouldDeleteContent verdict makes this return false.
	/// </summary>
	protected override bool ProcessBookmarkStart(FormatNode info, int index)
	{
		bool isOpen = false;
		bool suppressText = false;
		bool isPending = false;
		if (characterMap == null)
		{
			writer.WriteStartTag(FrameTag.j);
		}
		else
		{
			if (runWriter == null)
			{
				runWriter = new TextRunWriter(this);
			}
			runWriter.Restart(false, FrameTag.j, false);
		}
		Operand name = info.GetAttribute(Opcode.u);
		if (!name.IsEmpty())
		{
			string anchor = this.GetStore().GetString(name).Text();
			if (characterMap == null)
			{
				writer.WriteAttributeName(FrameTag.dg);
				writer.WriteAttributeValue(anchor);
			}
			else
			{
				runWriter.AddSegment(FrameTag.dg, anchor);
			}
		}
		Operand target = info.GetAttribute(Opcode.w);
		if (!target.IsEmpty())
		{
			string link = this.GetStore().GetString(target).Text();
			if (characterMap == null)
			{
				writer.WriteAttributeName(FrameTag.cg);
				writer.WriteAttributeValue(link);
			}
			else
			{
				runWriter.AddSegment(FrameTag.cg, link);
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
				// The stack starts at four entries and doubles when full (4, 8, 16), copying only
				// the used entries.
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
		// Incremented after the push, so the entry records the outer depth. ProcessColumnStack
		// decrements before comparing.
		depth++;
		return !suppressText;
	}

	/// <summary>
	/// Opens only the node's formatting tags.
	/// </summary>
	protected override bool ProcessTrailingBlock(FormatNode info, int index)
	{
		this.OpenFormattingTags(info);
		return true;
	}

	/// <summary>
	/// An empty type or type 1 starts FrameTag.fe with no type or start attribute. Other types
	/// start FrameTag.ds, with a type from listTypes unless the type is 2, and a start attribute
	/// unless the start number is 1. For example, type 5 with start 3 writes type "i" and start
	/// "3". Top and bottom margins are always zero.
	/// </summary>
	protected override bool WriteListProperties(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		Operand shading = info.GetAttribute(Opcode.b);
		Operand marginLeft = info.GetAttribute(Opcode.ab);
		Operand marginRight = info.GetAttribute(Opcode.ao);
		Operand direction = info.GetAttribute(Opcode.aq);
		Operand listType = info.GetAttribute(Opcode.af);
		Operand startNumber = info.GetAttribute(Opcode.ae);
		bool bulleted = true;
		if (listType.IsEmpty() || listType.ToInt32() == 1)
		{
			writer.WriteStartTag(FrameTag.fe);
		}
		else
		{
			writer.WriteStartTag(FrameTag.ds);
			bulleted = false;
		}
		if (!direction.IsEmpty())
		{
			writer.WriteAttribute(DirectionAttribute, direction.GetBool() ? "rtl" : "ltr");
		}
		if (!bulleted && listType.ToInt32() != 2)
		{
			writer.WriteAttribute(FrameTag.fc, listTypes[listType.ToInt32()]);
		}
		if (!bulleted && !startNumber.IsEmpty() && startNumber.ToInt32() != 1)
		{
			writer.WriteAttribute(ListStartAttribute, startNumber.ToInt32().ToString());
		}
		writer.WriteAttributeName(FrameTag.eu);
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

	/// <summary>
	/// Starts FrameTag.c1 with top and bottom spacing in points when present, then opens the
	/// formatting tags.
	/// </summary>
	protected override bool WriteParagraphSpacing(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(FrameTag.c1);
		Operand spaceBefore = info.GetAttribute(Opcode.aw);
		Operand spaceAfter = info.GetAttribute(Opcode.g);
		if (!spaceBefore.IsEmpty() || !spaceAfter.IsEmpty())
		{
			writer.WriteAttributeName(FrameTag.eu);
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

	/// <summary>
	/// Every node, run, style and field is accepted.
	/// </summary>
	protected override bool AcceptNode(FormatNode info, int index)
	{
		return true;
	}

	protected override bool AcceptRun(FormatNode info, int index)
	{
		return true;
	}

	protected override bool AcceptStyle(FormatNode info, int index)
	{
		return true;
	}

	protected override bool AcceptField(FormatNode info, int index)
	{
		return true;
	}

	/// <summary>
	/// Starts FrameTag.ez with FrameTag.al set to "1", optional width in pixels and direction. A
	/// fixed border style is always written, then the left margin and background when present.
	/// </summary>
	protected override bool WriteTableProperties(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(FrameTag.ez);
		writer.WriteAttribute(FrameTag.al, "1");
		Operand width = info.GetAttribute(Opcode.a0);
		if (!width.IsEmpty())
		{
			writer.WriteAttribute(WidthAttribute, width.ToPixels().ToString());
		}
		Operand direction = info.GetAttribute(Opcode.aq);
		if (!direction.IsEmpty())
		{
			writer.WriteAttribute(DirectionAttribute, direction.GetBool() ? "rtl" : "ltr");
		}
		writer.WriteAttributeName(FrameTag.eu);
		writer.WriteAttributeValue("border:1 solid; border-collapse:collapse; ");
		Operand marginLeft = info.GetAttribute(Opcode.ab);
		Operand shading = info.GetAttribute(Opcode.b);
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

	/// <summary>
	/// Starts FrameTag.ao and opens the formatting tags inside it. ProcessHorizontalRule ends them.
	/// </summary>
	protected override bool WriteSectionEnd(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(FrameTag.ao);
		writer.WriteLineBreak(true);
		this.OpenFormattingTags(info);
		return true;
	}

	/// <summary>
	/// A hidden node writes nothing and still returns true. Span attributes are written only when
	/// the value is not 1, so 1 stays the implicit default.
	/// </summary>
	protected override bool WriteImageProperties(FormatNode info, int index)
	{
		Operand hidden = info.GetAttribute(Opcode.aa);
		Operand columnSpan = info.GetAttribute(Opcode.ak);
		Operand rowSpan = info.GetAttribute(Opcode.al);
		if (!hidden.IsEmpty() && hidden.GetBool())
		{
			return true;
		}
		writer.WriteLineBreak(true);
		writer.WriteStartTag(FrameTag.e2);
		if (!columnSpan.IsEmpty() && columnSpan.ToInt32() != 1)
		{
			writer.WriteAttribute(ColumnSpanAttribute, columnSpan.ToInt32().ToString());
		}
		if (!rowSpan.IsEmpty() && rowSpan.ToInt32() != 1)
		{
			writer.WriteAttribute(RowSpanAttribute, rowSpan.ToInt32().ToString());
		}
		Operand shading = info.GetAttribute(Opcode.b);
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeName(FrameTag.eu);
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		this.OpenFormattingTags(info);
		FormatNode content = info.FirstChild();
		if (content.IsNull())
		{
			writer.WriteMarkup("");
		}
		return true;
	}

	/// <summary>
	/// Starts FrameTag.fa with optional height in pixels and a background color.
	/// </summary>
	protected override bool WriteColorRun(FormatNode info, int index)
	{
		writer.WriteLineBreak(true);
		writer.WriteStartTag(FrameTag.fa);
		Operand height = info.GetAttribute(Opcode.t);
		if (!height.IsEmpty())
		{
			writer.WriteAttribute(HeightAttribute, height.ToPixels().ToString());
		}
		Operand shading = info.GetAttribute(Opcode.b);
		if (!shading.IsEmpty())
		{
			writer.WriteAttributeName(FrameTag.eu);
			writer.WriteAttributeValue("background-color: ");
			PackedColor color = shading.GetColor();
			writer.WriteAttributeValue(string.Format("#{0:X2}{1:X2}{2:X2}; ", color.Red(), color.Green(), color.Blue()));
		}
		writer.WriteLineBreak(true);
		return true;
	}

	/// <summary>
	/// Formatting tags open before OpenBaseFont, and ProcessCellEnd undoes them in reverse order.
	/// </summary>
	protected override bool WriteDocumentBody(FormatNode info, int index)
	{
		this.OpenFormattingTags(info);
		writer.OpenBaseFont();
		return true;
	}

	/// <summary>
	/// Writing can continue only while the writer's output stays open.
	/// </summary>
	public override bool CanWriteNext()
	{
		return writer.IsOutputOpen();
	}

	public override bool SupportsNesting()
	{
		return false;
	}

	/// <summary>
	/// Throws for every argument, including null. The charset in WriteDocumentHeader comes from
	/// writer's output encoding.
	/// </summary>
	public override void SetEncoding(Encoding encoding)
	{
		throw new InvalidOperationException();
	}

	/// <summary>
	/// One pushed FrameTag.j verdict. Depth is the depth before ProcessBookmarkStart's increment,
	/// IsOpen holds KeepsOpen, and IsPending holds ShouldWriteEndTag.
	/// </summary>
	private struct NestingEntry
	{
		public int Depth;
		public bool IsOpen;
		public bool IsPending;
	}
}
