internal partial class XmlModelReader
{
    /// <summary>
    /// Reads the children of the current element, which the caller must already have entered, and
    /// sends each known child name to its own reader. It stops on the parent's end tag without
    /// consuming it, so the caller has to move past it. All entry readers share one indexMap, which
    /// is passed to the object from chart.GetMonitor() only after every child has been read.
    /// </summary>
    private void ReadRoot(System.Xml.XmlReader reader, ChartSeries chart, ItemRegistry registry)
    {
        string name;
        int index;
        ChartFrameCore frame;
        DocumentPackage package;
        System.Collections.Generic.Dictionary<int, int> indexMap;
        ResolvedServices services;
        // frame and package are fetched once here. Case 2 fetches the session again after
        // SetGrid(true) instead of reusing frame.
        frame = chart.GetSession();
        package = chart.GetCommentsWriter().o();
        indexMap = new System.Collections.Generic.Dictionary<int, int>();
        // Each branch either consumes a whole child element or skips it, so every pass moves the
        // reader forward. Unrecognised children and non-element nodes are skipped, not rejected.
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            if ((name = reader.LocalName) == null)
            {
                reader.Skip();
                continue;
            }
            // The name-to-case table is built on first use and kept in Lookups.TokenTable22, so
            // later calls reuse it. Each of the 20 names maps to its insertion position, 0 to 19,
            // and those numbers are the case labels of the switch below. Dictionary.Add throws
            // ArgumentException if two of the names are equal.
            if (Lookups.TokenTable22 == null)
            {
                System.Collections.Generic.Dictionary<string, int> table = new System.Collections.Generic.Dictionary<string, int>(20);
                table.Add(Module.Decode("", 16), 0);
                table.Add(Module.Decode("", 16), 1);
                table.Add(Module.Decode("", 16), 2);
                table.Add(Module.Decode("", 16), 3);
                table.Add(Module.Decode("", 16), 4);
                table.Add(Module.Decode("", 16), 5);
                table.Add(Module.Decode("", 16), 6);
                table.Add(Module.Decode("", 16), 7);
                table.Add(Module.Decode("", 16), 8);
                table.Add(Module.Decode("", 16), 9);
                table.Add(Module.Decode("", 16), 10);
                table.Add(Module.Decode("", 16), 11);
                table.Add(Module.Decode("", 16), 12);
                table.Add(Module.Decode("", 16), 13);
                table.Add(Module.Decode("", 16), 14);
                table.Add(Module.Decode("", 16), 15);
                table.Add(Module.Decode("", 16), 16);
                table.Add(Module.Decode("", 16), 17);
                table.Add(Module.Decode("", 16), 18);
                table.Add(Module.Decode("", 16), 19);
                Lookups.TokenTable22 = table;
            }
            // A name that is not in the table is skipped together with its whole subtree.
            if (!Lookups.TokenTable22.TryGetValue(name, out index))
            {
                reader.Skip();
                continue;
            }
            switch (index)
            {
            case 0:
                // The child element is copied to a stream by XmlElementReaderBase.CopyToStream,
                // and that stream is passed on as it is.
                chart.GetSecondaryLabels().a(XmlElementReaderBase.CopyToStream(reader));
                break;
            case 1:
                ReadRecord(reader, chart);
                break;
            case 2:
                // The grid is switched on before the session is read again, so the services below
                // are built from the session as it stands after SetGrid.
                chart.SetGrid(true);
                frame = chart.GetSession();
                services = new ResolvedServices(frame.ai(), frame.c(), frame.a() as IFillHost);
                XmlHelper.ReadContainer(reader, services, package, registry);
                break;
            case 3:
                ParseEntry(reader, chart, registry, indexMap);
                break;
            case 4:
                ParseRoot(reader, chart, registry, indexMap);
                break;
            case 5:
                ReadOptionalGroup(reader, chart, registry, indexMap);
                break;
            case 6:
                ReadGroupedItems(reader, chart, registry, indexMap);
                break;
            case 7:
                ReadItemSet(reader, chart, registry, indexMap);
                break;
            case 8:
                ReadItemGroup(reader, chart, registry, indexMap);
                break;
            // Two element names share one reader here, and cases 11 and 12 below do the same;
            // ReadItems tells its two names apart itself.
            case 9:
            case 10:
                ParseChildren(reader, chart, registry, indexMap);
                break;
            case 11:
            case 12:
                ReadItems(reader, chart, registry, indexMap);
                break;
            case 13:
                ReadItems2(reader, chart, registry, indexMap);
                break;
            case 14:
                ReadBlock(reader, chart, registry, indexMap);
                break;
            case 15:
                ReadItems3(reader, chart, registry, indexMap);
                break;
            case 16:
                ReadChildren2(reader, chart, registry, indexMap);
                break;
            case 17:
                ReadCollection(reader, chart, registry, indexMap);
                break;
            case 18:
                ReadProperties(reader, chart, registry, indexMap);
                break;
            case 19:
                ReadChildren(reader, chart, registry, indexMap);
                break;
            default:
                reader.Skip();
                break;
            }
        }
        // This runs only after the loop, so the map already holds the entries added by every child
        // reader called above.
        chart.GetMonitor().a(indexMap);
    }

    /// <summary>
    /// Reads one list element. A kind child and a flag child set state that applies to every item
    /// child read after them, so their order in the input matters; an item read before any kind
    /// child uses RecordKind.an. Each item is added to items. MapItemIndices receives that list
    /// when its own child comes up, so it sees only the items read before it. The last Read moves
    /// past the end tag.
    /// </summary>
    private void ReadItems2(System.Xml.XmlReader reader, ChartSeries chart, ItemRegistry registry, System.Collections.Generic.Dictionary<int, int> indexMap)
    {
        RecordKind kind;
        bool flagged;
        System.Collections.Generic.List<SeriesItem> items;
        SeriesItem item;
        string name;
        string text;
        Priority2 priority;
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 10));
        }
        if (chart == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 10));
        }
        // Only the expected element name is accepted. Any other name throws XmlException before
        // anything is consumed.
        if (reader.LocalName != Module.Decode("", 10))
        {
            throw new System.Xml.XmlException(Module.Decode("", 10));
        }
        reader.Read();
        kind = RecordKind.an;
        flagged = false;
        items = new System.Collections.Generic.List<SeriesItem>();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == null)
            {
                reader.Skip();
            }
            else if (name == Module.Decode("", 10))
            {
                text = XmlHelper.ReadAttributeText(reader);
                // KindTable.a maps the text to a number, which is cast through Priority2 to
                // RecordKind; both casts keep the numeric value.
                priority = (Priority2)KindTable.a.a(text);
                kind = (RecordKind)priority;
            }
            else if (name == Module.Decode("", 10))
            {
                flagged = XmlHelper.ReadBoolElement(reader);
            }
            else if (name == Module.Decode("", 10))
            {
                // ReadNode returns with the reader already past the item's end tag, so this loop
                // goes on with the next sibling.
                item = ReadNode(reader, chart, kind, registry);
                items.Add(item);
                if (flagged)
                {
                    // The flag is applied after the item has been fully read, through
                    // item.ao().aq().
                    item.ao().aq().d(true);
                }
            }
            else if (name == Module.Decode("", 10))
            {
                MapItemIndices(reader, items, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Creates an item of the given kind through chart.GetMonitor() and reads the item element in
    /// two phases. ReadMetadata enters the element and consumes the leading metadata children,
    /// stopping on the first child it does not know. The loop here then continues from that child
    /// inside the same element, so a metadata child that comes after a body child reaches the skip
    /// branch. The final Read consumes the item's end tag.
    /// </summary>
    private SeriesItem ReadNode(System.Xml.XmlReader reader, ChartSeries chart, RecordKind kind, ItemRegistry registry)
    {
        SeriesItem item;
        object[] extra;
        string name;
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 11));
        }
        if (chart == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 11));
        }
        item = chart.GetMonitor().d(kind);
        ReadMetadata(reader, item, registry);
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == null)
            {
                reader.Skip();
            }
            else if (name == Module.Decode("", 11))
            {
                ReadItemValues(reader, item);
            }
            else if (name == Module.Decode("", 11))
            {
                ReadContainer(reader, item);
            }
            else if (name == Module.Decode("", 11))
            {
                // The parsed range goes to d and any cached values from the same child go to b;
                // the next branch reverses this, with the range to b and the values to d.
                // ReadValue returns null when the child has no reference text, and that null is
                // still passed on.
                item.d(ReadValue(reader, item, out extra));
                if (extra != null)
                {
                    item.b(extra);
                }
            }
            else if (name == Module.Decode("", 11))
            {
                item.b(ReadValue(reader, item, out extra));
                if (extra != null)
                {
                    item.d(extra);
                }
            }
            else if (name == Module.Decode("", 11))
            {
                ReadCollection(reader, item, registry);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
        return item;
    }

    /// <summary>
    /// Same shape as ReadItems2, but the starting kind is RecordKind.aa and KindMap does the text
    /// lookup. It also accepts a section child, which applies to the last item read.
    /// </summary>
    private void ReadBlock(System.Xml.XmlReader reader, ChartSeries chart, ItemRegistry registry, System.Collections.Generic.Dictionary<int, int> indexMap)
    {
        RecordKind kind;
        bool flagged;
        SeriesItem item;
        System.Collections.Generic.List<SeriesItem> items;
        string name;
        string text;
        KindCode code;
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 12));
        }
        if (chart == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 12));
        }
        if (reader.LocalName != Module.Decode("", 12))
        {
            throw new System.Xml.XmlException(Module.Decode("", 12));
        }
        reader.Read();
        kind = RecordKind.aa;
        flagged = false;
        item = null;
        items = new System.Collections.Generic.List<SeriesItem>();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == null)
            {
                reader.Skip();
            }
            else if (name == Module.Decode("", 12))
            {
                text = XmlHelper.ReadAttributeText(reader);
                code = (KindCode)KindMap.a.a(text);
                kind = (RecordKind)code;
            }
            else if (name == Module.Decode("", 12))
            {
                flagged = XmlHelper.ReadBoolElement(reader);
            }
            else if (name == Module.Decode("", 12))
            {
                // item always holds the most recent entry, so a later section child is applied to
                // that entry.
                item = ReadEntry(reader, chart, kind, registry);
                items.Add(item);
                if (flagged)
                {
                    item.ao().aq().d(true);
                }
            }
            else if (name == Module.Decode("", 12))
            {
                // Before the first entry child, item is still null, and ReadSection receives that
                // null.
                ReadSection(reader, item, registry);
            }
            else if (name == Module.Decode("", 12))
            {
                MapItemIndices(reader, items, indexMap);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Works like ReadNode, but the body children go through a second table of nine names that is
    /// built on first use. This adds attribute, record, property and enabled-flag children.
    /// </summary>
    private SeriesItem ReadEntry(System.Xml.XmlReader reader, ChartSeries chart, RecordKind kind, ItemRegistry registry)
    {
        SeriesItem item;
        object[] extra;
        string name;
        int index;
        AttributeList2 attributes;
        DocumentPackage package;
        ItemWrapper2 wrapper;
        bool enabled;
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 12));
        }
        if (chart == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 12));
        }
        item = chart.GetMonitor().d(kind);
        ReadMetadata(reader, item, registry);
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            if ((name = reader.LocalName) == null)
            {
                reader.Skip();
                continue;
            }
            // Built once and kept in Lookups.TokenTable23. The names map to 0 to 8 in insertion
            // order, which matches the case labels below.
            if (Lookups.TokenTable23 == null)
            {
                System.Collections.Generic.Dictionary<string, int> table = new System.Collections.Generic.Dictionary<string, int>(9);
                table.Add(Module.Decode("", 12), 0);
                table.Add(Module.Decode("", 12), 1);
                table.Add(Module.Decode("", 12), 2);
                table.Add(Module.Decode("", 12), 3);
                table.Add(Module.Decode("", 12), 4);
                table.Add(Module.Decode("", 12), 5);
                table.Add(Module.Decode("", 12), 6);
                table.Add(Module.Decode("", 12), 7);
                table.Add(Module.Decode("", 12), 8);
                Lookups.TokenTable23 = table;
            }
            if (!Lookups.TokenTable23.TryGetValue(name, out index))
            {
                reader.Skip();
                continue;
            }
            switch (index)
            {
            case 0:
                // The item's attribute list is wrapped in ItemWrapper2 so that
                // XmlHelper.ReadContainer can read into it using the item's package.
                attributes = item.ao();
                package = item.al().GetPackage();
                wrapper = new ItemWrapper2(attributes);
                XmlHelper.ReadContainer(reader, wrapper, package, registry);
                break;
            case 1:
                ReadItemValues(reader, item);
                break;
            case 2:
                ReadContainer(reader, item);
                break;
            case 3:
                ReadRecords(reader, item, registry);
                break;
            case 4:
                ReadProperties(reader, item, registry);
                break;
            case 5:
                item.d(ReadValue(reader, item, out extra));
                if (extra != null)
                {
                    item.b(extra);
                }
                break;
            case 6:
                item.b(ReadValue(reader, item, out extra));
                if (extra != null)
                {
                    item.d(extra);
                }
                break;
            case 7:
                // The boolean is stored on the item's attribute list through i, not on the item
                // itself.
                enabled = XmlHelper.ReadBoolElement(reader);
                attributes = item.ao();
                attributes.i(enabled);
                break;
            case 8:
                ReadCollection(reader, item, registry);
                break;
            default:
                reader.Skip();
                break;
            }
        }
        reader.Read();
        return item;
    }

    /// <summary>
    /// Checks the element name, enters the element and reads metadata children. It stops at the
    /// parent's end tag or at the first unrecognised element and consumes neither, which lets the
    /// caller take over at that node. Because nothing is read at the end, the caller's own loop
    /// continues inside the same element.
    /// </summary>
    private void ReadMetadata(System.Xml.XmlReader reader, SeriesItem item, ItemRegistry registry)
    {
        bool reading;
        string name;
        string text;
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 14));
        }
        if (item == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 14));
        }
        if (reader.LocalName != Module.Decode("", 14))
        {
            throw new System.Xml.XmlException(Module.Decode("", 14));
        }
        reader.Read();
        reading = true;
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement && reading)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == null)
            {
                // A null name ends the metadata phase, the same as an unknown name does.
                reading = false;
            }
            else if (name == Module.Decode("", 14))
            {
                text = XmlHelper.ReadAttributeText(reader);
                // int.Parse throws FormatException for non-numeric text and OverflowException for
                // values outside the Int32 range, and either one aborts the whole read.
                item.e(int.Parse(text));
            }
            else if (name == Module.Decode("", 14))
            {
                // The text is read and thrown away, which moves the reader past this child.
                XmlHelper.ReadAttributeText(reader);
            }
            else if (name == Module.Decode("", 14))
            {
                ReadNodeValues(reader, item);
            }
            else if (name == Module.Decode("", 14))
            {
                ReadSection2(reader, item, registry);
            }
            else
            {
                reading = false;
            }
        }
    }
}
