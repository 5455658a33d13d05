internal partial class XmlDocumentReader
{

    /// <summary>
    /// A null value returns at once, before the layout is checked, so a null layout with a null
    /// value does not throw. Any other value must equal one of three decoded names, each setting a
    /// fixed primary/secondary pair: (true, true), (true, false) or (false, false). Any other
    /// string raises XmlException. No branch sets secondary without primary.
    /// </summary>
    private void ApplyFlags(ChartLayoutCore layout, string value)
    {
        if (value == null)
        {
            return;
        }

        if (layout == null)
        {
            throw new System.ArgumentNullException(Module.Decode("6h*", 3));
        }

        if (value == Module.Decode("6h*", 3))
        {
            layout.SetPrimary(true);
            layout.SetSecondary(true);
        }
        else if (value == Module.Decode("6h*", 3))
        {
            layout.SetPrimary(true);
            layout.SetSecondary(false);
        }
        else if (value == Module.Decode("6h*", 3))
        {
            layout.SetPrimary(false);
            layout.SetSecondary(false);
        }
        else
        {
            throw new System.Xml.XmlException();
        }
    }

    /// <summary>
    /// The reader must stand on an element with the expected name. The result is a new CellFormat5
    /// bound to the context's style table. Its target first gets an index and kind, then indexed
    /// attributes, an optional parent index and boolean flags. ReadSection then reads the nested
    /// content. formatIndices is consulted only when the index attribute is present.
    /// </summary>
    private CellFormat5 ReadItem(System.Xml.XmlReader reader, System.Collections.Generic.List<int> indices, System.Collections.ArrayList firstList, System.Collections.ArrayList secondList, System.Collections.ArrayList formatIndices)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }

        if (indices == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }

        if (firstList == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }

        if (secondList == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }

        if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != Module.Decode("z2r$", 2))
        {
            throw new System.Xml.XmlException(Module.Decode("", 2) + reader.Name);
        }

        CellFormat5 format = new CellFormat5(documentContext.GetStyleTable(), documentContext);
        BoolTarget target = format.GetTarget();
        if (reader.MoveToAttribute(Module.Decode("z2r$", 2)))
        {
            // The attribute value is a position in formatIndices, not a format index. For example,
            // "2" reads formatIndices[2], unboxes it as int and narrows it to ushort. Text outside
            // 0–65535 makes ToUInt16 throw OverflowException. A position past the end of the list
            // throws ArgumentOutOfRangeException, and an element that is not a boxed int throws
            // InvalidCastException.
            int index = System.Xml.XmlConvert.ToUInt16(reader.Value);
            target.SetIndex((ushort)(int)formatIndices[index]);
            target.SetKind(BoolTarget.Kind.Indexed);
        }
        else
        {
            // Without the attribute, the target falls back to the context's default format index
            // and is marked Default rather than Indexed.
            target.SetIndex((ushort)documentContext.DefaultFormatIndex());
            target.SetKind(BoolTarget.Kind.Default);
        }

        // Indexed attributes are read only after the target's index and kind are set, so they act
        // on a target that already has its base format.
        this.ReadIndexedAttributes(reader, format, indices, firstList, secondList);
        if (reader.MoveToAttribute(Module.Decode("z2r$", 2)))
        {
            target.SetParentIndex(System.Xml.XmlConvert.ToUInt16(reader.Value));
        }

        this.ReadBooleanFlags(reader, target);
        ReadSection(reader, target);
        return format;
    }

    /// <summary>
    /// Moves forward to the first element, which must have the expected local name. An empty
    /// element returns with the reader still on its start tag. Otherwise each child element whose
    /// name matches one of ten decoded names is read as text by ReadElementText and passed to the
    /// matching settings setter. Numeric entries go through XmlConvert.ToInt32, which is
    /// culture-invariant and throws FormatException on non-integer text. Unknown children and
    /// non-element nodes are skipped. The loop stops on the parent's end tag and does not consume
    /// it.
    /// </summary>
    public void ReadProperties2(System.Xml.XmlReader reader)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 9));
        }

        while (reader.NodeType != System.Xml.XmlNodeType.Element)
        {
            reader.Read();
        }

        if (reader.LocalName != Module.Decode("#0fo)r", 9))
        {
            throw new System.Xml.XmlException(string.Concat(Module.Decode("", 9), reader.LocalName));
        }

        if (reader.IsEmptyElement)
        {
            return;
        }

        SettingsStore settings = documentContext.GetSettings();
        // Steps off the start tag onto the first child. The loop makes progress only because every
        // branch moves past the current node, through ReadElementText or Skip.
        reader.Read();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType != System.Xml.XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;
            if (name == Module.Decode("", 9))
            {
                settings.Text13B(ReadElementText(reader));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Number6(System.Xml.XmlConvert.ToInt32(ReadElementText(reader)));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Text16B(ReadElementText(reader));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Number15B(System.Xml.XmlConvert.ToInt32(ReadElementText(reader)));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Text4(ReadElementText(reader));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Number15C(System.Xml.XmlConvert.ToInt32(ReadElementText(reader)));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Number15D(System.Xml.XmlConvert.ToInt32(ReadElementText(reader)));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Text4C(ReadElementText(reader));
            }
            else if (name == Module.Decode("", 9))
            {
                // The value is parsed as an integer and then widened to double. "12" gives 12.0,
                // while "12.5" throws FormatException instead of giving a fraction.
                settings.Ratio8((double)System.Xml.XmlConvert.ToInt32(ReadElementText(reader)));
            }
            else if (name == Module.Decode("", 9))
            {
                settings.Number14(System.Xml.XmlConvert.ToInt32(ReadElementText(reader)));
            }
            else
            {
                reader.Skip();
            }
        }
    }

    /// <summary>
    /// Width and height each start at -1. If an attribute is absent, -1 still goes through the
    /// pixel conversion, so the caller gets a converted negative size rather than an error.
    /// int.Parse uses the current culture. Each converted value is truncated toward zero by its int
    /// cast.
    /// </summary>
    private System.Drawing.Size ReadSize(System.Xml.XmlReader reader)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 8));
        }

        int width = -1;
        int height = -1;
        if (reader.MoveToAttribute(Module.Decode("z2r$", 8)))
        {
            width = int.Parse(reader.Value);
        }

        if (reader.MoveToAttribute(Module.Decode("z2r$", 8)))
        {
            height = int.Parse(reader.Value);
        }

        width = (int)UnitConversion.Instance.ToBaseUnit((double)width, MeasureUnit.Pixel);
        return new System.Drawing.Size(width, (int)UnitConversion.Instance.ToBaseUnit((double)height, MeasureUnit.Pixel));
    }

    /// <summary>
    /// Moves forward to the first element and checks its name. A single Read() must then land
    /// directly on the second expected element. Any node in between, such as whitespace the reader
    /// does not ignore, gives a different LocalName and throws XmlException. ReadFileEntry handles
    /// the inner element.
    /// </summary>
    internal void ReadChildren(System.Xml.XmlReader reader, ItemRegistry registry)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 14));
        }

        while (reader.NodeType != System.Xml.XmlNodeType.Element)
        {
            reader.Read();
        }

        if (reader.LocalName != Module.Decode("", 14))
        {
            throw new System.Xml.XmlException(Module.Decode("", 14));
        }

        reader.Read();
        if (reader.LocalName != Module.Decode(")n", 14))
        {
            throw new System.Xml.XmlException(Module.Decode(")n", 14));
        }

        this.ReadFileEntry(reader, registry);
    }

    private void ReadContainer(System.Xml.XmlReader reader)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 17));
        }

        if (reader.LocalName != Module.Decode("", 17))
        {
            throw new System.Xml.XmlException(Module.Decode("", 17));
        }

        // IsEmptyElement is captured before Read() because, after the move, the property describes
        // the next node instead of this element.
        bool isEmpty = reader.IsEmptyElement;
        reader.Read();
        if (isEmpty)
        {
            return;
        }

        // Matching child elements go to ReadRootElement, and every other node is stepped over one
        // at a time. The closing Read() below consumes the container's end tag.
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.LocalName == Module.Decode("", 17))
            {
                this.ReadRootElement(reader);
            }
            else
            {
                reader.Read();
            }
        }

        reader.Read();
    }

    /// <summary>
    /// The attribute is looked up by local name and namespace URI, and its absence raises
    /// XmlException. Its value is stored in the context's info object. The reader is left on that
    /// attribute and is not advanced.
    /// </summary>
    private void ReadRootElement(System.Xml.XmlReader reader)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 18));
        }

        if (reader.LocalName != Module.Decode("", 18))
        {
            throw new System.Xml.XmlException(Module.Decode("", 18));
        }

        if (!reader.MoveToAttribute(Module.Decode("", 18), Module.Decode("", 18)))
        {
            throw new System.Xml.XmlException();
        }

        string value = reader.Value;
        documentContext.GetInfo().SetValue(value);
    }

    /// <summary>
    /// The id comes from a namespaced attribute and stays null when that attribute is absent. Among
    /// the children, one name is read into a name list by ReadNames, one is skipped and any other
    /// throws. The registry entry for the id supplies a key that becomes a link. A leading decoded
    /// prefix is removed, percent-escapes are unescaped, and the result is split into directory and
    /// file name. For example, a key "docs/My%20File.xml" becomes "docs/My File.xml", with file
    /// name "My File.xml" and directory "docs/".
    /// </summary>
    private void ReadFileEntry(System.Xml.XmlReader reader, ItemRegistry registry)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 11));
        }

        if (reader.LocalName != Module.Decode("", 11))
        {
            throw new System.Xml.XmlException(Module.Decode("", 11));
        }

        string id = null;
        if (reader.MoveToAttribute(Module.Decode("", 11), Module.Decode("", 11)))
        {
            id = reader.Value;
        }

        System.Collections.Generic.List<string> names = null;
        // For an empty element, no lookup happens and no link is added. Only the final Read()
        // runs, stepping past the element.
        if (!reader.IsEmptyElement)
        {
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                string name = reader.LocalName;
                if (name == Module.Decode("", 11))
                {
                    names = this.ReadNames(reader);
                }
                else if (name == Module.Decode("", 11))
                {
                    reader.Skip();
                }
                else
                {
                    throw new System.Xml.XmlException(Module.Decode("", 11));
                }
            }

            Descriptor descriptor = registry.Lookup(id);
            string path = descriptor.Key;
            if (path.StartsWith(Module.Decode("", 11)))
            {
                path = path.Substring(Module.Decode("", 11).Length);
            }

            path = System.Uri.UnescapeDataString(path);
            string fileName = System.IO.Path.GetFileName(path);
            // The directory is whatever precedes the file name, so it keeps its trailing
            // separator, as in "docs/". A key with no separator gives an empty directory.
            string directory = path.Substring(0, path.Length - fileName.Length);
            documentContext.GetLinks().Add(directory, fileName, names, null);
        }

        // Steps past the end tag, or past the empty element, so the caller resumes on the
        // following node.
        reader.Read();
    }

    /// <summary>
    /// Checks the wrapper element's name, then steps exactly one node inward and dispatches on the
    /// name found there. One name goes to ReadNodeTree, which receives flag; another goes to
    /// ReadTypeReference. Any other name, including a whitespace node the reader does not ignore,
    /// raises ArgumentException.
    /// </summary>
    private CellFormat ReadNode(System.Xml.XmlReader reader, bool flag)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 17));
        }

        if (reader.Name != Module.Decode("", 17))
        {
            throw new System.Xml.XmlException(Module.Decode("", 17) + reader.Name);
        }

        reader.Read();
        string name = reader.Name;
        if (name == Module.Decode("", 17))
        {
            return this.ReadNodeTree(reader, flag);
        }

        if (name == Module.Decode("", 17))
        {
            return ReadTypeReference(reader);
        }

        throw new System.ArgumentException(Module.Decode("", 17) + reader.Name);
    }

    /// <summary>
    /// If the reader is not on the expected element, an empty list is returned and the reader is
    /// not moved. Otherwise each child element is parsed by ReadNode with flag true and added in
    /// document order. Reading stops on the first end element, which is not consumed.
    /// </summary>
    private System.Collections.ArrayList ReadList2(System.Xml.XmlReader reader)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 11));
        }

        System.Collections.ArrayList list = new System.Collections.ArrayList();
        if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.LocalName != Module.Decode("", 11))
        {
            return list;
        }

        reader.Read();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            if (reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                CellFormat item = this.ReadNode(reader, true);
                list.Add(item);
            }

            reader.Read();
        }

        return list;
    }
}
