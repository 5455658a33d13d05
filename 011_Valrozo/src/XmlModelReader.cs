/*
 * Reads chart-related XML through an XmlReader into model objects: a list of scalar entries under
 * an avLst element, and series items under a chart element. ReadGroupedItems and ReadOptionalGroup
 * step into a chart element and have ReadItemList2 collect items, each with a kind derived from
 * the spPr text and a filled flag. They then pass the collected list to MapItemIndices at each
 * graphicFrame element, which writes entries into the caller's indexMap and empties the list. Most
 * element readers expect the reader on their start element and end with a Read past the closing
 * tag, while ReadItemList2 leaves the reader on whatever node stopped it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

partial class XmlModelReader
{

    /// <summary>
    /// Appends one ReadScalar result per gd child of the current avLst element to shapeList and
    /// skips every other child, so shapeList may already hold entries and keeps them.
    /// </summary>
    private void ReadItemsInto(XmlReader reader, ArrayList shapeList)
    {
        string localName;
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        if (shapeList != null)
        {
            // The reader must already sit on the avLst start element; any other element is
            // rejected before anything is read.
            if (reader.LocalName != "avLst")
            {
                throw new XmlException();
            }
            if (reader.MoveToAttribute("name"))
            {
                // The converted value is not kept, but XmlConvert.ToInt32 still throws a
                // FormatException when the name attribute is not an integer.
                XmlConvert.ToInt32(reader.Value);
            }
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element && (localName = reader.LocalName) != null && localName == "gd")
                    {
                        shapeList.Add(ReadScalar(reader));
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
            }
            // Moves past the closing tag, or past the element itself when it has no content, so
            // the caller resumes at the next sibling.
            reader.Read();
        }
        else
        {
            throw new ArgumentNullException("shapeList");
        }
    }

    /// <summary>
    /// Builds a lookup key from the fixed prefix "R": for example value "dbl" with filled true
    /// gives "RDF", and a null or unrecognised value with filled false gives just "R".
    /// </summary>
    private RecordKind ParseEnumName(string value, bool filled)
    {
        string text = "R";
        if (value != null)
        {
            if (value == "sng")
            {
                text += "S";
            }
            else if (value == "dbl")
            {
                text += "D";
            }
        }
        if (filled)
        {
            text += "F";
        }
        return (RecordKind)KindLookup.Instance.a(text);
    }

    /// <summary>
    /// Builds a lookup key from the qualified flag, name and side before passing it to the same
    /// lookup as ParseEnumName. Only a qualified name of "echo" adds the "_ord" suffix.
    /// </summary>
    private RecordKind ParseQualifiedValue(string name, string side, bool qualified)
    {
        string text = null;
        if (qualified)
        {
            text = "";
            if (name == "echo")
            {
                text = string.Concat(text, '_', "ord");
            }
        }
        else if (name == "log2")
        {
            text = "";
        }
        else
        {
            text = "";
        }
        string text2 = side;
        if (text2 == "l")
        {
            text += "";
        }
        else if (text2 == "r")
        {
            text += "";
        }
        else if (text2 == "t")
        {
            text += "";
        }
        else if (qualified)
        {
            text += "";
        }
        else
        {
            text += "";
        }
        return (RecordKind)KindLookup.Instance.a(text);
    }

    /// <summary>
    /// A filled request returns RecordKind.t at once without building a key. Otherwise, for
    /// example, name "sng" gives the key "S".
    /// </summary>
    private RecordKind ParseStateName(string name, bool filled)
    {
        string text = "";
        if (filled)
        {
            return RecordKind.t;
        }
        if (name != null)
        {
            if (name == "sng")
            {
                text += "S";
            }
            else if (name == "")
            {
                text += "LF";
            }
        }
        return (RecordKind)KindLookup.Instance.a(text);
    }

    private RecordKind ChooseVariant(bool primary, bool secondary)
    {
        if (primary)
        {
            if (secondary)
            {
                return RecordKind.ar;
            }
            return RecordKind.at;
        }
        if (secondary)
        {
            return RecordKind.aq;
        }
        return RecordKind.@as;
    }

    /// <summary>
    /// Expects the reader on a chart start element. The item list is read once, with filled set to
    /// true, right after entering the element. MapItemIndices clears that list, so only the first
    /// graphicFrame maps the items, and any later graphicFrame finds an empty list.
    /// </summary>
    private void ReadGroupedItems(XmlReader reader, ChartSeries book, ItemRegistry registry, Dictionary<int, int> indexMap)
    {
        List<SeriesItem> list;
        string localName;
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        if (book == null)
        {
            throw new ArgumentNullException("book");
        }
        if (reader.LocalName != "chart")
        {
            throw new XmlException("");
        }
        reader.Read();
        list = new List<SeriesItem>();
        ReadItemList2(reader, book, true, registry, list);
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                // Text and whitespace between children are stepped over one node at a time.
                reader.Read();
            }
            else if ((localName = reader.LocalName) != null && localName == "graphicFrame")
            {
                MapItemIndices(reader, list, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Same flow as ReadGroupedItems, except items are read with filled set to false and
    /// non-element nodes are passed to Skip rather than Read.
    /// </summary>
    private void ReadOptionalGroup(XmlReader reader, ChartSeries book, ItemRegistry registry, Dictionary<int, int> indexMap)
    {
        List<SeriesItem> list;
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        if (book == null)
        {
            throw new ArgumentNullException("book");
        }
        if (reader.LocalName != "chart")
        {
            throw new XmlException("");
        }
        reader.Read();
        list = new List<SeriesItem>();
        ReadItemList2(reader, book, false, registry, list);
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == "graphicFrame")
            {
                MapItemIndices(reader, list, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Collects consecutive recognised children into items. It stops at the parent's end element or
    /// at the first unrecognised element and does not consume it, so the caller's loop handles that
    /// element.
    /// </summary>
    private void ReadItemList2(XmlReader reader, ChartSeries book, bool filled, ItemRegistry registry, List<SeriesItem> items)
    {
        bool reading;
        string text;
        string localName;
        RecordKind kind;
        SeriesItem item;
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        if (book == null)
        {
            throw new ArgumentNullException("book");
        }
        reading = true;
        text = null;
        while (reader.NodeType != XmlNodeType.EndElement && reading)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                localName = reader.LocalName;
                if (localName == null)
                {
                    reading = false;
                }
                else if (localName == "spPr")
                {
                    // The spPr text is kept across iterations, so it only affects the kind of
                    // roundedCorners elements that come after it, and an earlier one stays in
                    // effect until another spPr replaces it.
                    text = XmlHelper.ReadAttributeText(reader);
                }
                else if (localName == "roundedCornersn")
                {
                    XmlHelper.ReadBoolElement(reader);
                }
                else if (localName == "roundedCorners")
                {
                    // With no spPr seen yet, text is null and ParseEnumName builds its key from
                    // the prefix and the filled flag alone.
                    kind = ParseEnumName(text, filled);
                    item = ReadItem(reader, book, kind, registry);
                    items.Add(item);
                }
                else if (localName == "")
                {
                    reader.Skip();
                }
                else
                {
                    reading = false;
                }
            }
        }
    }

    /// <summary>
    /// Gets a new item from book.GetMonitor().d(kind) and reads metadata into it. It then handles
    /// each child element by name until the item's end element, and finally steps past that end
    /// element and returns the item.
    /// </summary>
    private SeriesItem ReadItem(XmlReader reader, ChartSeries book, RecordKind kind, ItemRegistry registry)
    {
        SeriesItem ak = null;
        object[] array = null;
        string text;
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }
        if (book == null)
        {
            throw new ArgumentNullException("book");
        }
        ak = book.GetMonitor().d(kind);
        ReadMetadata(reader, ak, registry);
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                if ((text = reader.LocalName) != null)
                {
                    switch (text)
                    {
                        case "ln":
                            ReadContainer(reader, ak);
                            break;
                        case "solidFill":
                            ReadRecords(reader, ak, registry);
                            break;
                        case "gradFill":
                            ReadProperties(reader, ak, registry);
                            break;
                        // custGeom and path are mirror images: the value ReadValue returns goes to
                        // d or b, and the out array, when present, goes to the other member.
                        case "custGeom":
                            ak.d(ReadValue(reader, ak, out array));
                            if (array != null)
                            {
                                ak.b(array);
                            }
                            break;
                        case "path":
                            ak.b(ReadValue(reader, ak, out array));
                            if (array != null)
                            {
                                ak.d(array);
                            }
                            break;
                        case "noFill":
                            ReadCollection(reader, ak, registry);
                            break;
                        default:
                            reader.Skip();
                            break;
                    }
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
        reader.Read();
        return ak;
    }

    /// <summary>
    /// Reads one integer from the reader and maps each collected item's ax() value to it in
    /// indexMap. An existing key is overwritten, so the last graphicFrame to map an item wins.
    /// </summary>
    private void MapItemIndices(XmlReader reader, List<SeriesItem> items, Dictionary<int, int> indexMap)
    {
        int num = XmlHelper.ReadIntElement(reader);
        int count = items.Count;
        if (count > 0)
        {
            SeriesItem first = items[0];
            ChartSeries chart = first.ab();
            // The integer is compared with two bm() values taken from the first item's chart. For
            // example, with values 1 and 2, reading 3 marks every item detached and calls d(false)
            // on it, while reading 2 leaves the items unchanged.
            int primaryAxis = ((object)chart.GetActiveConfig() as AxisCore).bm();
            int secondaryAxis = chart.GetPrimaryProfile().bm();
            bool detached = num != primaryAxis && num != secondaryAxis;
            for (int i = 0; i < count; i++)
            {
                SeriesItem ak = items[i];
                int num2 = ak.ax();
                indexMap[num2] = num;
                if (detached)
                {
                    ak.d(false);
                }
            }
        }
        // The list is emptied even when it was already empty, so a later call for the same list
        // maps nothing.
        items.Clear();
    }
}
