/*
 * Reads XML fragments into sheet objects: comment item lists, entry records, range captions, and
 * shape areas with per-range settings. Each reader method checks its arguments and the current
 * element name, then moves the XmlReader forward past what it has read. ReadShapes walks its
 * children and hands each accepted range to ReadShapeChildren. ReadShapeChildren sends each child
 * to ReadValue, ReadNested, ReadOptionNodes or ReadItems, chosen by the child's name. ReadRoot
 * must read the string list before the names block, because ReadNames indexes into the list that
 * ReadStringList returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

internal partial class XmlDocumentReader
{

	/// <summary>
	/// Rebuilds the comment's item list in document order. One element kind appends a new
	/// ColoredKey filled by ReadAttributes. The other kind applies a parsed style to the item at a
	/// running index, so the Nth style element goes to the Nth key added.
	/// </summary>
	private void ReadItems(XmlReader reader, CommentInfo comment, Document2 document)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		if (comment == null)
		{
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		if (reader.LocalName != Module.Decode("", 18))
		{
			throw new XmlException();
		}
		IList<IColored> items = comment.Items();
		// Clearing first means that reading again replaces the existing items instead of appending
		// to them.
		items.Clear();
		// An empty element has no end tag, so a single Read moves past it and the list stays
		// empty.
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		int index = 0;
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			// Whitespace, text and comment nodes between children are stepped over one node at a
			// time.
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Read();
				continue;
			}
			string name = reader.LocalName;
			if (name == null)
			{
				reader.Skip();
			}
			else if (name == Module.Decode("", 18))
			{
				ColoredKey key = new ColoredKey();
				// The same object is passed to ReadAttributes as OwnerKey and stored in the list
				// as IColored.
				this.ReadAttributes(reader, document, (OwnerKey)key);
				items.Add((IColored)key);
			}
			else if (name == Module.Decode("", 18))
			{
				// Only style elements advance the index, so keys and styles pair up by position.
				items[index].a(ReadStyle(reader).b(document));
				index++;
			}
			else
			{
				reader.Skip();
			}
		}
		// Consumes the end tag so that the caller's loop resumes after this element.
		reader.Read();
	}

	/// <summary>
	/// Builds one CellData record from the optional attributes of an entry element and passes it to
	/// SplitRange. The two values read with ToUInt16 are 1-based in the XML and stored 0-based: for
	/// example, "3" is stored as 2.
	/// </summary>
	private void ReadEntryAttributes(XmlReader reader, Worksheet sheet, ArrayList indexes)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (indexes == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (reader.NodeType != XmlNodeType.Element)
		{
			throw new XmlException(Module.Decode("", 16));
		}
		if (reader.Name != Module.Decode("", 16))
		{
			throw new XmlException(Module.Decode("", 16));
		}
		CellData cell = (CellData)RecordFactory2.Create(RecordKind2.bz);
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			cell.b((ushort)(XmlConvert.ToUInt16(reader.Value) - 1));
		}
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			cell.d((ushort)(XmlConvert.ToUInt16(reader.Value) - 1));
		}
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			// The decimal value is scaled by 256 and rounded. For example, 8.43 × 256 = 2158.08,
			// which is stored as 2158.
			int width = (int)Math.Round(XmlConvert.ToDouble(reader.Value) * 256.0);
			cell.c((ushort)width);
		}
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			// The attribute is a position in indexes, and the value found there is what gets
			// stored. For example, "2" stores indexes[2]. A position past the end throws
			// ArgumentOutOfRangeException.
			int index = int.Parse(reader.Value);
			index = (int)indexes[index];
			cell.e((ushort)index);
		}
		else
		{
			// When the attribute is absent, the document's default style index is used, so every
			// record receives some style index.
			cell.e((ushort)documentContext.GetDefaultStyleIndex());
		}
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			cell.a(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			cell.a(XmlConvert.ToUInt16(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", 16)))
		{
			cell.b(XmlConvert.ToBoolean(reader.Value));
		}
		sheet.SplitRange(cell, false);
	}

	private void ReadEntries(XmlReader reader, Worksheet sheet, ArrayList indexes)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 6));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 6));
		}
		if (indexes == null)
		{
			throw new ArgumentNullException(Module.Decode("", 6));
		}
		if (reader.NodeType != XmlNodeType.Element)
		{
			throw new XmlException(Module.Decode("", 6));
		}
		if (reader.Name != Module.Decode("", 6))
		{
			throw new XmlException(Module.Decode("", 6));
		}
		// Steps into the container's content. The loop stops at the first end tag and leaves the
		// reader on that tag.
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType == XmlNodeType.Element && reader.Name == Module.Decode("", 6))
			{
				ReadEntryAttributes(reader, sheet, indexes);
			}
			reader.Read();
		}
	}

	/// <summary>
	/// Finds a range by its name attribute and sets its panel's caption to names[index]. Both
	/// attributes are required, and a missing one throws XmlException. For a non-empty element, it
	/// also reads one child element and appends the SortedIntMap that FindElement returns.
	/// </summary>
	private void ReadNameList(XmlReader reader, IList<string> names, Worksheet sheet)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		if (names == null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		if (reader.Name != Module.Decode("", 0))
		{
			throw new XmlException(Module.Decode("", 0));
		}
		if (!reader.MoveToAttribute(Module.Decode("", 0)))
		{
			throw new XmlException();
		}
		string rangeName = reader.Value;
		if (!reader.MoveToAttribute(Module.Decode("", 0)))
		{
			throw new XmlException();
		}
		int index = int.Parse(reader.Value);
		// The object returned by Comment() must be a CanvasPanel, otherwise the cast throws
		// InvalidCastException.
		CanvasPanel panel = (CanvasPanel)sheet.FindRangeByName(rangeName).Comment();
		// For example, an index attribute of "1" with names ["A", "B"] sets the caption to "B".
		panel.Caption = names[index];
		if (reader.IsEmptyElement)
		{
			return;
		}
		// Steps over whitespace to reach the first child element.
		do
		{
			reader.Read();
		}
		while (reader.NodeType != XmlNodeType.Element);
		if (reader.Name != Module.Decode("", 0))
		{
			throw new XmlException(Module.Decode("", 0));
		}
		reader.Read();
		SortedIntMap map = this.FindElement(reader, Module.Decode("", 0));
		reader.Read();
		panel.AppendEntry(map);
		reader.Read();
	}

	/// <summary>
	/// Passes each matching child to ReadNameList and steps over every other node with Skip. The
	/// final end tag is not consumed. A null names list throws ArgumentNullException.
	/// </summary>
	private void ReadNames(XmlReader reader, List<string> names, Worksheet sheet)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (names == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		if (reader.Name != Module.Decode("", 16))
		{
			throw new XmlException(Module.Decode("", 16));
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType == XmlNodeType.Element && reader.Name == Module.Decode("", 16))
			{
				this.ReadNameList(reader, names, sheet);
			}
			else
			{
				reader.Skip();
			}
		}
	}

	/// <summary>
	/// Advances to the first element and enters it when its local name matches. It then reads the
	/// children: one name produces the string list, another reads names against that list, and any
	/// other name throws XmlException.
	/// </summary>
	public void ReadRoot(XmlReader reader, Worksheet sheet)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
		// The do-while always reads at least once, so the reader should start before the root
		// element.
		do
		{
			reader.Read();
		}
		while (reader.NodeType != XmlNodeType.Element);
		if (reader.LocalName == Module.Decode("", 17))
		{
			reader.Read();
		}
		// names stays null until the list element has been read. A names block that comes before
		// it passes null, and ReadNames throws.
		List<string> names = null;
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Skip();
				continue;
			}
			string name = reader.LocalName;
			if (name == null)
			{
				throw new XmlException(Module.Decode("", 17));
			}
			if (name == Module.Decode("", 17))
			{
				names = ReadStringList(reader);
			}
			else if (name == Module.Decode("", 17))
			{
				this.ReadNames(reader, names, sheet);
			}
			else
			{
				throw new XmlException(Module.Decode("", 17));
			}
		}
	}

	/// <summary>
	/// If the areas attribute is present, each parsed Bounds becomes a rectangle moved back by one
	/// on both axes and is passed to cursor.b. For example, X=3, Y=5 becomes X=2, Y=4.
	/// </summary>
	public void ReadShapes(XmlReader reader, Cursor cursor, List<SettingsApplier> appliers)
	{
		if (reader == null)
		{
			throw new ArgumentException(Module.Decode("", 13));
		}
		if (reader.LocalName != Module.Decode("", 13))
		{
			throw new ArgumentException(Module.Decode("", 13));
		}
		if (cursor == null)
		{
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		if (reader.MoveToAttribute(Module.Decode("", 13)))
		{
			Bounds[] areas = ParseAreas(reader.Value);
			for (int i = 0; i < areas.Length; i++)
			{
				Bounds area = areas[i];
				Rectangle rectangle = area.ToRectangle();
				rectangle.X -= 1;
				rectangle.Y -= 1;
				cursor.b(rectangle);
			}
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.LocalName == Module.Decode("", 13))
			{
				// The flags record whether each attribute was present and parsed. A child without
				// a valid mode is ignored, and alignment is applied only together with a mode.
				bool hasMode = false;
				bool hasAlignment = false;
				LineStyle2 mode = LineStyle2.Empty2;
				AlignmentKind alignment = AlignmentKind.Brown;
				if (reader.MoveToAttribute(Module.Decode("", 13)))
				{
					mode = this.ParseToken(reader.Value, out hasMode);
				}
				if (reader.MoveToAttribute(Module.Decode("", 13)))
				{
					alignment = this.ParseColorName(reader.Value, out hasAlignment);
				}
				if (hasMode)
				{
					ISheetRange range = cursor.c1() as ISheetRange;
					((ICellProperties)range).Mode(mode);
					if (hasAlignment)
					{
						((ICellProperties)range).Alignment(alignment);
					}
					this.ReadShapeChildren(reader, range, appliers);
				}
			}
			reader.Skip();
		}
	}

	/// <summary>
	/// If the element names an applier index, that SettingsApplier is applied to the range first.
	/// Each child element then goes by name to a reader working on the range as CellFormat2,
	/// together with the format's hyperlink, validation or comment object and its shared
	/// environment.
	/// </summary>
	private void ReadShapeChildren(XmlReader reader, ISheetRange range, List<SettingsApplier> appliers)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", 19));
		}
		if (range == null)
		{
			throw new ArgumentNullException(Module.Decode("", 19));
		}
		if (reader.MoveToAttribute(Module.Decode("", 19)))
		{
			int index = XmlConvert.ToInt32(reader.Value);
			appliers[index].ApplySettings(range);
		}
		// An empty element is consumed with one Read and has no children to route.
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Read();
				continue;
			}
			// The range must also be a CellFormat2, otherwise the cast throws InvalidCastException
			// at the first child element.
			CellFormat2 format = (CellFormat2)range;
			string name = reader.LocalName;
			if (name == null)
			{
				reader.Read();
			}
			else if (name == Module.Decode("", 19))
			{
				this.ReadValue(reader, format);
			}
			else if (name == Module.Decode("", 19))
			{
				this.ReadNested(reader, format.Hyperlink(), format.Environment());
			}
			else if (name == Module.Decode("", 19))
			{
				this.ReadOptionNodes(reader, format.Validation(), format.Environment());
			}
			else if (name == Module.Decode("", 19))
			{
				this.ReadItems(reader, format.Comment(), format.Environment());
			}
			else
			{
				reader.Read();
			}
		}
		// Consumes the end tag so that the reader is positioned after this element.
		reader.Read();
	}
}
