/*
 * Reads the value, text and axis parts of items for XmlModelReader, going on from the entry
 * readers. Most methods enter an element, consume the children they know and step past its end
 * tag. ReadItemList instead stops at the first child it does not know and leaves that child for
 * its caller. Reference text goes through ReadValue, which strips one pair of square brackets and
 * parses the rest as an expression on a worksheet reached from item.al().GetWorksheets().
 * ReadItems and ReadChildren collect the items they create so that MapItemIndices can record them
 * in the index map shared from ReadRoot.
 */
using System;
using System.Xml;
using System.Collections.Generic;

internal partial class XmlModelReader
{
    /// <summary>
    /// Reads a container element into the item's attribute list, wrapped in ItemWrapper2, using the
    /// package reached through item.ab().GetCommentsWriter(). The reader must be on the expected
    /// element name, or XmlException is thrown.
    /// </summary>
    private void ReadSection2(XmlReader reader, SeriesItem item, ItemRegistry registry)
    {
        AttributeList2 attributes;
        DocumentPackage package;
        ItemWrapper2 wrapper;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (item == null)
        {
            throw new ArgumentNullException(Module.Decode("", 7));
        }
        if (reader.LocalName != Module.Decode("", 7))
        {
            throw new XmlException(Module.Decode("", 7));
        }
        attributes = item.ao();
        package = item.ab().GetCommentsWriter().o();
        wrapper = new ItemWrapper2(attributes);
        XmlHelper.ReadContainer(reader, (IWorkbookLink)wrapper, package, registry);
    }

