internal partial class SpreadsheetXmlReader : ProxyWrapper
{
	/// <summary>
	/// Reads one element's attributes into the format. An element without attributes changes
	/// nothing. Otherwise the format is marked defined, the position attribute picks the item from
	/// GetBorders, and optional color, weight and line-style attributes are applied.
	/// </summary>
	private void ReadCellAttributes(System.Xml.XmlReader reader, CellFormat5 format)
	{
		int seed = 1;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (format == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (reader.AttributeCount == 0)
		{
			return;
		}
		format.SetDefined(true);
		reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed));
		string position = reader.Value;
		string weight = Module.Decode("", seed);
		string lineStyle = Module.Decode("", seed);
		// Array.IndexOf gives -1 for a position not in AxisNames, and that -1 is cast to Style as
		// it stands.
		int index = System.Array.IndexOf<string>(DocumentXmlWriter.AxisNames, position);
		ICommentSettings border = format.GetBorders().GetItem((Style)index);
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			border.SetTint(ParseColor(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			weight = reader.Value;
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			lineStyle = reader.Value;
		}
		// Weight and line style are applied together, so a missing attribute keeps its default
		// from above.
		border.SetOwner(ParseEnumValue(weight, lineStyle));
		// Returns to the element so the caller's Skip moves past the whole element.
		reader.MoveToElement();
	}

	private void ReadRowContent(System.Xml.XmlReader reader, CellFormat5 format)
	{
		int seed = 15;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (format == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		// An empty element has no children, and the Read below would step past it.
		if (reader.IsEmptyElement)
		{
			return;
		}
		// Steps into the content. Each pass handles one child, and Skip advances to the next
		// sibling until the end tag is reached.
		reader.Read();
		while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
		{
			if (reader.LocalName == Module.Decode("", seed) && reader.NamespaceURI == Module.Decode("", seed))
			{
				this.ReadCellAttributes(reader, format);
			}
			reader.Skip();
		}
		if ((int)format.GetDefinedState() == 0)
		{
			format.SetDefined(false);
		}
	}

	/// <summary>
	/// Reads one cell element at the given row and returns the last column it covers, so the caller
	/// can place the next cell.
	/// </summary>
	private int ReadTextRuns(System.Xml.XmlReader reader, Worksheet sheet, int row, int column)
	{
		int seed = 4;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (sheet == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		// An explicit index replaces the running column; otherwise the cell follows the previous
		// one.
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			column = System.Xml.XmlConvert.ToInt32(reader.Value);
		}
		else
		{
			column = column + 1;
		}
		int styleIndex = sheet.GetDefaultStyle().GetIndex();
		bool hasValue = false;
		int mergeAcross = 0;
		int mergeDown = 0;
		CellStore store = sheet.GridCoreAccess();
		string target = null;
		string tooltip = null;
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			target = reader.Value;
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			tooltip = reader.Value;
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			styleIndex = LookupStyleIndex(sheet, reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			mergeAcross = System.Xml.XmlConvert.ToInt32(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			mergeDown = System.Xml.XmlConvert.ToInt32(reader.Value);
		}
		// Row and column are 1-based here and are passed 0-based to ApplyMergedRange.
		ApplyMergedRange(sheet, row - 1, column - 1, mergeAcross, mergeDown, styleIndex);
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			// A value given as an attribute takes precedence: hasValue stops the data child below
			// from being read.
			SetCellValue(sheet, row, column, reader.Value, styleIndex);
			hasValue = true;
		}
		if (target != null)
		{
			CellRange range = sheet.GetRangeByPoint(row, column);
			Hyperlink link = sheet.GetCellEditor().Add(range);
			string part;
			// The link type is set by the first test that matches: a parsable internal reference,
			// then the Email prefix, then the Url prefix or substring, and otherwise a file. The
			// out values are discarded.
			if (ExcelReferenceParser.TryParseLink(target, false, out part, out part, out part) || cellFactory.TryParseFull(target, false, out part, out part, out part, out part, out part))
			{
				link.LinkType = AlignmentKind2.Internal;
			}
			else if (target.StartsWith(Module.Decode("", seed)))
			{
				link.LinkType = AlignmentKind2.Email;
			}
			else if (target.StartsWith(Module.Decode("", seed)) || target.IndexOf(Module.Decode("", seed)) != -1)
			{
				link.LinkType = AlignmentKind2.Url;
			}
			else
			{
				link.LinkType = AlignmentKind2.File;
			}
			link.ApplyTarget(target, false);
			// The tooltip attribute goes to Address and is null when absent.
			link.Address = tooltip;
		}
		reader.MoveToElement();
		if (!reader.IsEmptyElement)
		{
			reader.Read();
			while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				// Only the first data child is read, and only if no value attribute was given.
				if (reader.LocalName == Module.Decode("", seed) && reader.NamespaceURI == Module.Decode("", seed) && !hasValue)
				{
					ReadFormatRun(reader, store, row, column, styleIndex);
					hasValue = true;
				}
				if (reader.LocalName == Module.Decode("", seed) && reader.NamespaceURI == Module.Decode("", seed))
				{
					// Each matching child is read into the panel stored at this row and column.
					CanvasPanel panel = (CanvasPanel)(object)sheet.GetPanels().GetAt(row, column);
					ReadStyleRange(reader, panel, styleIndex);
				}
				reader.Skip();
			}
		}
		if (!hasValue)
		{
			// A cell without a value still receives its style.
			store.SetStyle(row, column, styleIndex);
		}
		// A cell at column 3 with mergeAcross 2 returns 5, so a following cell without an index
		// goes to 6.
		return column + mergeAcross;
	}

