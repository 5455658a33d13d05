/*
 * Reads font, interior, page-layout, header/footer and defined-name data from spreadsheet XML into
 * the document model. Each method takes an XmlReader already positioned on an element. It reads
 * optional attributes by local name and namespace, converts them with XmlConvert, and writes the
 * results into a CellFormat5, the worksheet's CellBuilder page setup, or the names collection. The
 * font, interior and named-range readers finish with MoveToElement, so the caller's Skip loop
 * moves past the whole element. Named-range formulas are parsed as soon as they are read, and
 * their raw text is also kept in collectedItems for ResolveDescriptorFormulas.
 */
using System;
using System.Collections;
using System.Xml;

internal partial class SpreadsheetXmlReader : ProxyWrapper
{
	/// <summary>
	/// Starts from a new FontItem bound to the document's font list. Each attribute that is present
	/// overrides one property, and absent attributes keep the item's defaults. The one exception is
	/// the title, which falls back to a fixed name when its attribute is missing.
	/// </summary>
	private void ReadFontElement(XmlReader reader, CellFormat5 format)
	{
		int key = 15;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0013!-", key));
		}
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode("-\u001a=", key));
		}
		// With no attributes there is nothing to override, so no font item is created and the
		// format keeps its current font reference.
		if (reader.AttributeCount == 0)
		{
			return;
		}
		IVisualElement element = new FontItem(this.Owner(), (object)format.GetDocument().GetFonts());
		if (reader.MoveToAttribute(Module.Decode("*", key), Module.Decode("*", key)))
		{
			element.Enabled(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("\u0007\u0014", key), Module.Decode("\u0007\u0014", key)))
		{
			element.Tint(ParseColor(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode(".$!\u000b>", key), Module.Decode(".$!\u000b>", key)))
		{
			element.Title(reader.Value);
		}
		else
		{
			element.Title(Module.Decode("#.).", key));
		}
		if (reader.MoveToAttribute(Module.Decode("$\r-\u0018", key), Module.Decode("$\r-\u0018", key)))
		{
			element.Selected(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("(\u000b*\u00145\u0018", key), Module.Decode("(\u000b*\u00145\u0018", key)))
		{
			element.Expanded(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("!+$", key), Module.Decode("!+$", key)))
		{
			element.Pinned(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("/", key), Module.Decode("/", key)))
		{
			// The weight is parsed as a double and cast to int, which truncates toward zero, so
			// "400.7" becomes 400.
			element.Weight((int)XmlConvert.ToDouble(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("<", key), Module.Decode("<", key)))
		{
			element.Hidden(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("\u000e\"", key), Module.Decode("\u000e\"", key)))
		{
			element.Alignment((Direction2)W6Registrar.Instance.a(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("+\u0013'\u00145\"(", key), Module.Decode("+\u0013'\u00145\"(", key)))
		{
			// The returned element replaces the current one, so every later step works on whatever
			// a returns.
			element = a(element, reader.Value);
		}
		// With a nonzero index, the element goes through the font list's a and the format records
		// the Sequence of the item that comes back. With index 0, the element copies font 0 and
		// the format references font 0 itself.
		if (format.GetIndex() != 0)
		{
			element = format.GetDocument().GetFonts().a(element);
			format.a(((CellStyle2)(object)element).Sequence());
		}
		else
		{
			((FontItem)(object)element).CopyFrom((FontItem)(object)format.GetDocument().GetFonts().a(0));
			format.a(((CellStyle2)(object)format.GetDocument().GetFonts().a(0)).Sequence());
		}
		// Returns from the last attribute visited to the element node, so the caller's next Skip
		// acts on the element.
		reader.MoveToElement();
		if ((int)format.GetKind() == 0)
		{
			format.ff(false);
		}
	}

	/// <summary>
	/// Branches on the element's local name. One name sets the left margin and passes a text
	/// attribute to builder.o. The other sets the right margin and passes the text to builder.n.
	/// Any other name changes nothing, and a malformed number makes XmlConvert throw.
	/// </summary>
	private void ReadHeaderFooter(XmlReader reader, Worksheet sheet)
	{
		int key = 16;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0002)#", key));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0002)#", key));
		}
		string localName = reader.LocalName;
		CellBuilder builder = sheet.GetClipperAccess();
		if (localName == null)
		{
			return;
		}
		if (localName == Module.Decode("\u0002)#", key))
		{
			if (reader.MoveToAttribute(Module.Decode("%.3", key), Module.Decode("%.3", key)))
			{
				((PageSetup)builder).SetLeftMargin(XmlConvert.ToDouble(reader.Value));
			}
			if (reader.MoveToAttribute(Module.Decode("\u0002)#", key), Module.Decode("\u0002)#", key)))
			{
				builder.o(reader.Value);
			}
		}
		else if (localName == Module.Decode("\n\f#", key))
		{
			if (reader.MoveToAttribute(Module.Decode("%.3", key), Module.Decode("%.3", key)))
			{
				((PageSetup)builder).SetRightMargin(XmlConvert.ToDouble(reader.Value));
			}
			if (reader.MoveToAttribute(Module.Decode("\u0002)#", key), Module.Decode("\u0002)#", key)))
			{
				builder.n(reader.Value);
			}
		}
	}

	/// <summary>
	/// Two colour attributes go through ParseColor into es and f2. A third attribute is mapped to a
	/// CellStyleKey by its position in a name table.
	/// </summary>
	private void ReadInterior(XmlReader reader, CellFormat5 format)
	{
		int key = 9;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0013+&", key));
		}
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0013+&", key));
		}
		if (reader.AttributeCount == 0)
		{
			return;
		}
		if (reader.MoveToAttribute(Module.Decode("\u0010-;", key), Module.Decode("\u0010-;", key)))
		{
			format.es(ParseColor(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("\u001b:)", key), Module.Decode("\u001b:)", key)))
		{
			format.f2(ParseColor(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", key), Module.Decode("", key)))
		{
			// The enum value is the string's index in DocumentXmlWriter.ValueTypeNames, so the
			// third entry gives 2. A string missing from the array gives -1.
			format.e4((CellStyleKey)Array.IndexOf(DocumentXmlWriter.ValueTypeNames, reader.Value));
		}
		reader.MoveToElement();
		// Only formats whose GetKind is 0 have fj(false) applied after the attributes are read.
		if ((int)format.GetKind() == 0)
		{
			format.fj(false);
		}
	}

	private void ReadPageLayout(XmlReader reader, Worksheet sheet)
	{
		int key = 0;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0013\u000b-", key));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0013\u000b-", key));
		}
		// Pen is reset to Position2.b before any attribute is read, so a missing attribute leaves
		// that default and nothing carries over from an earlier sheet.
		CellBuilder builder = sheet.GetClipperAccess();
		((PageSetup)builder).Pen(Position2.b);
		if (reader.MoveToAttribute(Module.Decode("\u001b-?", key), Module.Decode("\u001b-?", key)))
		{
			// When this attribute is present, x(false) is always called before u receives its
			// integer.
			builder.x(false);
			builder.u(XmlConvert.ToInt32(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("\u001f\u001c\t", key), Module.Decode("\u001f\u001c\t", key)))
		{
			((PageSetup)builder).Pen((Position2)BrushDecoder.a.a(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("\u0013\n-\u001a", key), Module.Decode("\u0013\n-\u001a", key)))
		{
			builder.z(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", key), Module.Decode("", key)))
		{
			builder.aa(XmlConvert.ToBoolean(reader.Value));
		}
	}

	/// <summary>
	/// Merge extents count extra cells beyond the anchor, so 0 and 0 mean a single cell and nothing
	/// is done.
	/// </summary>
	private void ApplyMergedRange(Worksheet sheet, int row, int column, int mergeAcross, int mergeDown, int styleIndex)
	{
		if (mergeAcross == 0 && mergeDown == 0)
		{
			return;
		}
		CellStore store = sheet.GridCoreAccess();
		// Example: row 2, column 3, across 1, down 2 registers rows 2–4 and columns 3–4 in the
		// range map, and the loops below stamp styleIndex on those 6 cells.
		sheet.GetRangeMap().a(row, row + mergeDown, column, column + mergeAcross, Toggle.a);
		for (int currentRow = row; currentRow <= row + mergeDown; currentRow++)
		{
			for (int currentColumn = column; currentColumn <= column + mergeAcross; currentColumn++)
			{
				// The store is addressed one-based, while the range map above got the zero-based
				// values, so that example writes store rows 3–5 and columns 4–5.
				store.a(currentRow + 1, currentColumn + 1, styleIndex);
			}
		}
		// c receives the top-left cell of the merge, also one-based.
		store.c(row + 1, column + 1);
	}

	/// <summary>
	/// Builds a defined-name record of kind dp with an optional boolean flag, a key attribute and
	/// the sheet index. It then parses the reference text into a CellFormula and resolves that
	/// formula into names.
	/// </summary>
	private void ReadNamedRange(XmlReader reader, IRowSet names, int sheetIndex)
	{
		int key = 11;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (names == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (sheetIndex < 0)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		MetadataRecord record = (MetadataRecord)(object)RecordFactory2.Create(RecordKind2.dp);
		if (reader.MoveToAttribute(Module.Decode("x`", key), Module.Decode("x`", key)))
		{
			record.FlagZeroZero2(XmlConvert.ToBoolean(reader.Value));
		}
		reader.MoveToAttribute(Module.Decode("B[", key), Module.Decode("B[", key));
		record.Key(reader.Value);
		reader.MoveToAttribute(Module.Decode("\u0011'\f\u0004&&(\u001b3", key), Module.Decode("\u0011'\f\u0004&&(\u001b3", key));
		// The raw text, including any leading '=', is appended here. ResolveDescriptorFormulas
		// later pairs entry i with descriptor i of the document's names collection.
		collectedItems.Add(reader.Value);
		// The sheet index is narrowed to ushort, so values above 65535 wrap.
		record.Extra((ushort)sheetIndex);
		CellFormula formula = new CellFormula(this.Owner(), (object)names, record);
		string refersTo = reader.Value;
		// An empty reference string throws IndexOutOfRangeException at this indexing.
		if (refersTo[0] == '=')
		{
			refersTo = refersTo.Substring(1);
		}
		// The formula is parsed without a worksheet or lookup table, at origin 0,0.
		formula.a(cellFactory.a(refersTo, (Worksheet)null, (Hashtable)null, 0, 0, true));
		names.Resolve(formula);
		reader.MoveToElement();
	}

	/// <summary>
	/// Walks the children until the end tag and hands each matching child to ReadNamedRange.
	/// Afterwards it looks up one fixed name. If that name exists and names has a worksheet, the
	/// name's referenced range is bound through DataBinding.
	/// </summary>
	private void ReadNames(XmlReader reader, IRowSet names, int sheetIndex)
	{
		int key = 2;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("%#.", key));
		}
		if (names == null)
		{
			throw new ArgumentNullException(Module.Decode("%#.", key));
		}
		if (reader.IsEmptyElement)
		{
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.LocalName == Module.Decode(")#", key) && reader.NamespaceURI == Module.Decode("\0018!\u001f/\0242", key))
			{
				ReadNamedRange(reader, names, sheetIndex);
			}
			// Skip runs for every child, matched or not, and this is what advances the loop. A
			// matched child has been returned to its element node, so the whole child is skipped.
			reader.Skip();
		}
		CellFormula formula = names.d(Module.Decode(";5!\u001b&", key));
		Worksheet sheet = names.Parts();
		// Either a missing name or a names collection without a sheet ends the method without
		// binding.
		if (formula == null || sheet == null)
		{
			return;
		}
		sheet.DataBinding().a(formula.GetReferencedRange());
	}
}
