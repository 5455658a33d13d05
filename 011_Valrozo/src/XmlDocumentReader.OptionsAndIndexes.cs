/*
 * Reads sheet view options, shared-string items, and the top-level sections of a style part.
 * ReadDocument scans to the root element and dispatches each child through a lazily built name
 * table. Results of earlier sections (an integer list, two lists and the nested format indexes)
 * are passed into later sections, so those sections must appear in that order. After the loop it
 * looks up a named style, canonicalizes its format, and makes it the document default.
 * ReadIndexMap registers each item through ReadReference and returns only the positions whose
 * shared-string index differs. ReadOptionsSection hands each matching child to ReadOptionValue,
 * which applies attributes to the worksheet and passes its own children to ReadItemElement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal partial class XmlDocumentReader
{
    private void ReadOptionValue(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        if (worksheet == null)
        {
            throw new ArgumentNullException("");
        }
        if (reader.LocalName != "")
        {
            throw new XmlException("");
        }
        // Every attribute is optional and is applied straight to the worksheet or its window. A
        // missing one leaves the current setting alone.
        if (reader.MoveToAttribute(""))
        {
            worksheet.SetSelectionFlag(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(""))
        {
            worksheet.SetSelectionActive(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(""))
        {
            worksheet.SetSelectionActive(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(""))
        {
            ((SheetBase)worksheet).y(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(""))
        {
            worksheet.az(XmlConvert.ToInt32(reader.Value));
        }
        if (reader.MoveToAttribute(""))
        {
            worksheet.GetWindow().g(XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(""))
        {
            ((SheetBase)worksheet).b((Alignment2)XmlConvert.ToInt32(reader.Value));
        }
        // This flag is only set when the attribute has the expected value; any other value leaves
        // the window setting unchanged.
        if (reader.MoveToAttribute("") && (reader.Value == ""))
        {
            worksheet.GetWindow().e(true);
        }
        // Returns to the element so that IsEmptyElement reports on the element itself and not on
        // an attribute.
        reader.MoveToElement();
        if (!reader.IsEmptyElement)
        {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                string localName = reader.LocalName;
                if ((localName != null) && (localName == ""))
                {
                    this.ReadItemElement(reader, worksheet);
                }
                else
                {
                    reader.Skip();
                }
            }
        }
        // For an empty element this Read passes the element itself; otherwise it passes the
        // closing tag where the loop stopped.
        reader.Read();
    }
    private void ReadOptionsSection(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        if (worksheet == null)
        {
            throw new ArgumentNullException("");
        }
        if (reader.LocalName != "")
        {
            throw new XmlException("");
        }
        if (!reader.IsEmptyElement)
        {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                string localName = reader.LocalName;
                if ((localName != null) && (localName == ""))
                {
                    this.ReadOptionValue(reader, worksheet);
                }
                else
                {
                    reader.Skip();
                }
            }
        }
        reader.Read();
    }
    public IDictionary ReadIndexMap(XmlReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        // Moves past the declaration and any other leading nodes to the first element.
        while (reader.NodeType != XmlNodeType.Element)
        {
            reader.Read();
        }
        if (reader.LocalName != "")
        {
            throw new XmlException("");
        }
        if (reader.IsEmptyElement)
        {
            return null;
        }
        reader.Read();
        int index = 0;
        Hashtable result = new Hashtable();
        DisplayOptions2 options = documentContext.GetSharedStrings();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // ReadReference stops on the item's closing tag, and the Skip below steps past it.
            // Other children are skipped without advancing the position counter.
            if (reader.LocalName == "")
            {
                int value = this.ReadReference(reader);
                // Only remapped positions are stored. For example, if the third item (index 2)
                // resolves to shared string 1, then result[2] = 1. An item that resolves to its
                // own position gets no entry, so a missing key means the position is unchanged.
                if (index != value)
                {
                    result[index] = value;
                }
                index++;
            }
            reader.Skip();
        }
        // Runs once, after every item has been added to the shared strings.
        options.EnsureCapacity();
        return result;
    }
    private List<ColorValue> ReadItemList(XmlReader reader)
    {
        List<ColorValue> result = new List<ColorValue>();
        // Expects to start inside the parent's content and stops on the parent's closing tag
        // without consuming it.
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == "")
            {
                // Steps into the matching child for ReadStyle, skips what follows it, and then
                // skips once more past the child.
                reader.Read();
                result.Add(ReadStyle(reader));
                reader.Skip();
            }
            reader.Skip();
        }
        return result;
    }
    public int ReadReference(XmlReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        if (reader.LocalName != "")
        {
            throw new XmlException("");
        }
        int result = -1;
        // The reader moves into the item's content before the empty check, so the check applies to
        // the first child. An empty first child registers an empty string.
        reader.Read();
        if (reader.IsEmptyElement)
        {
            result = documentContext.GetSharedStrings().a(string.Empty, false);
            reader.Skip();
            return result;
        }
        // When several matching children appear, the last one decides the result. If none match,
        // the result stays -1. The loop leaves the reader on the item's closing tag.
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            string text = reader.LocalName;
            if (text == "")
            {
                result = ReadInt(reader);
            }
            else if (text == "")
            {
                result = this.ReadTypedValue(reader);
            }
            else
            {
                reader.Skip();
            }
        }
        return result;
    }
    private void ReadEntryFlags(XmlReader reader, ArrayList indexes)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        if (indexes == null)
        {
            throw new ArgumentNullException("");
        }
        if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != ""))
        {
            throw new XmlException("" + reader.Name);
        }
        // The record is created by the factory for kind fj and is filled only from the attributes
        // that are present.
        FlagSet entry = (FlagSet)RecordFactory2.Create(RecordKind2.fj);
        if (reader.MoveToAttribute(""))
        {
            entry.a(reader.Value);
        }
        if (reader.MoveToAttribute(""))
        {
            // The attribute is a position in the list returned by ReadNestedList, not a format
            // index. For example, position 2 with indexes [0, 5, 7] stores 7.
            int position = XmlConvert.ToInt32(reader.Value);
            entry.a((ushort)(int)indexes[position]);
        }
        if (reader.MoveToAttribute(""))
        {
            int num = XmlConvert.ToInt32(reader.Value);
            entry.b((byte)num);
            // Setting the byte value also turns on a flag through a(true).
            entry.a(true);
        }
        if (reader.MoveToAttribute(""))
        {
            entry.a(XmlConvert.ToByte(reader.Value));
        }
        // The reader is not moved past the element; ReadEntries does that with its own Read.
        documentContext.GetStyles().a(entry);
    }
    public ArrayList ReadDocument(XmlReader reader, ref Stream embedded)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        while (reader.NodeType != XmlNodeType.Element)
        {
            reader.Read();
        }
        if (reader.Name != "")
        {
            throw new XmlException("" + reader.Name);
        }
        List<int> intList = null;
        ArrayList itemList2 = null;
        ArrayList list2 = null;
        ArrayList nestedList = null;
        ArrayList result = null;
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            bool flag = true;
            string key;
            if ((reader.NodeType == XmlNodeType.Element) && ((key = reader.Name) != null))
            {
                // The name-to-case table is built once and kept in a static field for later calls.
                if (Lookups.TokenTable11 == null)
                {
                    Dictionary<string, int> table = new Dictionary<string, int>(10);
                    table.Add("", 0);
                    table.Add("", 1);
                    table.Add("", 2);
                    table.Add("", 3);
                    table.Add("", 4);
                    table.Add("", 5);
                    table.Add("", 6);
                    table.Add("", 7);
                    table.Add("", 8);
                    table.Add("", 9);
                    Lookups.TokenTable11 = table;
                }
                int num;
                if (Lookups.TokenTable11.TryGetValue(key, out num))
                {
                    switch (num)
                    {
                        case 0:
                            this.ReadElementBlock(reader);
                            break;
                        case 1:
                            intList = ReadIntList(reader);
                            break;
                        case 2:
                            list2 = this.ReadList2(reader);
                            break;
                        case 3:
                            itemList2 = this.ReadItemList2(reader);
                            break;
                        case 4:
                            // This case needs the results of cases 1, 2 and 3. If any of those
                            // sections has not been read yet, ReadNestedList throws
                            // ArgumentNullException.
                            nestedList = this.ReadNestedList(reader, intList, list2, itemList2);
                            break;
                        case 5:
                            result = this.ReadChildren(reader, intList, list2, itemList2, nestedList);
                            break;
                        case 6:
                            this.ReadEntries(reader, nestedList);
                            break;
                        case 7:
                            // WriteNode copies the whole subtree into a new MemoryStream and
                            // already advances the reader past it, so flag turns off the extra
                            // Read. After Flush the stream position is at its end.
                            embedded = new MemoryStream();
                            StreamWriter writer = new StreamWriter(embedded);
                            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
                            xmlWriter.WriteNode(reader, false);
                            xmlWriter.Flush();
                            flag = false;
                            break;
                        case 8:
                            // Skip also leaves the reader on the next sibling, so the loop's Read
                            // is suppressed.
                            reader.Skip();
                            flag = false;
                            break;
                        case 9:
                            SkipToElement(reader);
                            break;
                    }
                }
            }
            // The handlers above stop on their own element or closing tag, and this Read moves on
            // to the next sibling.
            if (flag)
            {
                reader.Read();
            }
        }
        // After all sections are read, the named style's derived format is canonicalized. Its
        // index becomes the document's default format.
        ItemEditor editor = (ItemEditor)documentContext.GetStyles().e("");
        CellFormat5 format = editor.Resume().Derive();
        format = documentContext.GetCellFormats().Canonicalize(format);
        documentContext.n(format.GetIndex());
        // This is the list from case 5, or null when that section is absent.
        return result;
    }
    private void ReadEntries(XmlReader reader, ArrayList indexes)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("");
        }
        if (indexes == null)
        {
            throw new ArgumentNullException("");
        }
        if ((reader.NodeType != XmlNodeType.Element) || (reader.Name != ""))
        {
            throw new XmlException("" + reader.Name);
        }
        reader.Read();
        // Existing styles are cleared, so only the entries read here remain afterwards.
        documentContext.GetStyles().Clear();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                // Every child element must have the expected name; any other name throws
                // XmlException with that name appended.
                if (reader.Name != "")
                {
                    throw new XmlException("" + reader.Name);
                }
                this.ReadEntryFlags(reader, indexes);
            }
            reader.Read();
        }
    }
    private string ReadAttributeValue(XmlReader reader, Worksheet worksheet, string context)
    {
        if (reader == null)
        {
            // Null arguments here throw ArgumentException, not ArgumentNullException.
            throw new ArgumentException("");
        }
        if (worksheet == null)
        {
            throw new ArgumentException("");
        }
        if (reader.LocalName != "")
        {
            throw new XmlException();
        }
        // The attribute is required and is looked up by local name and namespace.
        if (!reader.MoveToAttribute("", ""))
        {
            throw new XmlException();
        }
        string value = reader.Value;
        // The comments writer receives the sheet, the attribute value and the caller's context.
        // The value is also returned to the caller.
        worksheet.GetCommentsWriter().a(worksheet, value, context);
        reader.MoveToElement();
        reader.Skip();
        return value;
    }
}
