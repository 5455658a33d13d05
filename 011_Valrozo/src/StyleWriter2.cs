using System;
using System.Xml;
using Valrozo.Documents.Xls.Internal.Records;

/// <summary>
/// Writes a gradient fill of a chart element: its stops, each with its position and its colour (with the tint or
/// shade applied to it). The element and attribute names are the product's hidden strings.
/// </summary>
internal class StyleWriter2
{
	internal void b(XmlWriter writer, RecordCollection stops, Document2 document)
	{
		const int key = 26;
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", key));
		if (stops == null)
			throw new ArgumentNullException(Module.Decode("", key));
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		foreach (BlockEntry stop in stops)
		{
			writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), stop.GetPosition().ToString());
			ChartXmlWriter.WriteColorDetails(writer, stop.GetColor().ToColor(document), -1, stop.f(), stop.a());
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
	}
}
