internal partial class XmlDocumentReader
{
        /// <summary>
        /// Requires the expected element name. If layout is not a CaptureBuffer, the element and
        /// its subtree are skipped. Otherwise WriteNode copies the element and its subtree as UTF-8
        /// into a new MemoryStream, which advances the reader past the element. The stream is
        /// handed to buffer.c with its position at the end of the written data, not rewound.
        /// </summary>
        private void CaptureNode(System.Xml.XmlReader reader, ChartLayoutCore layout)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 15));
                }
                if (layout == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 15));
                }
                if (reader.LocalName != Module.Decode("", 15))
                {
                        throw new System.Xml.XmlException(Module.Decode("", 15));
                }
                CaptureBuffer buffer = (object)layout as CaptureBuffer;
                if (buffer == null)
                {
                        reader.Skip();
                        return;
                }
                System.IO.Stream stream = new System.IO.MemoryStream();
                System.Xml.XmlWriter writer = new System.Xml.XmlTextWriter(
                    stream, System.Text.Encoding.UTF8);
                writer.WriteNode(reader, false);
                // XmlTextWriter buffers output. Without this Flush, the stream handed on could
                // lack trailing bytes, because the writer is never closed.
                writer.Flush();
                buffer.c(stream);
        }

        /// <summary>
        /// Both a plain name attribute and a namespaced id attribute are required, otherwise
        /// XmlException is raised. The id is parsed with int.Parse. Handlers are cached in the
        /// shared entries field by id: the first use of an id creates an XmlFragmentHandler, and
        /// later calls reuse it. The layout read by the handler receives the id and a flag through
        /// its p overloads. It is stored under name only if that name is not already present, so
        /// for duplicate names the first layout stays in items.
        /// </summary>
        private void ReadElementValue(System.Xml.XmlReader reader, SheetBase sheet,
        System.Collections.Generic.Dictionary<string, ChartLayoutCore> items)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 6));
                }
                if (sheet == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 6));
                }
                if (items == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 6));
                }
                string name = null;
                string idText = null;
                if (reader.MoveToAttribute(Module.Decode("", 6)))
                {
                        name = reader.Value;
                }
                if (reader.MoveToAttribute(Module.Decode("", 6), Module.Decode("", 6)))
                {
                        idText = reader.Value;
                }
                if (name == null || idText == null)
                {
                        throw new System.Xml.XmlException();
                }
                int id = int.Parse(idText);
                // The reader sits on the id attribute after the lookups; moving back to the
                // element lets the handler start from the element node.
                reader.MoveToElement();
                XmlElementReaderBase handler;
                if (!entries.TryGetValue(id, out handler))
                {
                        handler = new XmlFragmentHandler();
                        entries[id] = handler;
                }
                ChartLayoutCore layout = handler.ReadObject(reader, sheet);
                layout.p((uint)id);
                layout.p(true);
                if (!items.ContainsKey(name))
                {
                        items.Add(name, layout);
                }
        }

        /// <summary>
        /// Moves forward to the first element and checks its name, then steps one node inward.
        /// WriteElement copies the section into contentStream and leaves the stream rewound. If the
        /// reader then stands on a particular element, ReadBlock reads it. CaptureSubtree finally
        /// receives extraStream by reference, so that method may replace it. contentStream is
        /// passed by reference but is not reassigned here.
        /// </summary>
        public void ReadDocument(System.Xml.XmlReader reader, Worksheet worksheet, string name,
        ref System.IO.MemoryStream contentStream, ref System.IO.MemoryStream extraStream,
        System.Collections.ArrayList items,
        System.Collections.Generic.Dictionary<string, object> properties)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 9));
                }
                if (worksheet == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 9));
                }
                if (contentStream == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 9));
                }
                while (reader.NodeType != System.Xml.XmlNodeType.Element)
                {
                        reader.Read();
                }
                if (reader.Name != Module.Decode("", 9))
                {
                        throw new System.Xml.XmlException(Module.Decode("", 9));
                }
                reader.Read();
                this.WriteElement(reader, worksheet, (System.IO.Stream)contentStream, items);
                if (reader.Name == Module.Decode("", 9))
                {
                        this.ReadBlock(reader, worksheet, items);
                }
                this.CaptureSubtree(reader, worksheet, ref extraStream, name, properties);
        }

        /// <summary>
        /// Writes a wrapper start element, then copies nodes until end of input, an end element, or
        /// a stop element name. Five names are handled differently: one reads entries and steps one
        /// more node, one reads properties, one reads an options section and one is skipped. For
        /// the fifth, a numeric attribute is read and the element is still copied below. WriteNode
        /// advances the reader past each copied node, and that keeps the loop moving. The writer is
        /// flushed, not closed, and output is rewound to 0 for the caller.
        /// </summary>
        private void WriteElement(System.Xml.XmlReader reader, Worksheet worksheet,
        System.IO.Stream output, System.Collections.ArrayList items)
        {
                System.Xml.XmlWriter writer = new System.Xml.XmlTextWriter(output, System.Text.Encoding.UTF8);
                writer.WriteStartElement(Module.Decode("", 11), Module.Decode("", 11));
                while (!reader.EOF
                    && reader.NodeType != System.Xml.XmlNodeType.EndElement
                    && reader.Name != Module.Decode("", 11))
                {
                        string name = reader.Name;
                        if (name == Module.Decode("", 11))
                        {
                                this.ReadEntries(reader, worksheet, items);
                                reader.Read();
                                continue;
                        }
                        if (name == Module.Decode("", 11))
                        {
                                this.ReadProperties(reader, (SheetBase)worksheet);
                                continue;
                        }
                        if (name == Module.Decode("", 11))
                        {
                                this.ReadOptionsSection(reader, worksheet);
                                continue;
                        }
                        if (name == Module.Decode("", 11))
                        {
                                reader.Skip();
                                continue;
                        }
                        if (name == Module.Decode("", 11))
                        {
                                ReadNumericAttribute(reader, worksheet);
                                // Returns from the attribute read by ReadNumericAttribute to the
                                // element, so WriteNode copies the whole element rather than a
                                // single attribute.
                                reader.MoveToElement();
                        }
                        writer.WriteNode(reader, false);
                }
                writer.WriteEndElement();
                writer.Flush();
                output.Position = 0L;
        }

        /// <summary>
        /// A reader in state None returns before list is checked, so a null list passes silently
        /// then. Each matching element fills a new Cursor through ReadShapes, and only cursors with
        /// at least one entry are added to list. Other nodes are skipped. The loop relies on
        /// ReadShapes moving past each matching element and stops on an end element without
        /// consuming it.
        /// </summary>
        public void ReadSection(System.Xml.XmlReader reader, KeyedItemList list,
        System.Collections.Generic.List<SettingsApplier> settings)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 11));
                }
                if (reader.NodeType == System.Xml.XmlNodeType.None)
                {
                        return;
                }
                if (list == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 11));
                }
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                        if (reader.LocalName != Module.Decode("", 11))
                        {
                                reader.Skip();
                                continue;
                        }
                        Cursor cursor = new Cursor(documentContext.h7(), list);
                        this.ReadShapes(reader, cursor, settings);
                        if (cursor.Count != 0)
                        {
                                list.AddItem(cursor);
                        }
                }
        }

        /// <summary>
        /// Requires the expected element name, and an empty element is consumed before returning.
        /// Otherwise every child node is passed to Skip, including one just handed to ReadColumns.
        /// The final Read() consumes the end tag.
        /// </summary>
        public void ReadBlock(System.Xml.XmlReader reader, Worksheet worksheet,
        System.Collections.ArrayList items)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 14));
                }
                if (worksheet == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 14));
                }
                if (items == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 14));
                }
                if (reader.LocalName != Module.Decode("", 14))
                {
                        throw new System.Xml.XmlException(Module.Decode("", 14));
                }
                // IsEmptyElement is false while the reader is on an attribute, so moving back to
                // the element makes the empty check valid.
                reader.MoveToElement();
                if (reader.IsEmptyElement)
                {
                        reader.Read();
                        return;
                }
                reader.Read();
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                        if (reader.LocalName == Module.Decode("", 14))
                        {
                                this.ReadColumns(reader, worksheet, items);
                        }
                        reader.Skip();
                }
                reader.Read();
        }

        /// <summary>
        /// An optional attribute is passed to sheet.i. Three child names lead to recursion on
        /// sheet.gx(), to ReadBooleanFlags, or to ReadFlagElement. The last two get sheet.n() cast
        /// with as, so a non-CellBuilder arrives as null, and ReadFlagElement then throws
        /// ArgumentNullException. Every path ends after the element: empty elements through the
        /// early Read() and others through the final Read().
        /// </summary>
        private void ReadProperties(System.Xml.XmlReader reader, SheetBase sheet)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 10));
                }
                if (sheet == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 10));
                }
                if (reader.MoveToAttribute(Module.Decode("", 10)))
                {
                        sheet.i(reader.Value);
                }
                reader.MoveToElement();
                if (reader.IsEmptyElement)
                {
                        reader.Read();
                        return;
                }
                reader.Read();
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                        if (reader.NodeType != System.Xml.XmlNodeType.Element)
                        {
                                reader.Skip();
                                continue;
                        }
                        string name = reader.LocalName;
                        if (name == Module.Decode("", 10))
                        {
                                this.ReadProperties(reader, sheet.gx());
                        }
                        else if (name == Module.Decode("", 10))
                        {
                                ReadBooleanFlags(reader, (object)sheet.n() as CellBuilder);
                        }
                        else if (name == Module.Decode("", 10))
                        {
                                this.ReadFlagElement(reader, (object)sheet.n() as CellBuilder);
                        }
                        else
                        {
                                reader.Skip();
                        }
                }
                reader.Read();
        }

        /// <summary>
        /// An empty element yields an empty list and is consumed. Otherwise each matching child
        /// must carry the named attribute, or XmlException is raised. Values are kept in document
        /// order, duplicates included. Calling Read() while on that attribute moves to the node
        /// after its element. The final Read() consumes the end tag.
        /// </summary>
        private System.Collections.Generic.List<string> ReadNames(System.Xml.XmlReader reader)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 12));
                }
                if (reader.LocalName != Module.Decode("", 12))
                {
                        throw new System.Xml.XmlException(Module.Decode("", 12));
                }
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                if (reader.IsEmptyElement)
                {
                        reader.Read();
                        return names;
                }
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                        if (reader.NodeType == System.Xml.XmlNodeType.Element
                            && reader.LocalName == Module.Decode("", 12))
                        {
                                if (!reader.MoveToAttribute(Module.Decode("", 12)))
                                {
                                        throw new System.Xml.XmlException();
                                }
                                string value = reader.Value;
                                names.Add(value);
                        }
                        reader.Read();
                }
                reader.Read();
                return names;
        }

        private void ReadFlags(System.Xml.XmlReader reader, Worksheet worksheet)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 19));
                }
                if (worksheet == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 19));
                }
                if (reader.LocalName != Module.Decode("", 19))
                {
                        throw new System.Xml.XmlException();
                }
                ShapeFlags flags = ShapeFlags.NoneFlag;
                ushort value = 0;
                if (reader.MoveToAttribute(Module.Decode("", 19)))
                {
                        // AllowHexSpecifier takes bare hex digits, so "1F" gives 31, while "0x1F"
                        // throws FormatException. Text above FFFF throws OverflowException.
                        value = System.UInt16.Parse(reader.Value, System.Globalization.NumberStyles.AllowHexSpecifier);
                }
                bool enabled = false;
                if (reader.MoveToAttribute(Module.Decode("", 19)))
                {
                        enabled = System.Xml.XmlConvert.ToBoolean(reader.Value);
                }
                // FieldTable.w, x and v are read in parallel by position, and w's length sets the
                // count, so x and v must be at least as long. ReadOptions receives the flags built
                // so far and returns the updated set.
                int count = FieldTable.w.Length;
                for (int index = 0; index < count; index++)
                {
                        flags = this.ReadOptions(reader, FieldTable.w[index],
                            FieldTable.x[index], FieldTable.v[index], flags);
                }
                // The value and flags are applied only when the boolean attribute is present and
                // true; otherwise the parsed data is discarded. Read() then advances one node.
                if (enabled)
                {
                        ((SheetBase)worksheet).a(value, flags);
                        ((SheetBase)worksheet).u(enabled);
                }
                reader.Read();
        }

        /// <summary>
        /// Requires the expected element name. The context's sheets, worksheets and charts are
        /// cleared before any child is read, so earlier content is gone even if a later page fails
        /// to parse. Every child element must have the page name, or XmlException is raised.
        /// ReadPageElement must move past each page, and the final Read() consumes the end tag.
        /// </summary>
        private void ReadGroup(System.Xml.XmlReader reader, ItemRegistry registry, DocumentPackage package,
        string basePath)
        {
                if (reader == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 7));
                }
                if (registry == null)
                {
                        throw new System.ArgumentNullException(Module.Decode("", 7));
                }
                if (reader.Name != Module.Decode("", 7))
                {
                        throw new System.Xml.XmlException(Module.Decode("", 7) + reader.Name);
                }
                documentContext.GetSheets().Clear();
                documentContext.GetWorksheets().Clear();
                documentContext.GetCharts().Clear();
                reader.Read();
                while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                        if (reader.NodeType != System.Xml.XmlNodeType.Element)
                        {
                                reader.Read();
                                continue;
                        }
                        if (reader.Name != Module.Decode("", 7))
                        {
                                throw new System.Xml.XmlException(Module.Decode("", 7) + reader.Value);
                        }
                        this.ReadPageElement(reader, registry, package, basePath);
                }
                reader.Read();
        }
}
