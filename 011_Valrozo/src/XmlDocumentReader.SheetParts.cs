/*
 * Reads sheet and document parts from a forward-only XmlReader and applies what it finds to the
 * sheet and document objects. ReadDocument builds a data-validation record header from the root
 * attributes, registers it with the worksheet's hit tester and passes each matching child to
 * ReadSection. ReadSection fills a CellView2 from attributes and nested named values, then adds it
 * to that collection. ReadProperties, ReadBlock and ReadList follow the same pattern for
 * properties, t and r children, and setting items: check the current element's local name, step
 * inside, dispatch children by name and skip the rest. Each method expects the reader on its start
 * element, and the caller's loop relies on how far each one advances it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal partial class XmlDocumentReader
{
    #region 辅助方法

    /// <summary>
    /// 读取一个验证项，并加入到指定的集合中。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <param name="collection">要加入的集合。</param>
    private void ReadSection(XmlReader reader, ItemCollection7 collection)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        if (collection == null) throw new ArgumentNullException("");
        // The reader must sit on the start element; only the local name is compared, so any
        // namespace prefix is accepted.
        if (reader.LocalName != "element1") throw new XmlException("");
        // The view wraps the target collection but is handed to it only at the end, after every
        // attribute and child has been applied.
        CellView2 view = new CellView2(collection);
        // Each attribute block is independent and may appear in any order; an absent attribute
        // leaves that setting of the view untouched, and MoveToAttribute leaves the reader on the
        // attribute it found.
        if (reader.MoveToAttribute("attribute1"))
        {
            // One attribute value can name several areas; each parsed Bounds is added to the view
            // as a rectangle, in the order given.
            Bounds[] areas = ParseAreas(reader.Value);
            for (int index = 0; index < areas.Length; index++)
                view.AddFromRectangle(areas[index]);
        }
        if (reader.MoveToAttribute("attribute2"))
            view.Alignment(ParseValueKind2(reader.Value));
        // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws FormatException for
        // anything else, including True.
        if (reader.MoveToAttribute("attribute3"))
            view.IsVisible(XmlConvert.ToBoolean(reader.Value));
        if (reader.MoveToAttribute("attribute4"))
            view.Subtitle(reader.Value);
        if (reader.MoveToAttribute("attribute5"))
            view.Style(ParseChannelKind(reader.Value));
        if (reader.MoveToAttribute("attribute6"))
            view.Title(reader.Value);
        if (reader.MoveToAttribute("attribute7"))
            view.Mode(ParseDirection(reader.Value));
        if (reader.MoveToAttribute("attribute8"))
            view.Label(reader.Value);
        if (reader.MoveToAttribute("attribute9"))
            view.Description(reader.Value);
        if (reader.MoveToAttribute("attribute10"))
            view.IsExpanded(XmlConvert.ToBoolean(reader.Value));
        if (reader.MoveToAttribute("attribute11"))
            view.IsLocked(XmlConvert.ToBoolean(reader.Value));
        if (reader.MoveToAttribute("attribute12"))
            view.IsHidden(XmlConvert.ToBoolean(reader.Value));
        // Returning to the element is required: while positioned on an attribute, IsEmptyElement
        // is false, so a self-closing element would be read as having content and the loop below
        // would run into its siblings.
        reader.MoveToElement();
        if (!reader.IsEmptyElement)
        {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Every child, handled or not, is passed with Skip afterwards, so ReadNamedValue
                // has to leave the reader on the child it was given; text, whitespace and comments
                // fall through to the same Skip.
                if (reader.LocalName == "element2" || reader.LocalName == "element3")
                    ReadNamedValue(reader, view);
                reader.Skip();
            }
        }
        // This Read steps past the end tag, or past the element itself when it was empty, leaving
        // the reader on the next sibling for the caller's loop.
        reader.Read();
        collection.GetOrAdd(view);
    }

    /// <summary>
    /// 读取工作表的验证项列表。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <param name="worksheet">要加入验证项的工作表。</param>
    public void ReadDocument(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        if (worksheet == null) throw new ArgumentNullException("");
        if (reader.LocalName != "element1") throw new XmlException("");
        // The factory result is cast to RecordHeader, so the record created for the DataValidation
        // kind must be of that type.
        RecordHeader header = (RecordHeader)RecordFactory2.Create(RecordKind2.DataValidation);
        if (reader.MoveToAttribute("attribute1"))
            header.Locked = XmlConvert.ToBoolean(reader.Value);
        if (reader.MoveToAttribute("attribute2"))
            header.Rank = XmlConvert.ToInt32(reader.Value);
        if (reader.MoveToAttribute("attribute3"))
            header.Level = XmlConvert.ToInt32(reader.Value);
        // Registering the header first yields the collection that every section below is added to.
        ItemCollection7 collection = worksheet.GetHitTester().Add(header);
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // Only element nodes with the expected name are parsed, and ReadSection consumes its
            // element; whitespace and other children are discarded by Skip.
            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "element2")
                ReadSection(reader, collection);
            else
                reader.Skip();
        }
        // Skip on the end tag moves past it, so the caller resumes at the next sibling.
        reader.Skip();
    }

    /// <summary>
    /// 读取一对属性值，并加入到指定的字典中。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <param name="values">要加入的字典。</param>
    /// <param name="keyName">作为键的属性名称。</param>
    /// <param name="valueName">作为值的属性名称。</param>
    private void ReadAttributePair(XmlReader reader, IDictionary<string, string> values, string keyName, string valueName)
    {
        string key = null;
        string value = null;
        // Both attributes are required, and the reader is left on the last attribute found. For an
        // element with k="a" and v="1", keyName k and valueName v add the pair a to 1; if either
        // is missing the call throws XlsEngineFailure before the dictionary is touched.
        if (reader.MoveToAttribute(keyName))
            key = reader.Value;
        if (reader.MoveToAttribute(valueName))
            value = reader.Value;
        if (key == null || value == null)
            throw new XlsEngineFailure("");
        // IDictionary.Add does not overwrite: a key already present makes the standard Dictionary
        // throw ArgumentException.
        values.Add(key, value);
    }

    /// <summary>
    /// 读取文档属性的内容。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    public void ReadProperties(XmlReader reader)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        // Leading non-element nodes such as the XML declaration, comments and whitespace are read
        // past, so the method can start on a freshly opened reader.
        while (reader.NodeType != XmlNodeType.Element)
            reader.Read();
        if (reader.LocalName != "element1") throw new XmlException("" + reader.LocalName);
        // An empty root means there are no properties, and the method returns before asking the
        // context for its property store.
        if (reader.IsEmptyElement) return;
        SettingsStore properties = documentContext.GetProperties();
        reader.Read();
        // The loop ends on the root's end tag and leaves the reader there without consuming it.
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                // Each recognised element is read by ReadElementText, which must move the reader
                // past that element since these cases do not Skip; unrecognised elements are
                // skipped with their whole subtree.
                switch (reader.LocalName)
                {
                    case "element2":
                        properties.Text6(ReadElementText(reader));
                        break;
                    case "element3":
                        // DateTime.Parse uses the current culture and throws FormatException on
                        // text it cannot read, so the same text may parse differently under
                        // different cultures.
                        properties.Date12(DateTime.Parse(ReadElementText(reader)));
                        break;
                    case "element4":
                        properties.Text17(ReadElementText(reader));
                        break;
                    case "element5":
                        properties.Text9(ReadElementText(reader));
                        break;
                    case "element6":
                        properties.Text18(ReadElementText(reader));
                        break;
                    case "element7":
                        properties.Text2B(ReadElementText(reader));
                        break;
                    case "element8":
                        properties.Date3(DateTime.Parse(ReadElementText(reader)));
                        break;
                    case "element9":
                        properties.Date15(DateTime.Parse(ReadElementText(reader)));
                        break;
                    case "element10":
                        properties.Text4B(ReadElementText(reader));
                        break;
                    case "element11":
                        properties.Text4D(ReadElementText(reader));
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            else
                reader.Skip();
        }
    }

    /// <summary>
    /// 读取工作表引用的绘图部件。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <param name="sheet">应用的工作表。</param>
    /// <param name="parts">应用的部件列表。</param>
    private void ReadElementValue(XmlReader reader, SheetBase sheet, Dictionary<string, object> parts)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        if (sheet == null) throw new ArgumentNullException("");
        if (reader.LocalName != "element1") throw new XmlException("");
        // The relationship id lives in a namespace-qualified attribute; an element without it is
        // rejected.
        if (!reader.MoveToAttribute("attribute1", "namespace1")) throw new XmlException("");
        string id = reader.Value;
        CommentsWriter writer = sheet.GetCommentsWriter();
        // The writer receives the id together with the part list and also keeps it in
        // LegacyDrawingRelId.
        writer.WriteRelatedPart(sheet, id, parts);
        writer.LegacyDrawingRelId = id;
        // Moving back to the element before Skip makes Skip pass over the whole element and its
        // content rather than starting from the attribute node.
        reader.MoveToElement();
        reader.Skip();
    }

    /// <summary>
    /// 从文档读取作为文档格式的内容。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <param name="sheet">应用的工作表。</param>
    /// <param name="styleType">应用的样式类型。</param>
    /// <param name="stylenames">应用的样式属性名称集合。</param>
    /// <param name="shared">应用的公用样式项列表。</param>
    public void ReadBlock(XmlReader reader, SheetBase sheet, string styleType, List<string> stylenames, Dictionary<string, object> shared)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        if (sheet == null) throw new ArgumentNullException("");
        if (stylenames == null) throw new ArgumentNullException("");
        while (reader.NodeType != XmlNodeType.Element)
            reader.Read();
        // Either of two root names is accepted; anything else throws with the offending name
        // appended.
        if (reader.LocalName != "element1" && reader.LocalName != "element2")
            throw new XmlException("" + reader.LocalName);
        reader.Read();
        // NodeType None after Read means the stream has ended, which is treated as an empty block.
        if (reader.NodeType == XmlNodeType.None) return;
        string name;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                name = reader.LocalName;
                switch (name)
                {
                    // Only t and r children are read, each with the same sheet and style
                    // arguments; shared is passed through without a null check.
                    case "t":
                    case "r":
                        ReadElement(reader, sheet, styleType, stylenames, shared);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            else
                reader.Skip();
        }
    }

    /// <summary>
    /// 读取设置项的列表。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <returns>读取的设置项列表。</returns>
    public List<SettingsApplier> ReadList(XmlReader reader)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        if (reader.LocalName != "element1") throw new XmlException("");
        List<SettingsApplier> list = new List<SettingsApplier>();
        reader.Read();
        // If Read reaches the end of the stream, the empty list is returned.
        if (reader.NodeType == XmlNodeType.None) return list;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // The test uses the local name only; whitespace and other non-element nodes have an
            // empty local name and are skipped. The loop leaves the reader on the parent's end
            // tag.
            if (reader.LocalName == "element2")
                list.Add(ReadItem(reader));
            else
                reader.Skip();
        }
        return list;
    }

    /// <summary>
    /// 读取一个设置项。
    /// </summary>
    /// <param name="reader">应用的文档读取器。</param>
    /// <returns>读取的设置项。</returns>
    private SettingsApplier ReadItem(XmlReader reader)
    {
        if (reader == null) throw new ArgumentNullException("reader");
        SettingsApplier item = new SettingsApplier();
        // Read steps from the item's start tag to its first child.
        reader.Read();
        string name;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            name = reader.LocalName;
            switch (name)
            {
                case "element1":
                    // ReadNode is followed by Skip, so it leaves the reader on the element,
                    // whereas ReadItemDefinition has no Skip after it and must advance past its
                    // element itself.
                    item.SetOptionsProvider(ReadNode(reader, false));
                    reader.Skip();
                    break;
                case "element2":
                    item.SetSessionState(ReadDocument2(reader));
                    reader.Skip();
                    break;
                case "element3":
                    item.SetItemProvider(ReadItemDefinition(reader));
                    break;
                default:
                    reader.Skip();
                    break;
            }
        }
        // Reading past the item's end tag lets ReadList continue at the next sibling.
        reader.Read();
        return item;
    }

    #endregion
}
