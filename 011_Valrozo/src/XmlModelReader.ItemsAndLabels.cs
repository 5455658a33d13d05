internal partial class XmlModelReader {
    /// <summary>
    /// Creates an item of kind au from the series monitor, reads its metadata, and fills it from
    /// the children named in TokenTable15 until the end tag, which it consumes. Unknown elements
    /// are skipped.
    /// </summary>
    private SeriesItem ReadObject(System.Xml.XmlReader reader, ChartSeries series, ItemRegistry registry) {
        SeriesItem item = default;
        object[] values = default;
        string name = default;
        int index = default;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }
        if (series == null) {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }
        if (reader.LocalName != Module.Decode("", 2)) {
            throw new System.Xml.XmlException(Module.Decode("", 2));
        }
        item = series.GetMonitor().d(RecordKind.au);
        ReadMetadata(reader, item, registry);
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            switch (name = reader.LocalName) {
                case null:
                    reader.Skip();
                    continue;
                default:
                    // The table is built on first use and kept in Lookups, so later calls reuse
                    // it.
                    if (Lookups.TokenTable15 == null) {
                        Lookups.TokenTable15 = new System.Collections.Generic.Dictionary<string, int>(8) {
                            {
                                Module.Decode("", 2),
                                0
                            },
                            {
                                Module.Decode("", 2),
                                1
                            },
                            {
                                Module.Decode("", 2),
                                2
                            },
                            {
                                Module.Decode("", 2),
                                3
                            },
                            {
                                Module.Decode("", 2),
                                4
                            },
                            {
                                Module.Decode("", 2),
                                5
                            },
                            {
                                Module.Decode("", 2),
                                6
                            },
                            {
                                Module.Decode("", 2),
                                7
                            }
                        };
                    }
                    if (!Lookups.TokenTable15.TryGetValue(name, out index)) {
                        reader.Skip();
                        continue;
                    }
                    // Every index the table can return has a case here, so the switch has no
                    // default branch.
                    switch (index) {
                        case 0:
                            ReadContainer(reader, item);
                            break;
                        case 1:
                            this.ReadRecords(reader, item, registry);
                            break;
                        case 2:
                            this.ReadProperties(reader, item, registry);
                            break;
                        case 3:
                            // Cases 3 and 4 mirror each other: the returned value goes to d and
                            // any extra values go to b, or the reverse.
                            item.d(ReadValue(reader, item, out values));
                            if (values != null) {
                                item.b(values);
                            }
                            break;
                        case 4:
                            item.b(ReadValue(reader, item, out values));
                            if (values != null) {
                                item.d(values);
                            }
                            break;
                        case 5:
                            // In this case both the returned value and any extra values go to c.
                            item.c(ReadValue(reader, item, out values));
                            if (values != null) {
                                item.c(values);
                            }
                            break;
                        case 6:
                            // h is set only when the value is true, and a false value leaves the
                            // item's setting as it was.
                            if (XmlHelper.ReadBoolElement(reader)) {
                                item.ao().h(true);
                            }
                            break;
                        case 7:
                            ReadCollection(reader, item, registry);
                            break;
                    }
                    // This break leaves the outer switch, not the loop, so the while loop goes on
                    // to the next element.
                    break;
            }

        }
        reader.Read();
        return item;
    }
    /// <summary>
    /// Public entry point that reads one top-level element into the series. It first moves to the
    /// first element node, so leading declarations, comments or whitespace are passed over. It then
    /// checks the element's name and enters it.
    /// </summary>
    public void ReadItem(System.Xml.XmlReader reader, ChartSeries series, ItemRegistry registry) {
        ChartFrameCore frame = default;
        string name = default;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 13));
        }
        if (series == null) {
            throw new System.ArgumentNullException(Module.Decode("", 13));
        }
        // Uses Read, not Skip, so that the nodes before the first element are stepped over one at
        // a time.
        while (reader.NodeType != System.Xml.XmlNodeType.Element) {
            reader.Read();
        }
        if (reader.LocalName != Module.Decode("", 13)) {
            throw new System.Xml.XmlException(Module.Decode("", 13));
        }
        reader.Read();
        // Two flags on the object returned by GetDataLabels are turned on before any children are
        // read, so the child readers below already see them set.
        frame = series.GetDataLabels();
        frame.c().b(true);
        frame.ai().c(true);
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name == null) {
                reader.Skip();
                continue;
            }
            if (name == Module.Decode("", 13)) {
                ReadChildElement(reader, series, registry);
            }
            else if (name == Module.Decode("", 13)) {
                // SetGrid(true) is applied whenever this element is present, and the element's
                // boolean value goes only to the session.
                series.SetGrid(true);
                series.GetSession().b(XmlHelper.ReadBoolElement(reader));
            }
            else if (name == Module.Decode("", 13)) {
                // Builds a ResolvedServices from three parts of the frame. The a() part is cast
                // with as, so a part that is not an IFillHost becomes null.
                IWorkbookLink link = new ResolvedServices(frame.ai(), frame.c(), frame.a() as IFillHost);
                // Reads into those parts using the owner workbook's package.
                XmlHelper.ReadContainer(reader, link, series.GetOwnerWorkbook().GetPackage(), registry);
            }
            else if (name == Module.Decode("", 13)) {
                series.SetIndex(XmlHelper.ReadIntElement(reader));
            }
            else if (name == Module.Decode("", 13)) {
                // Delegates to the ReadProperties overload that takes the series.
                ReadProperties(reader, series, registry);
            }
            else {
                reader.Skip();
            }
        }
        // Consumes the end tag.
        reader.Read();
    }
    /// <summary>
    /// Reads a child element and sends each known child to the matching reader or series setter. A
    /// config read by one child is held until the end. WriteValue is always called once the end tag
    /// has been consumed, with null when no config child appeared.
    /// </summary>
    private void ReadChildElement(System.Xml.XmlReader reader, ChartSeries series, ItemRegistry registry) {
        DocumentPackage package = default;
        ServoConfig config = default;
        string name = default;
        int index = default;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 4));
        }
        if (series == null) {
            throw new System.ArgumentNullException(Module.Decode("", 4));
        }
        if (reader.LocalName != Module.Decode("", 4)) {
            throw new System.Xml.XmlException(Module.Decode("", 4));
        }
        reader.Read();
        package = series.GetCommentsWriter().o();
        config = null;

        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            switch (name = reader.LocalName) {
                case null:
                    reader.Skip();
                    continue;
                default:
                    if (Lookups.TokenTable16 == null) {
                        Lookups.TokenTable16 = new System.Collections.Generic.Dictionary<string, int>(7) {
                            {
                                Module.Decode("", 4),
                                0
                            },
                            {
                                Module.Decode("", 4),
                                1
                            },
                            {
                                Module.Decode("", 4),
                                2
                            },
                            {
                                Module.Decode("", 4),
                                3
                            },
                            {
                                Module.Decode("", 4),
                                4
                            },
                            {
                                Module.Decode("", 4),
                                5
                            },
                            {
                                Module.Decode("", 4),
                                6
                            }
                        };
                    }
                    if (!Lookups.TokenTable16.TryGetValue(name, out index)) {
                        reader.Skip();
                        continue;
                    }
                    switch (index) {
                        case 0:
                            config = ReadValue(reader, series);
                            break;
                        case 1:
                            ReadDocument(reader, series, registry);
                            break;
                        case 2:
                            // SetHighlighted(true) runs before ReadSetting reads the shadow, so
                            // the flag is set even if that read throws.
                            series.SetHighlighted(true);
                            ReadSetting(reader, series.GetShadow(), series, registry);
                            break;
                        case 3:
                            ReadObject(reader, series.GetTitleBox(), package, registry);
                            break;
                        case 4:
                            // Cases 4 and 5 both read into the result cache.
                            ReadObject(reader, series.GetResultCache(), package, registry);
                            break;
                        case 5:
                            ReadObject(reader, series.GetResultCache(), package, registry);
                            break;
                        case 6:
                            // GetData() is cast with as, so a result that is not an IDocumentNode
                            // reaches ReadLayer as null.
                            XmlHelper.ReadLayer(reader, series.GetData() as IDocumentNode, package, registry);
                            break;
                    }
                    break;
            }

        }
        reader.Read();
        // Runs after all children have been read, so it receives the last config read, or null.
        WriteValue(series, config);
    }
    /// <summary>
    /// Reads label settings for one point. A position child picks the DataLabelsRecord through
    /// item.a8().Item(position).s(). The next child of any other kind hands the rest of the content
    /// to the label-properties reader.
    /// </summary>
    private void ReadPropertyValue(System.Xml.XmlReader reader, SeriesItem item) {
        DataLabelsRecord labels = default;
        string name = default;
        int position;
        XmlDocumentReader documentReader;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 1));
        }
        if (item == null) {
            throw new System.ArgumentNullException(Module.Decode("", 1));
        }
        if (reader.LocalName != Module.Decode("", 1)) {
            throw new System.Xml.XmlException(Module.Decode("", 1));
        }
        reader.Read();
        labels = null;
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name != null && name == Module.Decode("", 1)) {
                // The position child must come first. If another element comes first, labels is
                // still null and ReadProperties throws ArgumentNullException.
                position = XmlHelper.ReadIntElement(reader);
                labels = item.a8().Item(position).s();
            }
            else {
                documentReader = item.al().GetPackage().y();
                // ReadProperties keeps reading siblings up to the parent's end tag, so the outer
                // loop ends right after this call.
                ReadProperties(reader, labels, documentReader);
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Reads a labels container. A matching child is read as one point's labels by
    /// ReadPropertyValue. Any other child starts label properties for the owner-level record taken
    /// from item.a8().GetOwnerProxy().
    /// </summary>
    private void ReadContainer(System.Xml.XmlReader reader, SeriesItem item) {
        string name = default;
        DataLabelsRecord labels;
        XmlDocumentReader documentReader;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }
        if (item == null) {
            throw new System.ArgumentNullException(Module.Decode("", 2));
        }
        if (reader.LocalName != Module.Decode("", 2)) {
            throw new System.Xml.XmlException(Module.Decode("", 2));
        }
        reader.Read();
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            name = reader.LocalName;
            if (name != null && name == Module.Decode("", 2)) {
                ReadPropertyValue(reader, item);
            }
            else {
                // The record and the document reader are fetched each time this branch runs, and
                // ReadProperties then consumes every remaining sibling.
                labels = item.a8().GetOwnerProxy().s();
                documentReader = item.al().GetPackage().y();
                ReadProperties(reader, labels, documentReader);
            }
        }
        reader.Read();
    }
    /// <summary>
    /// Applies label properties to labels from the current element and all its siblings. It stops
    /// at the parent's end tag without consuming it, so the caller must read past that tag. Unknown
    /// elements are skipped.
    /// </summary>
    private void ReadProperties(System.Xml.XmlReader reader, DataLabelsRecord labels, XmlDocumentReader documentReader) {
        string name = default;
        int index = default;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 7));
        }
        if (labels == null) {
            throw new System.ArgumentNullException(Module.Decode("", 7));
        }
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            switch (name = reader.LocalName) {
                case null:
                    reader.Skip();
                    continue;
                default:
                    if (Lookups.TokenTable17 == null) {
                        Lookups.TokenTable17 = new System.Collections.Generic.Dictionary<string, int>(9) {
                            {
                                Module.Decode("", 7),
                                0
                            },
                            {
                                Module.Decode("", 7),
                                1
                            },
                            {
                                Module.Decode("", 7),
                                2
                            },
                            {
                                Module.Decode("", 7),
                                3
                            },
                            {
                                Module.Decode("", 7),
                                4
                            },
                            {
                                Module.Decode("", 7),
                                5
                            },
                            {
                                Module.Decode("", 7),
                                6
                            },
                            {
                                Module.Decode("", 7),
                                7
                            },
                            {
                                Module.Decode("", 7),
                                8
                            }
                        };
                    }
                    if (!Lookups.TokenTable17.TryGetValue(name, out index)) {
                        reader.Skip();
                        continue;
                    }
                    switch (index) {
                        case 0: {
                                string text = XmlHelper.ReadAttributeText(reader);
                                // The text is mapped through LabelPositionNames to an integer and
                                // cast to FunctionKind.
                                FunctionKind kind = (FunctionKind)LabelPositionNames.a.a(text);
                                labels.Function((FunctionKind)kind);
                                break;
                            }
                        case 1:
                            labels.ShowLegendKey(XmlHelper.ReadBoolElement(reader));
                            break;
                        case 2:
                            labels.ShowValue(XmlHelper.ReadBoolElement(reader));
                            break;
                        case 3:
                            labels.ShowCategory(XmlHelper.ReadBoolElement(reader));
                            break;
                        case 4:
                            labels.ShowSeriesName(XmlHelper.ReadBoolElement(reader));
                            break;
                        case 5:
                            labels.ShowPercent(XmlHelper.ReadBoolElement(reader));
                            break;
                        case 6:
                            labels.ShowBubbleSize(XmlHelper.ReadBoolElement(reader));
                            break;
                        case 7:
                            // Reads the element's text and moves past its end tag.
                            labels.Caption(reader.ReadElementContentAsString());
                            break;
                        case 8:
                            // labels is cast with as, so a record that is not an IDocumentNode
                            // reaches ReadBlock as null.
                            ReadBlock(reader, labels as IDocumentNode, documentReader);
                            break;
                        default:
                            reader.Skip();
                            break;
                    }

                    // Continues the loop directly, since the outer switch has no code after this
                    // point.
                    continue;
            }

        }
    }
    /// <summary>
    /// Reads an area collection. A position child selects a ChartArea from item.a8(), and a
    /// settings child that follows is read into that area's attributes. An empty element is
    /// consumed by the final Read alone.
    /// </summary>
    private void ReadCollection(System.Xml.XmlReader reader, SeriesItem item, ItemRegistry registry) {
        ChartArea area = default;
        string name = default;
        int position;
        if (reader == null) {
            throw new System.ArgumentNullException(Module.Decode("", 11));
        }
        if (item == null) {
            throw new System.ArgumentNullException(Module.Decode("", 11));
        }
        if (reader.LocalName != Module.Decode("", 11)) {
            // Thrown without a message when the reader is on a different element.
            throw new System.Xml.XmlException();
        }
        if (!reader.IsEmptyElement) {
            reader.Read();
            area = null;
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                    // This loop uses Read, not Skip, so the children of an unrecognised element
                    // are also visited by the loop instead of being passed over.
                    reader.Read();
                    continue;
                }
                name = reader.LocalName;
                if (name == null) {
                    reader.Read();
                    continue;
                }
                if (name == Module.Decode("", 11)) {
                    // int.Parse throws FormatException for non-numeric text and OverflowException
                    // for values outside the Int32 range.
                    position = int.Parse(XmlHelper.ReadAttributeText(reader));
                    area = item.a8().Item(position);
                }
                else if (name == Module.Decode("", 11)) {
                    if (area != null) {
                        AttributeList2 attributes = area.u();
                        // Both attribute flags are set before the container is read.
                        attributes.q(true);
                        attributes.g(true);
                        // q() is cast with as, so a result that is not an IFillHost becomes null
                        // in the services object.
                        ResolvedServices services = new ResolvedServices(attributes.bo(), attributes.b6(), attributes.q() as IFillHost);
                        // The package comes from the workbook that owns item.ab().
                        DocumentPackage package = item.ab().GetOwnerWorkbook().GetPackage();
                        XmlHelper.ReadContainer(reader, services, package, registry);
                    }
                    else {
                        // A settings child that comes before any position child is rejected with
                        // XmlException.
                        throw new System.Xml.XmlException();
                    }
                }
                else {
                    reader.Read();
                }

            }
        }

        // Consumes the end tag, or the empty element itself when it had no content.
        reader.Read();
    }
}
