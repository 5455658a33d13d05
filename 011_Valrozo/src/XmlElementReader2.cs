/*
 * Reads one XML element and its children into an OptionSet created by a worksheet's styler.
 * ReadRoot reads the attributes first, then hands each child element to SkipElement, ReadItems or
 * ReadOptions; unknown children and non-element nodes are skipped. Each method expects the reader
 * on the start of its element and leaves it on the node after that element's end. This keeps the
 * caller's loop in step.
 */
using System;
using System.Collections.Generic;
using System.Xml;

#nullable enable

internal class XmlElementReader2
{
	public void ReadRoot(XmlReader reader, Worksheet sheet)
	{
		int key = 13;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (reader.LocalName != Module.Decode("", key))
		{
			throw new XmlException();
		}
		string? text = null;
		CellRange? range = null;
		// The first two optional attributes supply the text and the range, looked up by name on
		// the sheet, that the styler needs to create the option set. Either one stays null when
		// its attribute is absent.
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			text = reader.Value;
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			range = sheet.FindRangeByName(reader.Value);
		}
		OptionSet options = sheet.GetStyler().a(text, range);
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			options.b(XmlConvert.ToInt32(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			options.a(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			options.a(XmlConvert.ToInt32(reader.Value));
		}
		// This branch also sets to 0 the integer taken from the preceding attribute, so when both
		// attributes are present the earlier value is overwritten.
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			options.c(XmlConvert.ToInt32(reader.Value) != 0);
			options.a(0);
		}
		// Returns from the attribute to the element, so that IsEmptyElement reports on the element
		// and Read moves past it.
		reader.MoveToElement();
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			if (reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (localName == Module.Decode("", key))
				{
					this.SkipElement(reader, options);
				}
				else if (localName == Module.Decode("", key))
				{
					this.ReadItems(reader, options.a());
				}
				else if (localName == Module.Decode("", key))
				{
					this.ReadOptions(reader, options);
				}
				else
				{
					reader.Skip();
				}
			}
			else
			{
				reader.Skip();
			}
		}
		// Consumes the parent's end tag.
		reader.Read();
	}

	private void SkipElement(XmlReader reader, OptionSet options)
	{
		int key = 5;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (options == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (reader.LocalName != Module.Decode("", key))
		{
			throw new XmlException();
		}
		reader.Skip();
	}

	private void ReadItem(XmlReader reader, IList<SubtotalFormula> items, int index)
	{
		int key = 1;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (reader.LocalName != Module.Decode("", key))
		{
			throw new XmlException();
		}
		SubtotalFormula item = items[index];
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			// XmlConvert.ToInt32 throws FormatException for text that is not an integer, which
			// ends the whole read.
			item.a(XmlConvert.ToInt32(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			item.b(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			item.c(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			item.a(reader.Value);
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			item.a((Operation)global::TotalsRowFunctionNames.a.Get(reader.Value));
		}
		reader.MoveToElement();
		reader.Skip();
	}

	private void ReadItems(XmlReader reader, IList<SubtotalFormula> items)
	{
		int key = 16;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (reader.LocalName != Module.Decode("", key))
		{
			throw new XmlException();
		}
		if (reader.IsEmptyElement)
		{
			reader.Read();
			return;
		}
		reader.Read();
		// Children are matched to items by position. With three items, ReadItem runs for indices
		// 0, 1 and 2. The name check there throws XmlException if a different node sits in a slot,
		// such as whitespace when the reader does not ignore it.
		int count = items.Count;
		for (int i = 0; i < count; i++)
		{
			this.ReadItem(reader, items, i);
		}
		reader.Read();
	}

	private void ReadOptions(XmlReader reader, OptionSet options)
	{
		int key = 7;
		if (reader == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (options == null)
		{
			throw new ArgumentNullException(Module.Decode("", key));
		}
		if (reader.LocalName != Module.Decode("", key))
		{
			throw new XmlException();
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			options.a((KeyCode)FormatTokenRegistry.Instance.Get(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			// XmlConvert.ToBoolean accepts only true, false, 1 and 0; any other text throws
			// FormatException.
			options.b(XmlConvert.ToBoolean(reader.Value));
		}
		if (reader.MoveToAttribute(Module.Decode("", key)))
		{
			options.a(XmlConvert.ToBoolean(reader.Value));
		}
		reader.MoveToElement();
		reader.Skip();
	}

	public XmlElementReader2()
	{
	}
}