	/// <summary>
	/// Reads one column element and stores a column-info record for every column it covers,
	/// returning the last column covered.
	/// </summary>
	private int ReadFontSpans(System.Xml.XmlReader reader, Worksheet sheet, int column)
	{
		int seed = 15;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (sheet == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		double width = sheet.GetStandardWidth();
		bool hidden = false;
		bool autoFit = false;
		int span = 0;
		int styleIndex = sheet.GetDefaultStyle().GetIndex();
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			column = System.Xml.XmlConvert.ToInt32(reader.Value);
		}
		else
		{
			column = column + 1;
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			width = System.Xml.XmlConvert.ToDouble(reader.Value);
			// The width arrives in points and becomes pixels. It is then truncated to int, passed
			// through sheet.ToPixels and multiplied by 256.
			width = UnitConversion.Instance.ConvertUnits((float)width, MeasureUnit.Point, MeasureUnit.Pixels);
			width = sheet.ToPixels((int)width) * 256.0;
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			autoFit = System.Xml.XmlConvert.ToBoolean(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			hidden = System.Xml.XmlConvert.ToBoolean(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			styleIndex = (int)nameToIndex[reader.Value];
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			span = System.Xml.XmlConvert.ToInt32(reader.Value);
		}
		// Keeps column + span at or below 65536. Column 10 allows a span of up to 65526; a larger
		// span, a negative span or a column below 1 throws XlsEngineFailure.
		if (column < 1 || span < 0 || span > ushort.MaxValue + 1 - column)
		{
			throw new XlsEngineFailure();
		}
		int last = column + span;
		// The loop is inclusive, so span 2 at column 4 fills columns 4, 5 and 6. Each column gets
		// its own record, with first and last column set to its 0-based index.
		for (int index = column; index <= last; index++)
		{
			CellData info = (CellData)(object)RecordFactory2.Create(RecordKind2.ColumnInfo);
			info.SetFirstColumn((ushort)(index - 1));
			info.SetLastColumn((ushort)(index - 1));
			info.SetHidden(hidden);
			info.SetStyleIndex((ushort)styleIndex);
			info.SetWidth((ushort)width);
			sheet.GetColumns2()[index] = info;
		}
		// Auto-fit applies only while the width still equals the standard width, as when no width
		// attribute was given, and only to the first column.
		if (autoFit && width == sheet.GetStandardWidth())
		{
			sheet.ApplyFrameWidth(column);
		}
		reader.MoveToElement();
		// The next column without an index becomes column + span + 1.
		return column + span;
	}

	/// <summary>
	/// Sets the caption and selection on the panel and applies an Update command. It then reads
	/// each matching child's text into the panel's text buffer.
	/// </summary>
	private void ReadStyleRange(System.Xml.XmlReader reader, CanvasPanel panel, int styleIndex)
	{
		int seed = 3;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (panel == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			panel.Caption = reader.Value;
		}
		if (reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			panel.IsSelected = System.Xml.XmlConvert.ToBoolean(reader.Value);
		}
		((ChartLayoutCore)panel).Apply(CommandId2.Update);
		reader.MoveToElement();
		if (reader.IsEmptyElement)
		{
			return;
		}
		reader.Read();
		while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
		{
			if (reader.LocalName == Module.Decode("", seed) && reader.NamespaceURI == Module.Decode("", seed))
			{
				// The buffer is fetched anew for each matching child.
				SortedIntMap buffer = ((RichTextDocument)(object)panel.GetTextBody()).GetBuffer();
				this.ReadDataCell(reader, styleIndex, buffer);
			}
			reader.Skip();
		}
	}

	private void ReadDataCell(System.Xml.XmlReader reader, int styleIndex, SortedIntMap buffer)
	{
		int seed = 12;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		reader.MoveToElement();
		// An empty element carries no text, so the buffer is left as it was.
		if (!reader.IsEmptyElement)
		{
			ReadSharedText(reader, styleIndex, buffer);
		}
	}

	private void ReadFormatRun(System.Xml.XmlReader reader, CellStore store, int row, int column, int styleIndex)
	{
		int seed = 7;
		if (reader == null)
		{
			throw new System.ArgumentNullException(Module.Decode("", seed));
		}
		// Prepare runs before GetStyles, which the next line reads.
		sheetContext.Prepare();
		// The run map is seeded with the font index of the cell's style.
		SortedIntMap runs = new SortedIntMap(sheetContext.GetStyles().GetAt(styleIndex).GetFontIndex());
		// The type attribute is required; without it the cell is rejected with XlsEngineFailure.
		if (!reader.MoveToAttribute(Module.Decode("", seed), Module.Decode("", seed)))
		{
			throw new XlsEngineFailure();
		}
		string typeName = reader.Value;
		DocumentXmlWriter.ValueKind kind = (DocumentXmlWriter.ValueKind)DocumentXmlWriter.EnumLookupRegistry.Instance.Parse(typeName);
		reader.MoveToElement();
		// An empty element stores no value.
		if (reader.IsEmptyElement)
		{
			return;
		}
		string text = ReadSharedText(reader, styleIndex, runs);
		// The text and the runs collected while reading it are stored together with the parsed
		// kind.
		StoreCellValue(kind, text, store, row, column, styleIndex, runs);
	}
}
