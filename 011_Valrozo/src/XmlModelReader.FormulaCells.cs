/*
 * Reads SeriesItem records and their shadow entries from XML. ReadFormulaGroup and ReadFormulaCell
 * first pass a run of item elements to ReadCellList, which turns each element into a SeriesItem
 * through ReadCell and collects the results. They then handle the remaining child elements,
 * passing the collected list and the shared index map to MapItemIndices. ReadCell creates the item
 * from the sheet's monitor and dispatches each child through the lazily built TokenTable19.
 * ReadShadowEntries, ReadAxisSettings and ReadNestedText are small element readers, and the
 * readers that check their start element finish by consuming its end tag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal partial class XmlModelReader
{
    /// <summary>
    /// Reads entries of table.aa(). An index element selects an entry by position, and later
    /// boolean and block elements update that entry. The position defaults to 0, so values that
    /// come before any index element go to entry 0.
    /// </summary>
    private void ReadShadowEntries(XmlReader reader, ChartShadow table, XmlDocumentReader info)
    {
        string elementName = null;
        Boolean isArray = false;
        int f1 = 0;

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(439642));
        if (table == null) throw new ArgumentNullException(StringTable.ByOffset.a(439700));
        if (reader.LocalName != StringTable.ByOffset.a(445744)) throw new System.Xml.XmlException(StringTable.ByOffset.a(439764));

        reader.Read();
        f1 = 0;
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (reader.NodeType == XmlNodeType.Element)
            {
                elementName = reader.LocalName;
                if (elementName == null)
                {
                    reader.Skip();
                    continue;
                }

                if (elementName == StringTable.ByOffset.a(445538))
                {
                    // int.Parse throws a FormatException on non-numeric text and an
                    // OverflowException for values outside the Int32 range.
                    f1 = int.Parse(XmlHelper.ReadAttributeText(reader));
                    continue;
                }
                if (elementName == StringTable.ByOffset.a(445424))
                {
                    isArray = XmlHelper.ReadBoolElement(reader);
                    table.aa().a(f1).a(isArray);
                    continue;
                }
                if (elementName == StringTable.ByOffset.a(445704))
                {
                    // The entry's l() result is cast with as, so any result that is not an
                    // IDocumentNode reaches ReadBlock as null.
                    IDocumentNode node = table.aa().a(f1).l() as IDocumentNode;
                    ReadBlock(reader, node, info);
                    continue;
                }
            }
            // Non-element nodes and unrecognised elements all fall through to this Skip.
            reader.Skip();
        }
        reader.Read();
    }

    /// <summary>
    /// Reads a group: first the leading item run with isCollectFormulaCells set to true, then only
    /// index-mapping elements. Any other element is skipped.
    /// </summary>
    private void ReadFormulaGroup(XmlReader reader, ChartSeries sheet, ItemRegistry info, Dictionary<int, int> sharedFormules)
    {
        List<SeriesItem> to = null;

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(445712));
        if (sheet == null) throw new ArgumentNullException(StringTable.ByOffset.a(446150));
        if (reader.LocalName != StringTable.ByOffset.a(446398)) throw new System.Xml.XmlException(StringTable.ByOffset.a(447000));

        reader.Read();
        to = new List<SeriesItem>();
        this.ReadCellList(reader, sheet, true, info, to);
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (reader.LocalName != StringTable.ByOffset.a(446436))
            {
                reader.Skip();
                continue;
            }
            this.MapItemIndices(reader, to, sharedFormules);
        }
        reader.Read();
    }

    /// <summary>
    /// Works like ReadFormulaGroup, but it has no start-element check and passes
    /// isCollectFormulaCells as false. The first item of the run, c, receives the settings read
    /// afterwards.
    /// </summary>
    private void ReadFormulaCell(XmlReader reader, ChartSeries sheet, ItemRegistry info, Dictionary<int, int> sharedFormules)
    {
        List<SeriesItem> to = null;
        SeriesItem c = default(SeriesItem);
        string elementName = null;
        AttributeList2 curRow = default(AttributeList2);

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(447572));
        if (sheet == null) throw new ArgumentNullException(StringTable.ByOffset.a(447630));

        reader.Read();
        to = new List<SeriesItem>();
        c = this.ReadCellList(reader, sheet, false, info, to);
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            elementName = reader.LocalName;

            if (elementName == null)
            {
                reader.Skip();
            }
            else if (elementName == StringTable.ByOffset.a(447320))
            {
                ReadSection(reader, c, info);
            }
            else if (elementName == StringTable.ByOffset.a(447356))
            {
                // Only a true value calls ax on c's attribute list, and a false value leaves it
                // unchanged.
                if (XmlHelper.ReadBoolElement(reader))
                {
                    curRow = c.ao();
                    curRow.ax();
                }
            }
            else if (elementName == StringTable.ByOffset.a(447214))
            {
                ReadDefault(reader, c);
            }
            else if (elementName == StringTable.ByOffset.a(447404))
            {
                MapItemIndices(reader, to, sharedFormules);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Reads consecutive child elements until the parent's end tag or the first element it does not
    /// recognise, and leaves the reader there for the caller. Each item element becomes a
    /// SeriesItem appended to to. The first item is returned, or null if there was none.
    /// </summary>
    private SeriesItem ReadCellList(XmlReader reader, ChartSeries sheet, Boolean isCollectFormulaCells, ItemRegistry info, List<SeriesItem> to)
    {
        Boolean isFormulaAccepted = default(Boolean);
        string refs = null;
        SeriesItem c = null;
        string t = null;
        SeriesItem formulaCell = default(SeriesItem);

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(448042));
        if (sheet == null) throw new ArgumentNullException(StringTable.ByOffset.a(448084));

        isFormulaAccepted = true;
        refs = null;
        c = null;
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (!isFormulaAccepted) break;
            if (reader.NodeType != XmlNodeType.Element) continue;

            t = reader.LocalName;
            if (t == null)
            {
                isFormulaAccepted = false;
                continue;
            }

            if (t == StringTable.ByOffset.a(448080))
            {
                // Remembered and passed to ParseStateName for every item element that follows,
                // until another element of this kind replaces it.
                refs = XmlHelper.ReadAttributeText(reader);
            }
            else if (t == StringTable.ByOffset.a(448046))
            {
                // Consumes the element, and its value is not kept.
                XmlHelper.ReadBoolElement(reader);
            }
            else if (t == StringTable.ByOffset.a(447968))
            {
                // The kind for each item comes from the latest refs text and the caller's
                // isCollectFormulaCells flag.
                RecordKind r = ParseStateName(refs, isCollectFormulaCells);
                formulaCell = ReadCell(reader, sheet, r, info);
                to.Add(formulaCell);
                // Only the first item is kept as the return value, and later items are only added
                // to to.
                if (c == null) c = formulaCell;
            }
            else if (t == StringTable.ByOffset.a(448102))
            {
                reader.Skip();
            }
            else if (t == StringTable.ByOffset.a(448062))
            {
                reader.Skip();
            }
            else
            {
                // Ends the loop with the reader still on this element.
                isFormulaAccepted = false;
            }
        }
        return c;
    }

    /// <summary>
    /// Creates an item of kind key from the sheet's monitor and reads its metadata. It then fills
    /// the item from the children named in TokenTable19. The package is fetched once before the
    /// loop and reused by the container child.
    /// </summary>
    private SeriesItem ReadCell(XmlReader reader, ChartSeries sheet, RecordKind key, ItemRegistry info)
    {
        SeriesItem c = default(SeriesItem);
        DocumentPackage cellStyle = default(DocumentPackage);
        object[] value = default(object[]);
        string t = null;
        Int32 nt = default(Int32);
        IWorkbookLink links;

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(448124));
        if (sheet == null) throw new ArgumentNullException(StringTable.ByOffset.a(448166));

        c = sheet.GetMonitor().d(key);
        ReadMetadata(reader, c, info);
        cellStyle = c.al().GetPackage();
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (reader.NodeType == XmlNodeType.Element)
            {
                t = reader.LocalName;
                if (t == null)
                {
                    reader.Skip();
                    continue;
                }

                // Built once on first use and shared through Lookups. Each of the eight names maps
                // to one case below.
                if (Lookups.TokenTable19 == null)
                {
                    Dictionary<String, Int32> c1 = new Dictionary<String, Int32>(8);
                    c1.Add(StringTable.ByOffset.a(448374), 0);
                    c1.Add(StringTable.ByOffset.a(448138), 1);
                    c1.Add(StringTable.ByOffset.a(448536), 2);
                    c1.Add(StringTable.ByOffset.a(448528), 3);
                    c1.Add(StringTable.ByOffset.a(448382), 4);
                    c1.Add(StringTable.ByOffset.a(448228), 5);
                    c1.Add(StringTable.ByOffset.a(448750), 6);
                    c1.Add(StringTable.ByOffset.a(448332), 7);
                    Lookups.TokenTable19 = c1;
                }

                if (Lookups.TokenTable19.TryGetValue(t, out nt) == false)
                {
                    reader.Skip();
                    continue;
                }

                switch (nt)
                {
                    case 0:
                        // Wraps the item's bo() object so that ReadContainer can write into it,
                        // using the style package taken before the loop.
                        links = new ResolvedServices(c.ao().bo(), null, null);
                        XmlHelper.ReadContainer(reader, links, cellStyle, info);
                        break;
                    case 1: this.ReadAxisSettings(reader, c); break;
                    case 2:
                        ReadContainer(reader, c);
                        break;
                    case 3: this.ReadRecords(reader, c, info); break;
                    case 4:
                        this.ReadProperties(reader, c, info);
                        break;
                    case 5:
                        // The two value cases mirror each other: one stores the returned value in
                        // d and any extra values in b, and the other does the reverse.
                        c.d(ReadValue(reader, c, out value));
                        if (value != null) c.b(value);
                        break;
                    case 6:
                        c.b(ReadValue(reader, c, out value));
                        if (value != null) c.d(value);
                        break;
                    case 7:
                        {
                            ReadCollection(reader, c, info);
                            break;
                        }
                    default: reader.Skip(); break;
                }
                // Each handled element goes straight to the next iteration, and only non-element
                // nodes reach the Skip below.
                continue;
            }
            reader.Skip();
        }
        reader.Read();
        return c;
    }

    /// <summary>
    /// Reads an axis element into c.ao(). A text child is mapped through MarkerStyleNames to an
    /// AxisKind, and an integer child is set directly.
    /// </summary>
    private void ReadAxisSettings(XmlReader reader, SeriesItem c)
    {
        string elementName = null;
        string s = default(string);
        AxisKind kind;

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(449242));
        if (c == null) throw new ArgumentNullException(StringTable.ByOffset.a(449284));
        if (reader.LocalName != StringTable.ByOffset.a(443780)) throw new System.Xml.XmlException(StringTable.ByOffset.a(449534));
        // An empty element has no end tag, so one Read moves past it. Entering the loop instead
        // would read the following siblings and then consume the parent's end tag.
        if (reader.IsEmptyElement)
        {
            reader.Read();
            return;
        }

        reader.Read();
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            elementName = reader.LocalName;
            if (elementName == null)
            {
                reader.Skip();
            }
            else if (elementName == StringTable.ByOffset.a(446192))
            {
                s = XmlHelper.ReadAttributeText(reader);
                // The integer returned by the lookup is cast to AxisKind without a range check.
                kind = (AxisKind)MarkerStyleNames.a.a(s);
                c.ao().a((AxisKind)kind);
            }
            else if (elementName == StringTable.ByOffset.a(449320))
            {
                c.ao().a(XmlHelper.ReadIntElement(reader));
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    /// <summary>
    /// Returns the text of a matching child: the last one when several appear, or null when none
    /// does.
    /// </summary>
    private string ReadNestedText(XmlReader reader)
    {
        string res = null, elementName;

        if (reader == null) throw new ArgumentNullException(StringTable.ByOffset.a(449706));
        if (reader.LocalName != StringTable.ByOffset.a(449386)) throw new System.Xml.XmlException(StringTable.ByOffset.a(449742));

        reader.Read();
        res = null;
        while (true)
        {
            if (reader.NodeType == XmlNodeType.EndElement) break;
            if (reader.NodeType == XmlNodeType.Element)
            {
                elementName = reader.LocalName;
                if (elementName != StringTable.ByOffset.a(449728))
                {
                    reader.Skip();
                    continue;
                }
                // ReadElementContentAsString reads the text and moves past the element's end tag.
                // It throws XmlException if the element has child elements.
                res = reader.ReadElementContentAsString();
            }
            else
            {
                reader.Skip();
            }
        }
        // Consumes the parent's end tag.
        reader.Read();
        return res;
    }
}
