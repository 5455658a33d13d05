/*
 * Reads row, rich-text, font, column and cell-style elements from an XML stream into the workbook
 * model, one element per call. The readers that walk children start on the parent's start tag and
 * return with the cursor on its end tag, or still on the start tag when it is empty, so the
 * caller's Skip then moves to the next sibling. Attribute lookups move the cursor onto an
 * attribute, so MoveToElement has to run before IsEmptyElement or any child reading.
 * ReadStyleSheet hands each style element to ReadCellStyles, and ReadRowBlock hands matching
 * children to ReadTextRuns.
 */
using System;
using System.Xml;
using System.Drawing;

internal partial class SpreadsheetXmlReader : ProxyWrapper
{
	/// <summary>
	/// Returns the last row number the block covered, and the caller passes it back in as row on
	/// the next call. Without an index attribute the block starts one past that value, so a first
	/// call with 0 gives row 1.
	/// </summary>
	private int ReadRowBlock(XmlReader xml, Worksheet sheet, int row)
	{
		if (xml == null) throw new ArgumentNullException(Module.Decode("", 16));
		if (sheet == null) throw new ArgumentNullException(Module.Decode("", 16));

		// Defaults used when an attribute is absent: span 0 covers a single row, height is the
		// sheet's cp() value, and the style is the workbook's default style index.
		bool adjust = false;
		int span = 0;
		double height = sheet.cp();
		int styleIndex = sheet.GetOwnerWorkbook().GetDefaultStyleIndex();
		int cellIndex = 0;
		bool packed;

		// A successful MoveToAttribute leaves the cursor on that attribute, so xml.Value is its
		// text. XmlConvert throws FormatException on text that is not a valid number or boolean. A
		// style attribute's value must already be a key of nameToIndex.
		if (xml.MoveToAttribute(Module.Decode("", 16), Module.Decode("", 16))) { row = XmlConvert.ToInt32(xml.Value); }
		else { row = row + 1; }
		if (xml.MoveToAttribute(Module.Decode("", 16), Module.Decode("", 16))) { height = XmlConvert.ToDouble(xml.Value); }
		if (xml.MoveToAttribute(Module.Decode("", 16), Module.Decode("", 16))) { packed = XmlConvert.ToBoolean(xml.Value); }
		else { packed = false; }
		if (xml.MoveToAttribute(Module.Decode("", 16), Module.Decode("", 16))) { styleIndex = (int)nameToIndex[xml.Value]; }
		if (xml.MoveToAttribute(Module.Decode("", 16), Module.Decode("", 16))) { adjust = XmlConvert.ToBoolean(xml.Value); }
		if (xml.MoveToAttribute(Module.Decode("", 16), Module.Decode("", 16))) { span = XmlConvert.ToInt32(xml.Value); }

		// Every row from row through row + span, inclusive, gets the same settings; for example,
		// row 5 with span 2 updates rows 5, 6 and 7.
		int last = row + span;
		for (int current = row; current <= last; current++)
		{
			// Record positions are one below row numbers, so row 5 maps to GetSnapshot(4, true).
			BinaryTableReader record = sheet.GetSnapshot(current - 1, true);
			// The height is stored multiplied by 20 and truncated to a ushort: 12.75 becomes 255
			// and 15 becomes 300.
			record.SetMaxSize((ushort)(height * 20d));
			record.SetCompressed(true);
			record.SetSectionIndex((ushort)styleIndex);
			record.SetPacked(packed);
			// ay and aw are called only for a row outside the current UsedFirstRow..UsedLastRow
			// bounds, or when UsedFirstRow is negative.
			if (sheet.UsedFirstRow() < 0 || sheet.UsedFirstRow() > current) { sheet.ay(current); }
			if (sheet.UsedLastRow() < current) { sheet.aw(current); }
		}

		// On an attribute IsEmptyElement is always false, so the cursor must be back on the row
		// element before the empty check.
		xml.MoveToElement();
		if (xml.IsEmptyElement) return row + span;
		xml.Read();
		// cellIndex starts at 0 for each row and is threaded through ReadTextRuns, so each
		// matching child continues where the previous one stopped.
		while (xml.NodeType != XmlNodeType.EndElement)
		{
			if (xml.LocalName == Module.Decode("", 16) && xml.NamespaceURI == Module.Decode("", 16))
			{
				cellIndex = ReadTextRuns(xml, sheet, row, cellIndex);
			}
			xml.Skip();
		}
		// Runs only when the adjust attribute was true and the height still equals cp(), for
		// example when there was no height attribute. It receives only the first row of the block.
		if (adjust && height == sheet.cp()) { sheet.ApplyFrameHeight(row); }
		return row + span;
	}
	/// <summary>
	/// Records in runs the text offset at which each text node starts, together with the cache
	/// index of the font in effect there. For example, text nodes "ab" and "cd" give entries at
	/// offsets 0 and 2. Only an end tag with the matching local name stops the loop, so nested
	/// formatting elements are read through rather than skipped.
	/// </summary>
	private string ReadSharedText(XmlReader xml, int styleIndex, SortedIntMap runs)
	{
		if (xml == null) throw new ArgumentNullException(Module.Decode("", 19));

		NodeCollection4 fonts = sheetContext.GetFonts();
		int fontIndex = sheetContext.GetCellFormats().a(styleIndex).GetFontIndex();
		FontItem font = (FontItem)fonts.a(fontIndex);
		string text = "";
		// Each formatting tag below gets a fresh CreateCopy, so the font object taken from the
		// collection is never the one passed to ApplyFontToken.
		font = font.CreateCopy(sheetContext.GetFonts());
		xml.Read();
		while (xml.NodeType != XmlNodeType.EndElement || xml.LocalName != Module.Decode("", 19))
		{
			if (xml.NodeType == XmlNodeType.Text)
			{
				// The offset is taken before the text is appended, and the cache index recorded is
				// that of the font Resolve returns.
				font = (FontItem)fonts.Resolve(font);
				runs.Entries.Add(text.Length, font.CacheIndex());
				text += xml.Value;
			}
			// Opening tags pass false and closing tags pass true to ApplyFontToken, each with a
			// new copy of the current font.
			if (xml.NodeType == XmlNodeType.Element) { font = ApplyFontToken(xml, font.CreateCopy(fonts), xml.LocalName, false); }
			if (xml.NodeType == XmlNodeType.EndElement) { font = ApplyFontToken(xml, font.CreateCopy(fonts), xml.LocalName, true); }
			xml.Read();
		}
		runs.Label(text);
		return text;
	}
	/// <summary>
	/// First resets the font to black at size 10, so any attribute the element leaves out ends at
	/// that value rather than the incoming one. The same font object is changed and then returned.
	/// </summary>
	private FontItem ReadCellValue(XmlReader xml, FontItem font)
	{
		if (xml == null) throw new ArgumentNullException(Module.Decode("", 9));
		if (font == null) throw new ArgumentNullException(Module.Decode("", 9));

		font.Color(Color.Black);
		font.Size(10d);
		int count = xml.AttributeCount;
		for (int i = 0; i < count; i++)
		{
			xml.MoveToAttribute(i);
			if (xml.LocalName == Module.Decode("", 9)) { font.Color(ParseColor(xml.Value)); }
			// The size goes through ToInt32, so only whole-number text is accepted; "10.5" throws
			// FormatException.
			if (xml.LocalName == Module.Decode("", 9)) { font.Size(XmlConvert.ToInt32(xml.Value)); }
			if (xml.LocalName == Module.Decode("", 9)) { font.FamilyName(xml.Value); }
		}
		xml.MoveToElement();
		return font;
	}
	/// <summary>
	/// Builds one ColumnWidth record from up to three child elements and appends it to the sheet's
	/// ae() collection. An empty element adds nothing.
	/// </summary>
	private void ReadColumnRanges(XmlReader xml, Worksheet sheet)
	{
		if (xml == null) throw new ArgumentNullException(Module.Decode("", 7));
		if (sheet == null) throw new ArgumentNullException(Module.Decode("", 7));

		xml.MoveToElement();
		if (xml.IsEmptyElement) return;
		xml.Read();
		ColumnWidth width = (ColumnWidth)RecordFactory2.Create(RecordKind2.e7);
		while (xml.NodeType != XmlNodeType.EndElement)
		{
			if (xml.LocalName == Module.Decode("", 7) && xml.NamespaceURI == Module.Decode("", 7))
			{
				// Read moves onto the child's text, and XmlConvert parses it; ToByte throws
				// OverflowException above 255. Skip then moves to the child's end tag, which the
				// outer Skip passes.
				xml.Read(); width.a(XmlConvert.ToByte(xml.Value)); xml.Skip();
			}
			if (xml.LocalName == Module.Decode("", 7) && xml.NamespaceURI == Module.Decode("", 7))
			{
				xml.Read(); width.c(XmlConvert.ToUInt16(xml.Value)); xml.Skip();
			}
			if (xml.LocalName == Module.Decode("", 7) && xml.NamespaceURI == Module.Decode("", 7))
			{
				xml.Read(); width.b(XmlConvert.ToUInt16(xml.Value)); xml.Skip();
			}
			xml.Skip();
		}
		// The record always gets exactly one RangeSpan, built from width.b() passed twice and
		// width.g() passed twice.
		ColumnWidth.RangeSpan[] spans = new ColumnWidth.RangeSpan[1];
		spans[0] = new ColumnWidth.RangeSpan(width.b(), width.b(), (byte)width.g(), (byte)width.g());
		width.a(spans);
		sheet.ae().Add(width);
	}
	/// <summary>
	/// The id, name and parent attributes go to ResolveStyle, the child readers fill in the result,
	/// and BindStyle runs last on both paths, including for an empty element.
	/// </summary>
	private void ReadCellStyles(XmlReader xml, Document2 doc)
	{
		if (xml == null) throw new ArgumentNullException(Module.Decode("", 5));
		if (doc == null) throw new ArgumentNullException(Module.Decode("", 5));

		VertexList styles = doc.GetCellFormats();
		string id = null, parentId = null, name = null;
		if (xml.MoveToAttribute(Module.Decode("", 5), Module.Decode("", 5))) { id = xml.Value; }
		if (xml.MoveToAttribute(Module.Decode("", 5), Module.Decode("", 5))) { name = xml.Value; }
		if (xml.MoveToAttribute(Module.Decode("", 5), Module.Decode("", 5))) { parentId = xml.Value; }
		CellFormat5 format = ResolveStyle(styles, id, parentId, name);
		xml.MoveToElement();
		if (xml.IsEmptyElement) { BindStyle(doc, styles, format, id, parentId); return; }
		xml.Read();
		// The six flag setters are called with true only when a parent id was given, and before
		// any child reader runs.
		if (parentId != null)
		{
			format.fb(true);
			format.ff(true);
			format.fj(true);
			format.fh(true);
			format.fl(true);
			format.fd(true);
		}
		while (xml.NodeType != XmlNodeType.EndElement)
		{
			if (xml.LocalName == Module.Decode("", 5) && xml.NamespaceURI == Module.Decode("", 5)) { ReadStyleAttributes(xml, format); }
			if (xml.LocalName == Module.Decode("", 5) && xml.NamespaceURI == Module.Decode("", 5)) { ReadFontElement(xml, format); }
			if (xml.LocalName == Module.Decode("", 5) && xml.NamespaceURI == Module.Decode("", 5)) { ReadInterior(xml, format); }
			if (xml.LocalName == Module.Decode("", 5) && xml.NamespaceURI == Module.Decode("", 5)) { ReadAliasedAttribute(xml, format); }
			if (xml.LocalName == Module.Decode("", 5) && xml.NamespaceURI == Module.Decode("", 5)) { ReadBooleanFlags(xml, format); }
			if (xml.LocalName == Module.Decode("", 5) && xml.NamespaceURI == Module.Decode("", 5)) { ReadRowContent(xml, format); }
			xml.Skip();
		}
		BindStyle(doc, styles, format, id, parentId);
	}
	/// <summary>
	/// Expects the cursor to be on the container element already, because it checks IsEmptyElement
	/// without calling MoveToElement first. Matching children go to ReadCellStyles in document
	/// order.
	/// </summary>
	private void ReadStyleSheet(XmlReader xml, Document2 doc)
	{
		if (xml == null) throw new ArgumentNullException(Module.Decode("", 0));
		if (doc == null) throw new ArgumentNullException(Module.Decode("", 0));

		if (xml.IsEmptyElement) return;
		xml.Read();
		while (xml.NodeType != XmlNodeType.EndElement)
		{
			if (xml.LocalName == Module.Decode("", 0) && xml.NamespaceURI == Module.Decode("", 0)) { ReadCellStyles(xml, doc); }
			xml.Skip();
		}
	}
}
