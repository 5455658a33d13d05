/*
 * Reads cell-format, font, rich-text and cell elements from a forward-only XmlReader into the
 * workbook's object model. Most methods expect the reader on an element's start tag and leave it
 * just past that element, so a caller can loop over siblings. ReadReference builds a font,
 * registers it through the document's font collection and returns its cache index. ReadIntList
 * gathers those indices in document order, and ReadIndexedAttributes later turns attribute numbers
 * back into fonts, cell formats and border sets through that list and the other positional lists
 * it is given.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System;

internal partial class XmlDocumentReader
{
	/// <summary>
	/// Requires a numeric attribute on the current element and throws XlsEngineFailure if it is
	/// missing. The number both selects the CellFormat6 from the binding and is passed to that
	/// format. Each child element is then sent to the handler whose name it matches.
	/// </summary>
	private void ReadEntry(XmlReader reader, DataBinding binding)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("轏柗訳订枱棯", 14));
		}
		if (binding == null)
		{
			throw new ArgumentNullException(Module.Decode("轏柗訳订枱棯", 14));
		}
		if (!reader.MoveToAttribute(Module.Decode("轏柗訳订枱棯", 14)))
		{
			throw new XlsEngineFailure(Module.Decode("轏柗訳订枱棯", 14));
		}
		// XmlConvert.ToInt32 throws FormatException or OverflowException on text that is not a
		// valid 32-bit integer, so a bad attribute aborts the whole entry.
		int num = XmlConvert.ToInt32(reader.Value);
		CellFormat6 format = binding.a(num);
		format.a(num);
		// Read moves from the attribute the reader is on to the entry's first child node.
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.LocalName == Module.Decode("轏柗訳订枱棯", 14))
			{
				this.ReadBooleanAttribute(reader, format);
			}
			if (reader.LocalName == Module.Decode("轏柗訳订枱棯", 14))
			{
				this.ReadLayout(reader, format);
			}
			if (reader.LocalName == Module.Decode("轏柗訳订枱棯", 14))
			{
				this.ReadValue(reader, format);
			}
			// Skip is called after every child, whether or not a handler ran, so the loop always
			// advances to the next sibling. This includes whitespace and text nodes.
			reader.Skip();
		}
		// Consumes the entry's end tag, so the caller sees the following sibling.
		reader.Skip();
	}

	/// <summary>
	/// Looks only at the first child. When that child has the expected name and attribute, the
	/// format is flagged through d(true) and the value from l() is set to Kind c with no body, and
	/// the attribute text becomes its Text. Otherwise the reader stays on that child and the
	/// caller's Skip moves past it.
	/// </summary>
	private void ReadValue(XmlReader reader, CellFormat6 format)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("住枋柗訚", 16));
		}
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode("住枋柗訚", 16));
		}
		reader.Read();
		if (reader.LocalName == Module.Decode("住枋柗訚", 16) && reader.MoveToAttribute(Module.Decode("住枋柗訚", 16)))
		{
			format.d(true);
			TypedValue value = format.l();
			value.Kind = ItemStatus.c;
			value.Body = Message2.None2;
			value.Text = reader.Value;
			reader.Skip();
		}
	}

	/// <summary>
	/// Builds a FontItem from the child properties without passing it through the font collection,
	/// so no cache index is taken for it. ReadReference does pass its font through that collection.
	/// </summary>
	private FontItem ReadDocument2(XmlReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("椷枙柡訖柡", 19));
		}
		FontItem font = new FontItem(documentContext.h7(), documentContext);
		reader.Read();
		this.ReadProperties(reader, font);
		return font;
	}

	/// <summary>
	/// The font is filled from the child elements and then handed to GetFonts().a. The instance
	/// that call returns, not the one just filled, supplies the cache index, both for the list and
	/// for the return value.
	/// </summary>
	private int ReadReference(XmlReader reader, List<int> indexes)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("欀染柡杆妨杌", 6));
		}
		FontItem font = (FontItem)documentContext.a((IVisualElement)null, false);
		reader.Read();
		this.ReadProperties(reader, font);
		font = (FontItem)this.documentContext.GetFonts().a((IVisualElement)font);
		// A null list is allowed. ReadTextContent passes null because it needs only the returned
		// index.
		if (indexes != null)
		{
			indexes.Add(font.CacheIndex());
		}
		return font.CacheIndex();
	}

	/// <summary>
	/// Each of the three optional attributes is a zero-based position into a list built earlier in
	/// the read. For example, a font attribute of "1" with fontIndexes [0, 7, 9] sets the target's
	/// font to 7. An index outside a list's range throws ArgumentOutOfRangeException.
	/// </summary>
	private void ReadIndexedAttributes(XmlReader reader, CellFormat5 format, List<int> fontIndexes, ArrayList cellFormats, ArrayList styleSides)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("柫枭柔", 9));
		}
		if (format == null)
		{
			throw new ArgumentNullException(Module.Decode("柫枭柔", 9));
		}
		if (fontIndexes == null)
		{
			throw new ArgumentNullException(Module.Decode("柫枭柔", 9));
		}
		if (cellFormats == null)
		{
			throw new ArgumentNullException(Module.Decode("柫枭柔", 9));
		}
		if (styleSides == null)
		{
			throw new ArgumentNullException(Module.Decode("柫枭柔", 9));
		}
		BoolTarget target = format.GetTarget();
		if (reader.MoveToAttribute(Module.Decode("柫枭柔", 9)))
		{
			int num = XmlConvert.ToInt32(reader.Value);
			target.d((ushort)fontIndexes[num]);
		}
		if (reader.MoveToAttribute(Module.Decode("柫枭柔", 9)))
		{
			int num = XmlConvert.ToInt32(reader.Value);
			CellFormat cellFormat = (CellFormat)cellFormats[num];
			ApplyCellFormat(cellFormat, format);
		}
		if (reader.MoveToAttribute(Module.Decode("柫枭柔", 9)))
		{
			int num2 = XmlConvert.ToInt32(reader.Value);
			ItemNode node = (ItemNode)styleSides[num2];
			this.ApplyStyleSides(node, format);
		}
	}

	/// <summary>
	/// Returns an empty list unless the reader is on the expected start element. Otherwise each
	/// child element becomes one font through ReadReference, so position n in the result is the
	/// cache index of the n-th font element. This positional order is what ReadIndexedAttributes
	/// depends on.
	/// </summary>
	private List<int> ReadIntList(XmlReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("椷枙柡訖柡", 19));
		}
		List<int> list = new List<int>();
		if (reader.NodeType != XmlNodeType.Element || reader.LocalName != Module.Decode("银柘枱棯", 19))
		{
			return list;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType == XmlNodeType.Element)
			{
				this.ReadReference(reader, list);
			}
			// ReadReference stops on the font's end tag, and this Read steps past it to the next
			// sibling.
			reader.Read();
		}
		return list;
	}

	/// <summary>
	/// Walks the nodes after the font's start tag until the first end tag. Element names are mapped
	/// through a static table to a case number, and names not in the table are ignored. Cases 2 and
	/// 3 both set FamilyName, so whichever comes later in the document wins.
	/// </summary>
	private void ReadProperties(XmlReader reader, FontItem font)
	{
		int num;
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType != XmlNodeType.Element)
			{
				reader.Read();
				continue;
			}
			string name = reader.Name;
			if (name != null)
			{
				// The name table is built on first use and kept in Lookups for later calls. The
				// capacity of 11 matches the 11 entries.
				if (Lookups.TokenTable10 == null)
				{
					Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 0);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 1);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 2);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 3);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 4);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 5);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 6);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 7);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 8);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 9);
					dictionary.Add(Module.Decode("杣桰栁柆柡", 18), 10);
					Lookups.TokenTable10 = dictionary;
				}
				if (Lookups.TokenTable10.TryGetValue(name, out num))
				{
					switch (num)
					{
					case 0:
						font.Enabled(this.ReadBoolAttribute(reader, Module.Decode("杣桰栁柆柡", 18), true));
						break;
					case 1:
						font.Selected(this.ReadBoolAttribute(reader, Module.Decode("杣桰栁柆柡", 18), true));
						break;
					case 2:
						font.FamilyName(this.ReadAttribute(reader, Module.Decode("杣桰栁柆柡", 18)));
						break;
					case 3:
						font.FamilyName(this.ReadAttribute(reader, Module.Decode("杣桰栁柆柡", 18)));
						break;
					case 4:
					{
						string text = this.ReadAttribute(reader, Module.Decode("杣桰栁柆柡", 18));
						// Parsed with the invariant culture, so "10.5" reads as ten and a half
						// under any locale. A missing or malformed value makes double.Parse throw.
						font.Size(double.Parse(text, CultureInfo.InvariantCulture));
						break;
					}
					case 5:
						font.Hidden(this.ReadBoolAttribute(reader, Module.Decode("杣桰栁柆柡", 18), true));
						break;
					case 6:
					{
						string text3 = this.ReadAttribute(reader, Module.Decode("杣桰栁柆柡", 18));
						// When the attribute is absent, the underline falls back to
						// Direction2.Vertical instead of going through the registry.
						font.Underline(text3 != null ? (Direction2)W6Registrar.Instance.a(text3) : Direction2.Vertical);
						break;
					}
					case 7:
					{
						string text2 = this.ReadAttribute(reader, Module.Decode("杣桰栁柆柡", 18));
						font.Anchor((FillMode)ChoiceRegistry.Instance.a(text2));
						break;
					}
					case 8:
						font.Pinned(this.ReadBoolAttribute(reader, Module.Decode("杣桰栁柆柡", 18), true));
						break;
					case 9:
						font.Cache().a(this.ReadStyle(reader), true);
						break;
					case 10:
						font.GraphicsUnit(this.ReadByteAttribute(reader));
						break;
					}
				}
			}
			// Read is used rather than Skip, so any nested child elements are also visited and
			// looked up in the name table.
			reader.Read();
		}
	}

	/// <summary>
	/// Collects one rich-text run. An optional font element yields a font index, and an optional
	/// text element is appended to the map's label. When both are present, the appended character
	/// span is tied to that font. For example, with label "Ab" and text "cd", start is 2, the label
	/// becomes "Abcd" and the entry covers 2 to 3.
	/// </summary>
	private void ReadTextContent(XmlReader reader, SortedIntMap map)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("玟柆柟訋柟", 14));
		}
		if (map == null)
		{
			throw new ArgumentNullException(Module.Decode("玟柆柟訋柟", 14));
		}
		// -1 marks "not seen". The entry is only written when both a font and a non-empty text
		// element were found.
		int num = -1;
		int num2 = -1;
		reader.Read();
		// The loop ends only on the end tag with this particular name, so end tags of other names
		// inside the run do not stop it.
		while (reader.NodeType != XmlNodeType.EndElement || reader.LocalName != Module.Decode("玟柆柟訋柟", 14))
		{
			if (reader.LocalName == Module.Decode("玟柆柟訋柟", 14))
			{
				// ReadReference leaves the reader on the font's end tag, and Skip moves past it.
				num2 = this.ReadReference(reader, (List<int>)null);
				reader.Skip();
			}
			else if (reader.LocalName == Module.Decode("玟柆柟訋柟", 14))
			{
				if (reader.IsEmptyElement)
				{
					reader.Skip();
				}
				else
				{
					// The start offset is taken before appending, so it points at the first
					// character of the new text.
					num = map.Label().Length;
					reader.Read();
					string text = reader.Value.Replace(Module.Decode("玟柆柟訋柟", 14), string.Empty);
					map.Label(map.Label() + text);
					reader.Skip();
				}
			}
			else
			{
				reader.Skip();
			}
		}
		reader.Skip();
		if (num2 >= 0 && num >= 0)
		{
			// The end offset is inclusive, being the new label length minus one.
			map.SetEntry(num, map.Label().Length - 1, num2);
		}
	}

	/// <summary>
	/// Reads a cell element. Optional attributes give the value kind (defaulting to FormulaKind.c),
	/// an unsigned number and a text value. The element's content is appended to a prefix string,
	/// and the kind then decides how the combined string reaches the sheet. Kinds not listed in the
	/// switch store nothing.
	/// </summary>
	private void ReadCellElement(XmlReader reader, Worksheet sheet, int row, int column, int styleIndex)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("灺柚柆", 6));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("灺柚柆", 6));
		}
		if (reader.LocalName != Module.Decode("灺柚柆", 6))
		{
			throw new XmlException(Module.Decode("灺柚柆", 6));
		}
		string text = null;
		string left = Module.Decode("灺柚柆", 6);
		uint num = 0u;
		XmlBoolWriter.FormulaKind sg = XmlBoolWriter.FormulaKind.c;
		CellStore store = sheet.GridCoreAccess();
		if (reader.MoveToAttribute(Module.Decode("灺柚柆", 6)))
		{
			sg = (XmlBoolWriter.FormulaKind)XmlBoolWriter.FormulaKindNames.a.a(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("灺柚柆", 6)))
		{
			num = XmlConvert.ToUInt32(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("灺柚柆", 6)))
		{
			text = reader.Value;
		}
		// MoveToAttribute left the reader on an attribute. It has to return to the element before
		// IsEmptyElement and Read behave as they do for the element.
		reader.MoveToElement();
		if (!reader.IsEmptyElement)
		{
			reader.Read();
			left += reader.Value;
			// Skip moves past the content node, leaving the reader on the cell's end tag for the
			// final Skip.
			reader.Skip();
		}
		switch (sg)
		{
		case XmlBoolWriter.FormulaKind.a:
			this.ApplyStyle(sheet, left, text, styleIndex);
			break;
		case XmlBoolWriter.FormulaKind.c:
			left = InteropHelpers.TrimFirstCharacter(left);
			if (left.Length > 0)
			{
				// Row and column arrive one-based and are stored one-based in the cell store,
				// while the record itself holds them zero-based. For example, row 3 and column 2
				// become 2 and 1.
				CellBuffer cell = (CellBuffer)RecordFactory2.Create(RecordKind2.Merged);
				cell.a(styleResolver.a(left, sheet, (Hashtable)null));
				cell.LeftValue(row - 1);
				cell.RightValue(column - 1);
				cell.ShortValue((ushort)styleIndex);
				store.b(row, column, cell);
			}
			break;
		case XmlBoolWriter.FormulaKind.d:
			this.ApplyCellFormat(sheet, left, text, num, row, column, styleIndex);
			break;
		}
		// For an empty element this moves past the element itself. Otherwise it consumes the end
		// tag.
		reader.Skip();
	}

	/// <summary>
	/// The element's own name picks the flag passed to SetText. It is captured first because Read
	/// moves the reader onto the content node, whose name differs.
	/// </summary>
	private void ReadNamedValue(XmlReader reader, CellView2 view)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("灬枿柘", 13));
		}
		if (view == null)
		{
			throw new ArgumentNullException(Module.Decode("灬枿柘", 13));
		}
		string localName = reader.LocalName;
		reader.Read();
		if (localName == Module.Decode("灬枿柘", 13))
		{
			view.SetText(reader.Value, this.styleResolver, true);
		}
		else
		{
			view.SetText(reader.Value, this.styleResolver, false);
		}
		reader.Skip();
	}

	/// <summary>
	/// Throws XmlException, with the actual name appended, if the reader is not on the expected
	/// element. A particular attribute value chooses ReadMatrixElement and anything else
	/// ParseEntry, and the final Skip moves past the element.
	/// </summary>
	private CellFormat ReadTypeReference(XmlReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("变柇柝杰枯楝", 7));
		}
		if (reader.Name != Module.Decode("变柇柝杰枯楝", 7))
		{
			throw new XmlException(Module.Decode("变柇柝杰枯楝", 7) + reader.Name);
		}
		CellFormat format;
		if (reader.MoveToAttribute(Module.Decode("变柇柝杰枯楝", 7)) && reader.Value == Module.Decode("变柇柝杰枯楝", 7))
		{
			format = this.ReadMatrixElement(reader);
		}
		else
		{
			format = ParseEntry(reader);
		}
		reader.Skip();
		return format;
	}
}