    private void ReadNodeValues(XmlReader reader, SeriesItem item)
    {
        string name = null;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (item == null)
        {
            throw new ArgumentNullException("parser");
        }
        if (reader.LocalName != Module.Decode("", 4))
        {
            throw new XmlException(Module.Decode("", 4));
        }
        // An empty element is consumed only by the single Read at the end. Otherwise its children
        // are read and that same Read consumes the end tag.
        if (!reader.IsEmptyElement)
        {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // When item.aw() returns false, every child is skipped, so the element is consumed
                // without changing the item.
                if (!item.aw() || reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();
                    continue;
                }
                name = reader.LocalName;
                if (name == Module.Decode("", 4))
                {
                    item.en(reader.ReadElementContentAsString());
                }
                else if (name == Module.Decode("", 4))
                {
                    // The second name stores the nested element text with a fixed prefix in front.
                    // If the nested text is null, the concatenation gives just the prefix.
                    item.en(Module.Decode("", 4) + ReadElementText(reader));
                }
                else
                {
                    reader.Skip();
                }
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Enters the element without checking its name and collects at most one text and one value
    /// array. When several children of the same kind appear, the last one wins. The final Read
    /// consumes the end tag.
    /// </summary>
    private CellRange ReadValue(XmlReader reader, SeriesItem item, out object[] values)
    {
        string text = null;
        string name = null;
        Worksheet sheet = null;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (item == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        reader.Read();
        text = null;
        values = null;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == Module.Decode("", 13))
            {
                text = ReadReferenceText(reader);
            }
            else if (name == Module.Decode("", 13))
            {
                text = ReadElementText(reader);
            }
            else if (name == Module.Decode("", 13))
            {
                values = ReadObjectArray(reader);
            }
            else if (name == Module.Decode("", 13))
            {
                values = ReadObjectArray(reader);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
        // A text is trimmed only when it both starts with [ and ends with ], and then only one
        // character comes off each end. For example, "[abc]" becomes "abc" and "[]" becomes an
        // empty string, while "[abc" stays as it is.
        if (text != null && text.StartsWith("[") && text.EndsWith("]"))
        {
            text = text.Substring(1, text.Length - 2);
        }
        // The worksheet is fetched even when there is no text. Values come back through the out
        // parameter whether or not a range is returned.
        sheet = item.al().GetWorksheets().a(0);
        if (text != null)
        {
            return sheet.ParseExpression(text);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Reads entries of kind RecordKind.n; default and section children apply to the latest entry,
    /// held in current. Before the first entry, current is null, so a section child at that point
    /// makes ReadSection2 throw ArgumentNullException.
    /// </summary>
    private void ReadChildren(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indices)
    {
        SeriesItem current = null;
        List<SeriesItem> items = null;
        string name = null;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (series == null)
        {
            throw new ArgumentNullException("workbook");
        }
        if (reader.LocalName != Module.Decode("", 4))
        {
            throw new XmlException(Module.Decode("", 4));
        }
        reader.Read();
        current = null;
        items = new List<SeriesItem>();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == Module.Decode("", 4))
            {
                current = ReadTypedEntry(reader, series, RecordKind.n, registry);
                items.Add(current);
            }
            else if (name == Module.Decode("", 4))
            {
                ReadDefault(reader, current);
            }
            else if (name == Module.Decode("", 4))
            {
                ReadSection2(reader, current, registry);
            }
            else if (name == Module.Decode("", 4))
            {
                MapItemIndices(reader, items, indices);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Returns the content of the last matching child, or null if there is none. All other children
    /// are skipped.
    /// </summary>
    private string ReadElementText(XmlReader reader)
    {
        string result = null;
        string name = null;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (reader.LocalName != Module.Decode("", 17))
        {
            throw new XmlException(Module.Decode("", 17));
        }
        reader.Read();
        result = null;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == Module.Decode("", 17))
            {
                result = reader.ReadElementContentAsString();
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
        return result;
    }

    /// <summary>
    /// An empty element is stepped over without any change. Each matching child builds a new
    /// ResolvedServices from the axis members, so every repeated child is read into a fresh
    /// services object.
    /// </summary>
    private void ReadObject(XmlReader reader, AxisModel axis, DocumentPackage package, ItemRegistry registry)
    {
        string name = null;
        IWorkbookLink link;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (axis == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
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
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == Module.Decode("", 6))
            {
                link = new ResolvedServices(axis.h(), axis.u(), axis.ae() as IFillHost);
                XmlHelper.ReadContainer(reader, link, package, registry);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    private void ReadItems(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indices)
    {
        bool isVariant = false;
        List<SeriesItem> items = null;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }
        // The element name decides between the two forms and is passed on as isVariant. Any other
        // name throws XmlException.
        if (reader.LocalName == Module.Decode("", 9))
        {
            isVariant = false;
        }
        else if (reader.LocalName == Module.Decode("", 9))
        {
            isVariant = true;
        }
        else
        {
            throw new XmlException(Module.Decode("", 9));
        }
        reader.Read();
        items = new List<SeriesItem>();
        // ReadItemList consumes the leading flag and item children and stops on the first other
        // element. This loop handles what remains, so an index-map child read here sees every item
        // already collected.
        ReadItemList(reader, series, isVariant, registry, items);
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == Module.Decode("", 9))
            {
                MapItemIndices(reader, items, indices);
            }
            else
            {
                reader.Skip();
            }
        }
        // Skip on the end tag moves past it, just as Read does in the other readers.
        reader.Skip();
    }

    /// <summary>
    /// A flag child sets flag, which applies to every later item child. ChooseVariant uses flag
    /// together with isVariant to pick each item's kind. The method consumes only the children it
    /// recognises and leaves the reader on the first unrecognised element or on the parent's end
    /// tag.
    /// </summary>
    private void ReadItemList(XmlReader reader, ChartSeries series, bool isVariant, ItemRegistry registry, List<SeriesItem> items)
    {
        bool reading = false;
        bool flag = false;
        string name = null;
        RecordKind kind;
        SeriesItem item;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 10));
        }
        reading = true;
        flag = false;
        while (reader.NodeType != XmlNodeType.EndElement && reading)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == Module.Decode("", 10))
            {
                flag = XmlHelper.ReadBoolElement(reader);
            }
            else if (name == Module.Decode("", 10))
            {
                kind = ChooseVariant(flag, isVariant);
                item = ReadChildNode(reader, series, kind, registry);
                items.Add(item);
            }
            else
            {
                reading = false;
            }
        }
    }

    /// <summary>
    /// Uses the same two-phase read as ReadNode, with only the two value children in the body. The
    /// range and the cached values go to d and b in opposite order for the two names.
    /// </summary>
    private SeriesItem ReadChildNode(XmlReader reader, ChartSeries series, RecordKind kind, ItemRegistry registry)
    {
        SeriesItem item = null;
        object[] values = null;
        string name = null;
        if (reader == null)
        {
            throw new ArgumentNullException("xmlReader");
        }
        if (series == null)
        {
            throw new ArgumentNullException("workbook");
        }
        item = series.GetMonitor().d(kind);
        ReadMetadata(reader, item, registry);
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == Module.Decode("", 0))
            {
                item.d(ReadValue(reader, item, out values));
                if (values != null)
                {
                    item.b(values);
                }
            }
            else if (name == Module.Decode("", 0))
            {
                item.b(ReadValue(reader, item, out values));
                if (values != null)
                {
                    item.d(values);
                }
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
        return item;
    }
}
