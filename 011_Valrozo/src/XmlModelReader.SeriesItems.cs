/*
 * Turns a streamed XML description of a chart series into series items and settings. ParseRoot and
 * ParseEntry check that the reader sits on their own start element and step inside. They let
 * ParseNode read the leading run of item elements, each built by ParseItem, and then handle the
 * trailing elements that adjust the first item. ParseChildren reads object elements through
 * ReadObject instead, and applies the later elements to the most recent object. The three
 * series-level readers pass their items, in document order, with the caller's shared indexMap to
 * MapItemIndices. Each reader finishes by stepping past its own end element, so the caller's loop
 * resumes on the next sibling.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Read chart series and their items from xml
/// </summary>
internal partial class XmlModelReader
{
    #region methods

    /// <summary>
    /// Read a series root element with its items
    /// </summary>
    private void ParseRoot(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indexMap)
    {
        // Both arguments are checked before the element name, so a null reader fails with
        // ArgumentNullException rather than a NullReferenceException on LocalName.
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if (reader.LocalName != Module.Decode("", 1))
        {
            throw new XmlException(Module.Decode("", 1));
        }
        // Moves from the start element to its first child, where ParseNode expects to begin.
        reader.Read();
        List<SeriesItem> items = new List<SeriesItem>();
        // The true flag marks these items as primary when ParseQualifiedValue resolves each item's
        // kind; ParseEntry passes false. item is the first item read, or null if none was found.
        SeriesItem item = this.ParseNode(reader, series, registry, true, items);
        // The kind index is held until the loop ends and is then applied once to the first item,
        // so its position among the trailing elements does not matter.
        int? kindIndex = null;
        // ParseNode stopped on the first element it does not recognise, so this loop starts there
        // and runs to the root's end element.
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 1))
            {
                string text = XmlHelper.ReadAttributeText(reader);
                // int.Parse throws FormatException for non-numeric text and OverflowException for
                // values outside the int range.
                kindIndex = int.Parse(text);
            }
            else if (localName == Module.Decode("", 1))
            {
                series.SetSeriesValue(XmlHelper.ReadIntElement(reader));
            }
            else if (localName == Module.Decode("", 1))
            {
                this.ReadAttributes(reader, item);
            }
            else if (localName == Module.Decode("", 1))
            {
                // Receives every item collected by ParseNode, not only the first one.
                this.MapItemIndices(reader, items, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        if (kindIndex.HasValue)
        {
            item.ao().aq().i(kindIndex.Value);
        }
        // Steps past the root's end element so the caller's reader sits on the following node.
        reader.Read();
    }

    /// <summary>
    /// Read a series entry element with its items
    /// </summary>
    private void ParseEntry(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indexMap)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
        if (reader.LocalName != Module.Decode("", 6))
        {
            throw new XmlException(Module.Decode("", 6));
        }
        reader.Read();
        List<SeriesItem> items = new List<SeriesItem>();
        SeriesItem item = this.ParseNode(reader, series, registry, false, items);
        int? kindIndex = null;
        int? offset = null;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // Once ParseNode has returned no item, every remaining child is skipped. The element
            // is then consumed without touching any item.
            if (reader.NodeType != XmlNodeType.Element || item == null)
            {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 6))
            {
                string text = XmlHelper.ReadAttributeText(reader);
                kindIndex = int.Parse(text);
            }
            else if (localName == Module.Decode("", 6))
            {
                string text = XmlHelper.ReadAttributeText(reader);
                offset = int.Parse(text);
                // Only an exact 100 is rewritten, to -65436, which is 100 minus 65536. Any other
                // number, such as 40, is stored unchanged.
                if (offset.Value == 100)
                {
                    offset = -65436;
                }
            }
            else if (localName == Module.Decode("", 6))
            {
                this.MapItemIndices(reader, items, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        // Both pending values target the same object, taken from the first item, and are applied
        // only after all children have been read.
        ChartKindNames names = item != null ? item.ao().aq() : null;
        if (kindIndex.HasValue)
        {
            names.i(kindIndex.Value);
        }
        if (offset.HasValue)
        {
            names.s(offset.Value);
        }
        reader.Read();
    }

    /// <summary>
    /// Read the item elements of a series and return the first one
    /// </summary>
    private SeriesItem ParseNode(XmlReader reader, ChartSeries series, ItemRegistry registry, bool isPrimary, List<SeriesItem> items)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        // Stays true until an unrecognised element turns up, which ends the run of item-related
        // elements.
        bool reading = true;
        SeriesItem first = null;
        // prefix and localPart keep their last values across iterations. Each item element
        // therefore uses the most recently read pair, and both stay null if neither element came
        // first.
        string prefix = null;
        string localPart = null;
        while (reading)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 2))
            {
                prefix = XmlHelper.ReadAttributeText(reader);
            }
            else if (localName == Module.Decode("", 2))
            {
                localPart = XmlHelper.ReadAttributeText(reader);
            }
            else if (localName == Module.Decode("", 2))
            {
                // The boolean is read only to consume the element; its value is discarded.
                XmlHelper.ReadBoolElement(reader);
            }
            else if (localName == Module.Decode("", 2))
            {
                RecordKind kind = this.ParseQualifiedValue(prefix, localPart, isPrimary);
                SeriesItem item = this.ParseItem(reader, series, kind, registry);
                // Only the first item is returned, but every item is appended to the caller's list
                // for index mapping.
                if (first == null)
                {
                    first = item;
                }
                items.Add(item);
            }
            else if (localName == Module.Decode("", 2))
            {
                reader.Skip();
            }
            else
            {
                // The unrecognised element is left unread, so the calling loop handles it next.
                reading = false;
            }
        }
        return first;
    }

    /// <summary>
    /// Read a single item element of a series
    /// </summary>
    private SeriesItem ParseItem(XmlReader reader, ChartSeries series, RecordKind kind, ItemRegistry registry)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }
        // The item is created from the resolved kind before any child is read, so ReadMetadata and
        // the branches below all fill in the same object.
        SeriesItem item = series.GetMonitor().d(kind);
        this.ReadMetadata(reader, item, registry);
        object[] values;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 18))
            {
                this.ReadContainer(reader, item);
            }
            else if (localName == Module.Decode("", 18))
            {
                this.ReadRecords(reader, item, registry);
            }
            else if (localName == Module.Decode("", 18))
            {
                this.ReadProperties(reader, item, registry);
            }
            else if (localName == Module.Decode("", 18))
            {
                // ReadValue's return value goes to d and any extra values from its out parameter
                // go to b. The next branch swaps the two setters.
                item.d(this.ReadValue(reader, item, out values));
                if (values != null)
                {
                    item.b(values);
                }
            }
            else if (localName == Module.Decode("", 18))
            {
                item.b(this.ReadValue(reader, item, out values));
                if (values != null)
                {
                    item.d(values);
                }
            }
            else if (localName == Module.Decode("", 18))
            {
                this.ReadCollection(reader, item, registry);
            }
            else
            {
                reader.Skip();
            }
        }
        // Consumes the item's end element; ParseNode then continues with the next sibling.
        reader.Read();
        return item;
    }

    /// <summary>
    /// Read the attribute setting of an item
    /// </summary>
    private void ReadAttributes(XmlReader reader, SeriesItem item)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        if (item == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        // u is called on the item before the text is checked, so it runs even when the value turns
        // out to be unrecognised.
        item.u();
        AttributeList2 attributes = item.ao();
        // The text selects one of six fixed pairs of a Defaults member and an AccessMode member;
        // each match sets both and returns at once.
        string value = XmlHelper.ReadAttributeText(reader);
        if (value != null)
        {
            if (value == Module.Decode("", 19))
            {
                attributes.a(Defaults.b);
                attributes.a(AccessMode.b);
                return;
            }
            if (value == Module.Decode("", 19))
            {
                attributes.a(Defaults.b);
                attributes.a(AccessMode.a);
                return;
            }
            if (value == Module.Decode("", 19))
            {
                attributes.a(Defaults.c);
                attributes.a(AccessMode.b);
                return;
            }
            if (value == Module.Decode("", 19))
            {
                attributes.a(Defaults.c);
                attributes.a(AccessMode.a);
                return;
            }
            if (value == Module.Decode("", 19))
            {
                attributes.a(Defaults.a);
                attributes.a(AccessMode.b);
                return;
            }
            if (value == Module.Decode("", 19))
            {
                attributes.a(Defaults.a);
                attributes.a(AccessMode.a);
                return;
            }
        }
        // Reached for null text or text matching none of the six cases. The exception carries no
        // message.
        throw new XmlException();
    }

    /// <summary>
    /// Read the child elements of a series
    /// </summary>
    private void ParseChildren(XmlReader reader, ChartSeries series, ItemRegistry registry, Dictionary<int, int> indexMap)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (reader.LocalName != Module.Decode("", 5))
        {
            throw new XmlException(Module.Decode("", 5));
        }
        reader.Read();
        // Holds the most recently read object. Every setting element below applies to that object,
        // so it relies on an earlier object element having set item.
        SeriesItem item = null;
        List<SeriesItem> items = new List<SeriesItem>();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 5))
            {
                XmlHelper.ReadBoolElement(reader);
            }
            else if (localName == Module.Decode("", 5))
            {
                // Each object element adds one entry to items, in document order, for
                // MapItemIndices.
                item = this.ReadObject(reader, series, registry);
                items.Add(item);
            }
            else if (localName == Module.Decode("", 5))
            {
                int value = XmlHelper.ReadIntElement(reader);
                item.ao().aq().o(value);
            }
            else if (localName == Module.Decode("", 5))
            {
                bool flag = XmlHelper.ReadBoolElement(reader);
                item.ao().aq().aj(flag);
            }
            else if (localName == Module.Decode("", 5))
            {
                string mode = XmlHelper.ReadAttributeText(reader);
                ChartKindNames names = item.ao().aq();
                // Only a match on the compared text gives 1; any other text, including null, gives
                // 2.
                if (mode == Module.Decode("", 5))
                {
                    names.a((IntValue)1);
                }
                else
                {
                    names.a((IntValue)2);
                }
            }
            else if (localName == Module.Decode("", 5))
            {
                this.MapItemIndices(reader, items, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        // Steps past this element's end tag, the same as the other series-level readers.
        reader.Read();
    }

    #endregion methods
}
