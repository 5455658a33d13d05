/*
 * Writes a text-box drawing item as nested XML. WriteNode opens the anchor element, writes the
 * start and end markers, then opens a shape element holding non-visual properties, the shape body
 * and the text body. WriteNamedRow writes the text body in three steps: body properties, list
 * style, then paragraphs. WriteParagraphs walks the rich-text document's run map and splits each
 * run's text at newlines into runs and paragraph breaks, calling WriteChartProperties for each
 * run's character formatting. The registry singletons turn enum values into attribute strings
 * through FindKey.
 */
using System;
using System.Globalization;
using System.Xml;

internal class ReportItemWriter : ElementSerializer
{
	internal override void WriteNode(XmlWriter writer, ChartLayoutCore item, CommentsWriter comments)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (comments == null)
		{
			throw new ArgumentNullException("");
		}
		// Only text boxes are handled; any other layout item is rejected as out of range.
		TextBoxControl textBox = item as TextBoxControl;
		if (textBox == null)
		{
			throw new ArgumentOutOfRangeException("");
		}
		DocumentPackage package = comments.PackageContext();
		// The namespace for every element this shape writes is chosen once here, based on whether
		// the text area holds any text.
		string text = item.GetTextArea().GetText() != null ? "" : "";
		Worksheet sheet = item.GetParentSheet() as Worksheet;
		// Only a worksheet parent gets the shape id attribute and, further down, the extra closing
		// child element.
		if (sheet != null)
		{
			writer.WriteStartElement("", text);
			writer.WriteAttributeString("", ElementSerializer.GetShapeId(item));
		}
		else
		{
			writer.WriteStartElement("", text);
		}
		// The start marker comes from the left column and top row with their offsets, and the end
		// marker from the right column and bottom row.
		WriteAnchorMarker(writer, "", item.GetLeftColumn(), item.GetLeftOffset(), item.GetTopRow(), item.GetTopOffset(), sheet, text);
		WriteAnchorMarker(writer, "", item.GetRightColumn(), item.GetRightOffset(), item.GetBottomRow(), item.GetBottomOffset(), sheet, text);
		writer.WriteStartElement("", text);
		XmlBoolWriter.WriteBoolAttribute(writer, "", textBox.IsEnabled(), true);
		WriteNonVisualShape(writer, textBox, comments, text);
		WriteShapeBody(writer, textBox, package, comments.DrawingRelations(), text);
		WriteNamedRow(writer, text, (PropertyStore)textBox);
		writer.WriteEndElement();
		if (sheet != null)
		{
			writer.WriteElementString("", text, string.Empty);
		}
		writer.WriteEndElement();
	}

	private static void WriteFormatAttribute(XmlWriter writer, PropertyStore store)
	{
		// The attribute is left out when the format is Precision.Ones.
		if (store.Format() != Precision.Ones)
		{
			writer.WriteAttributeString("", KnownTypeRegistry.Instance.FindKey((int)store.Format()));
		}
	}

	private static void WriteBodyProperties(XmlWriter writer, RichTextDocument document, PropertyStore store)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (document == null)
		{
			throw new ArgumentNullException("");
		}
		writer.WriteStartElement("", "");
		WriteSourceAttribute(writer, store);
		WriteFormatAttribute(writer, store);
		writer.WriteEndElement();
	}

	private static void WriteRun(XmlWriter writer, IVisualElement node, string prefix, Document2 document, string text)
	{
		// Empty text writes no run at all, so two newlines in a row produce a paragraph with no
		// runs.
		if (text.Length <= 0)
		{
			return;
		}
		writer.WriteStartElement("", "");
		WriteChartProperties(writer, node, prefix, document);
		writer.WriteStartElement("", "");
		writer.WriteString(text);
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	private static void WriteListStyle(XmlWriter writer, RichTextDocument document)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (document == null)
		{
			throw new ArgumentNullException("");
		}
		writer.WriteStartElement("", "");
		writer.WriteEndElement();
	}

	private void WriteNonVisualShape(XmlWriter writer, TextBoxControl textBox, CommentsWriter comments, string ns)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (textBox == null)
		{
			throw new ArgumentNullException("");
		}
		writer.WriteStartElement("", ns);
		base.WriteNonVisualProperties(writer, (ChartLayoutCore)textBox, comments, ns);
		writer.WriteStartElement("", ns);
		writer.WriteAttributeString("", "");
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	internal static void WriteChartProperties(XmlWriter writer, IVisualElement node, string elementName, Document2 document)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (node == null)
		{
			throw new ArgumentNullException("");
		}
		if (elementName == null || elementName.Length == 0)
		{
			throw new ArgumentException("");
		}
		writer.WriteStartElement(elementName, "");
		// The language attribute takes the current thread culture, so the output depends on the
		// machine's culture settings.
		writer.WriteAttributeString("", CultureInfo.CurrentCulture.Name);
		string enabledValue = node.Enabled() ? "" : "";
		string selectedValue = node.Selected() ? "" : "";
		writer.WriteAttributeString("", enabledValue);
		writer.WriteAttributeString("", selectedValue);
		if (node.Hidden())
		{
			writer.WriteAttributeString("", "");
		}
		// The weight is scaled by 100 and truncated, so 11.5 is written as 1150.
		writer.WriteAttributeString("", ((int)(node.Weight() * 100.0)).ToString());
		// No alignment attribute is written for Horizontal; Both2 and every other value each map
		// to a string of their own.
		if (node.Alignment() != Direction2.Horizontal)
		{
			string alignmentValue = node.Alignment() == Direction2.Both2 ? "" : "";
			writer.WriteAttributeString("", alignmentValue);
		}
		int baseline = 0;
		if (node.Required())
		{
			baseline = -25000;
		}
		// Focused is checked after Required, so a node that is both gets 30000 rather than -25000.
		if (node.Focused())
		{
			baseline = 30000;
		}
		if (baseline != 0)
		{
			writer.WriteAttributeString("", baseline.ToString());
		}
		writer.WriteStartElement("", "");
		ChartXmlWriter.WriteFont(writer, node.Kind(), document);
		writer.WriteEndElement();
		writer.WriteStartElement("", "");
		writer.WriteAttributeString("", node.Title());
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	private static void WriteParagraphs(XmlWriter writer, RichTextDocument document, PropertyStore store)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (document == null)
		{
			throw new ArgumentNullException("");
		}
		writer.WriteStartElement("", "");
		writer.WriteStartElement("", "");
		XmlBoolWriter.WriteStringAttribute(writer, "", ScaleTextMapper.Instance.FindKey((int)store.Mode()), "");
		writer.WriteEndElement();
		SortedIntMap buffer = document.GetBuffer();
		int start = 0;
		Document2 host = document.GetHost();
		NodeCollection4 nodes = host.GetNodes();
		string text = buffer.Label();
		int count = buffer.Count();
		IVisualElement node = null;
		// Each buffer entry maps a run to a node index, and a run ends just before the next
		// entry's key or at the end of the text. With keys 0 and 5 and a text of length 9, the
		// runs cover 0–4 and 5–8.
		for (int index = 0; index < count; index++)
		{
			int nodeIndex = buffer.ValueAt(index);
			int next = index != count - 1 ? buffer.KeyAt(index + 1) : text.Length;
			int end = next - 1;
			node = nodes.ItemAt(nodeIndex);
			string segment = text.Substring(start, end - start + 1);
			string[] lines = segment.Split(new char[] { '\n' });
			for (int i = 0; i < lines.Length; i++)
			{
				WriteRun(writer, node, "", host, lines[i]);
				// Each newline closes the current paragraph and opens a new one, writing the
				// node's properties first when the line before the break had text.
				if (i != lines.Length - 1)
				{
					if (lines[i].Length > 0)
					{
						WriteChartProperties(writer, node, "", host);
					}
					writer.WriteEndElement();
					writer.WriteStartElement("", "");
				}
			}
			// The next run starts right after this one, so every run begins where the previous one
			// ended.
			start = end + 1;
		}
		// After the loop the first node is used, both for the unsplit fallback run and for the
		// closing properties of the last paragraph.
		node = nodes.ItemAt(0);
		if (count == 0 && text != null && text.Length > 0)
		{
			// With no run entries, the whole text is written as a single run without splitting at
			// newlines.
			WriteRun(writer, node, "", host, text);
		}
		WriteChartProperties(writer, node, "", host);
		writer.WriteEndElement();
	}

	internal static void WriteNamedRow(XmlWriter writer, string ns, PropertyStore store)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (store == null)
		{
			throw new ArgumentNullException("");
		}
		// The store's storage must be a RichTextDocument; any other type makes this cast throw
		// InvalidCastException.
		RichTextDocument document = (RichTextDocument)store.Storage();
		writer.WriteStartElement("", ns);
		WriteBodyProperties(writer, document, store);
		WriteListStyle(writer, document);
		WriteParagraphs(writer, document, store);
		writer.WriteEndElement();
	}

	private void WriteShapeBody(XmlWriter writer, TextBoxControl textBox, DocumentPackage package, ItemRegistry relations, string ns)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("");
		}
		if (textBox == null)
		{
			throw new ArgumentNullException("");
		}
		writer.WriteStartElement("", ns);
		// The transform uses fixed offsets and extents rather than the item's anchor values.
		ElementSerializer.WriteTransform(writer, "", "", 0, 1, 2076450, 1557338);
		WriteShapeGeometry(writer);
		WriteShapeProperties(writer, (ChartLayoutCore)textBox, package, relations);
		writer.WriteEndElement();
	}

	private static void WriteSourceAttribute(XmlWriter writer, PropertyStore store)
	{
		// A source value of zero writes no attribute.
		if ((int)store.Source() != 0)
		{
			writer.WriteAttributeString("", ArwRegistry.Instance.FindKey((int)store.Source()));
		}
	}
}
