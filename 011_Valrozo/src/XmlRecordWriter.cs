/*
 * Serialises chart layout state as XML. WriteMembers writes one element whose attributes come from
 * layout values. One attribute is a '#'-prefixed hexadecimal value, and another is built from four
 * further layout values. Before closing that element it writes a protection element for the same
 * layout. WriteProtection writes a fixed sequence of child elements. Among them are the negated
 * ff() flag, a signature from BuildSignature, the sheet-qualified addresses of two ranges, and the
 * values of e() and q(). WriteTypeName writes a separate element carrying the number 201.
 */
using System;
using System.Xml;

internal class XmlRecordWriter : XmlTypeWriter
{
    internal override void WriteMembers(XmlWriter writer, ChartLayoutCore layout, CommentsWriter context)
    {
        writer.WriteStartElement("", "");

        // X8 gives eight uppercase hex digits, zero-padded: an integer 255 becomes "#000000FF".
        string strTabSelect = '#' + string.Format("{0:X8}", layout.ea().y());

        string windowSize = string.Format("", layout.ew());

        writer.WriteAttributeString("", windowSize);
        writer.WriteAttributeString("", strTabSelect);

        string first = "" + layout.e0().ToString();
        string second = "" + layout.ep().ToString();
        string third = "" + layout.d8().ToString();
        string fourth = "" + layout.es().ToString();

        string strHight = string.Format("", first, second, third, fourth);

        writer.WriteAttributeString("", strHight);

        // Written before WriteEndElement, so the protection element is nested inside this one.
        WriteProtection(writer, layout as ChartItem);

        writer.WriteEndElement();
    }

    private void WriteProtection(XmlWriter writer, ChartItem item)
    {
        writer.WriteStartElement("", "");
        writer.WriteAttributeString("", "");
        // Writes the inverse of ff() as "True" or "False".
        writer.WriteElementString("", "", (!item.ff()).ToString());
        string signature = BuildSignature(item);
        writer.WriteElementString("", "", signature);
        writer.WriteElementString("", "", "");

        CellRange firstRange = item.l();
        // The element is omitted entirely when there is no range, so the number of children
        // varies.
        if (firstRange != null)
        {
            writer.WriteElementString("", "", firstRange.SheetQualifiedAddress());
        }

        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");

        CellRange secondRange = item.n();
        if (secondRange != null)
        {
            // The second range is likewise written only when it is not null.
            writer.WriteElementString("", "", secondRange.SheetQualifiedAddress());
        }

        writer.WriteElementString("", "", item.e().ToString());
        writer.WriteElementString("", "", string.Empty);
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", "");
        writer.WriteElementString("", "", item.q().ToString());
        writer.WriteEndElement();
    }

    internal override void WriteTypeName(XmlWriter writer, Type type)
    {
        writer.WriteStartElement("", "");
        string version = string.Format("", 201);
        writer.WriteAttributeString("", version);
        writer.WriteAttributeString("", "");
        // The number 201 is written through int.ToString, which uses the current culture.
        writer.WriteAttributeString("", "", 201.ToString());
        writer.WriteAttributeString("", "");
        writer.WriteEndElement();
    }
}
