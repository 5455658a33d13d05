/*
 * Serializes one table into a complete XML document in a single pass, reading every value from the
 * OptionSet getters. The cell range is formatted once and written twice, on the root element and
 * on the autofilter child. Each column becomes one child of the columns element, and the style
 * element closes the document. Both arguments must be non-null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Writes a table part: the table's id, names and range, its header and totals rows, its autofilter, its columns
/// (id, name, totals-row label, function and custom formula) and its style. The element and attribute names are
/// the product's hidden strings.
/// </summary>
internal class ManifestSerializer
{
	internal void Write(XmlWriter writer, OptionSet table)
	{
		const int key = 7;
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", key));
		if (table == null)
			throw new ArgumentNullException(Module.Decode("", key));
		// Formatted once, so the root's range and the autofilter's range are always the same text.
		string reference = table.h().FormatAddress();
		writer.WriteStartDocument(true);
		writer.WriteStartElement(Module.Decode("", key), Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), table.GetId().ToString());
		writer.WriteAttributeString(Module.Decode("", key), table.GetName());
		// A null display name falls back to the table's name.
		writer.WriteAttributeString(Module.Decode("", key), table.GetDisplayName() ?? table.GetName());
		writer.WriteAttributeString(Module.Decode("", key), reference);
		XmlBoolWriter.b(writer, Module.Decode("", key), table.GetHeaderRows(), 1);
		// The totals flag is written only when set, and then as "1".
		if (table.HasTotalsRow())
			writer.WriteAttributeString(Module.Decode("", key), "1");
		// Every root attribute precedes this first child, because XmlWriter accepts no attribute
		// once element content has begun. The autofilter appears only when there is at least one
		// header row.
		if (table.GetHeaderRows() > 0)
		{
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), reference);
			writer.WriteEndElement();
		}
		IList<SubtotalFormula> columns = table.a();
		writer.WriteStartElement(Module.Decode("", key));
		writer.WriteAttributeString(Module.Decode("", key), columns.Count.ToString());
		foreach (SubtotalFormula column in columns)
		{
			writer.WriteStartElement(Module.Decode("", key));
			writer.WriteAttributeString(Module.Decode("", key), column.Offset().ToString());
			writer.WriteAttributeString(Module.Decode("", key), column.RangeName());
			XmlBoolWriter.WriteStringAttribute(writer, Module.Decode("", key), column.Tag(), null);
			// Value0 writes no function attribute. Any other value is turned into a name by
			// looking up its integer value.
			if (column.GetOperation() != Operation.Value0)
				writer.WriteAttributeString(Module.Decode("", key), global::TotalsRowFunctionNames.a.FindKey((int)column.GetOperation()));
			if (column.GetCustomValue() != null)
				writer.WriteElementString(Module.Decode("", key), column.GetCustomValue());
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteStartElement(Module.Decode("", key));
		// The style name is a fixed prefix followed by the style's integer value, e.g. the prefix
		// then "9" for style 9.
		writer.WriteAttributeString(Module.Decode("", key), Module.Decode("", key) + ((int)table.GetStyle()).ToString());
		XmlBoolWriter.a(writer, Module.Decode("", key), table.HasRowStripes(), false);
		XmlBoolWriter.a(writer, Module.Decode("", key), table.HasColumnStripes(), false);
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}
}
