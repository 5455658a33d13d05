/*
 * Reads chart, series and editor settings from XML, one element per method, into objects already
 * attached to a document. Each method expects the reader on the element's start tag. It moves into
 * the children, picks a setter or helper by each child's local name, skips other nodes, and ends
 * just past the closing tag so the caller's loop sees the next sibling. The methods call each
 * other: ReadProperties uses ReadReference, and ReadSetting uses ReadBlock and a ReadProperties
 * overload, so they share this reader-position rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal partial class XmlModelReader {
    /// <summary>
    /// Marks the series active, then sets four boolean options on its legend from the child
    /// elements. Children with other names are skipped.
    /// </summary>
    private void ReadRecord(XmlReader _reader, ChartSeries _series) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        } else if (_series == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        } else if (_reader.LocalName != Module.Decode("", 1)) {
            throw new XmlException(Module.Decode("", 1));
        }

        // Activation happens before the empty-element check, so `<x/>` still marks the series
        // active but leaves every legend option unchanged.
        _series.SetActive(true);
        if (_reader.IsEmptyElement) {
            _reader.Read();
            return;
        }

        _reader.Read();
        ChartLegend legend = _series.GetLegend();
        // Each branch must move the reader past the current child, or this loop would never end.
        while (_reader.NodeType != XmlNodeType.EndElement) {
            if (_reader.NodeType != XmlNodeType.Element) {
                _reader.Skip();
                continue;
            }

            string key = _reader.LocalName;
            if (key == null) {
                _reader.Skip();
            } else if (key == Module.Decode("", 1)) {
                legend.SetFirstOption(XmlHelper.ReadBoolElement(_reader));
            } else if (key == Module.Decode("", 1)) {
                legend.SetSecondOption(XmlHelper.ReadBoolElement(_reader));
            } else if (key == Module.Decode("", 1)) {
                legend.SetThirdOption(XmlHelper.ReadBoolElement(_reader));
            } else if (key == Module.Decode("", 1)) {
                legend.SetFourthOption(XmlHelper.ReadBoolElement(_reader));
            } else {
                _reader.Skip();
            }
        }

        // Consumes the closing tag.
        _reader.Read();
    }

    /// <summary>
    /// Walks forward node by node with Read, not Skip, so it descends into nested content. It stops
    /// at an end element or at one of two named elements. If it stopped on the style element, that
    /// element goes to ReadStyleNode with no extra context. Reading then continues until a node
    /// carries the closing name.
    /// </summary>
    private void ReadBlock(XmlReader _reader, IDocumentNode _node, XmlDocumentReader _documentReader) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 17));
        } else if (_node == null) {
            throw new ArgumentNullException(Module.Decode("", 17));
        } else if (_reader.LocalName != Module.Decode("", 17)) {
            throw new XmlException(Module.Decode("", 17));
        }

        _reader.Read();
        while (_reader.NodeType != XmlNodeType.EndElement
            && _reader.LocalName != Module.Decode("", 17)
            && _reader.LocalName != Module.Decode("", 17)) {
            _reader.Read();
        }

        if (_reader.LocalName == Module.Decode("", 17)) {
            XmlHelper.ReadStyleNode(_reader, _node, _documentReader, null);
            while (_reader.LocalName != Module.Decode("", 17)) {
                _reader.Read();
            }
        }

        // Moves past the node where scanning stopped.
        _reader.Read();
    }

    /// <summary>
    /// Collects the items of every matching child into one flat array; it returns an empty array
    /// when no child matches. The element's own name is not checked.
    /// </summary>
    private object[] ReadObjectArray(XmlReader _reader) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 16));
        }

        _reader.Read();
        ArrayList items = new ArrayList();
        while (_reader.NodeType != XmlNodeType.EndElement) {
            if (_reader.NodeType != XmlNodeType.Element) {
                _reader.Skip();
                continue;
            }

            string key = _reader.LocalName;
            if (key != null && key == Module.Decode("", 16)) {
                ReadItemsInto(_reader, items);
            } else {
                _reader.Skip();
            }
        }

        _reader.Read();
        return items.ToArray();
    }

    /// <summary>
    /// Reads the leading item with ReadAndCollect, which also adds it to the list. The remaining
    /// children then set the first and second kind-name indices or map the collected items through
    /// `_indices`.
    /// </summary>
    private void ReadCollection(XmlReader _reader, ChartSeries _series, ItemRegistry _registry, Dictionary<int, int> _indices) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 0));
        } else if (_series == null) {
            throw new ArgumentNullException(Module.Decode("", 0));
        } else if (_reader.LocalName != Module.Decode("", 0)) {
            throw new XmlException(Module.Decode("", 0));
        }

        _reader.Read();
        List<SeriesItem> items = new List<SeriesItem>();
        SeriesItem item = ReadAndCollect(_reader, _series, ChartKinds.ItemList, _registry, items);
        // If the element holds nothing after the first item, kindNames stays null, but the loop
        // below does not run then, so it is never used.
        ChartKindNames kindNames = _reader.NodeType != XmlNodeType.EndElement ? item.GetDefinition().GetKindNames() : null;
        while (_reader.NodeType != XmlNodeType.EndElement) {
            if (_reader.NodeType != XmlNodeType.Element) {
                _reader.Skip();
                continue;
            }

            string key = _reader.LocalName;
            if (key == null) {
                _reader.Skip();
            } else if (key == Module.Decode("", 0)) {
                kindNames.SetFirstIndex(XmlHelper.ReadIntElement(_reader));
            } else if (key == Module.Decode("", 0)) {
                kindNames.SetSecondIndex(XmlHelper.ReadIntElement(_reader));
            } else if (key == Module.Decode("", 0)) {
                // Only the items gathered in this call, which is the leading one, are available
                // for mapping.
                MapItemIndices(_reader, items, _indices);
            } else {
                _reader.Skip();
            }
        }

        _reader.Read();
    }

    /// <summary>
    /// Reads each matching child as a container bound to the node's first, second and fill sources.
    /// An empty element is consumed at once.
    /// </summary>
    private void ReadEntity(XmlReader _reader, ContentNode _node, DocumentPackage _package, ItemRegistry _registry) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        } else if (_node == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        if (_reader.IsEmptyElement) {
            _reader.Read();
            return;
        }

        _reader.Read();
        while (_reader.NodeType != XmlNodeType.EndElement) {
            if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == Module.Decode("", 4)) {
                // The `as` cast gives a null fill host when the node's fill source is not an
                // IFillHost.
                ResolvedServices services = new ResolvedServices(_node.GetFirstSource(), _node.GetSecondSource(), _node.GetFillSource() as IFillHost);
                XmlHelper.ReadContainer(_reader, services, _package, _registry);
                // No Skip here, since the loop depends on ReadContainer advancing the reader.
                continue;
            }

            _reader.Skip();
        }

        _reader.Read();
    }

    /// <summary>
    /// Returns the text of the last matching child, parsed as a range on the document's first
    /// sheet, or null when no such child exists.
    /// </summary>
    private CellRange ReadReference(XmlReader _reader, Document2 _document) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        }

        _reader.Read();
        string text = null;
        while (_reader.NodeType != XmlNodeType.EndElement) {
            if (_reader.NodeType == XmlNodeType.Element && _reader.LocalName == Module.Decode("", 1)) {
                // A later matching child overwrites text read from an earlier one.
                text = ReadReferenceText(_reader);
            } else {
                _reader.Skip();
            }
        }

        // The closing tag is consumed before parsing, so the reader ends in the same place whether
        // or not a range is returned.
        _reader.Read();
        if (text == null) {
            return null;
        }

        return _document.GetSheets().GetItem(0).ParseRange(text);
    }

    /// <summary>
    /// Fills an error-bar style editor on the item. One child chooses the alternate editor or the
    /// main editor by its attribute text. A format child falls back to the main editor if none was
    /// chosen yet. The status, enabled, reference, level and binder children use whichever editor
    /// an earlier child selected.
    /// </summary>
    private void ReadProperties(XmlReader _reader, SeriesItem _item, ItemRegistry _registry) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 2));
        } else if (_item == null) {
            throw new ArgumentNullException(Module.Decode("", 2));
        } else if (_reader.LocalName != Module.Decode("", 2)) {
            throw new XmlException(Module.Decode("", 2));
        }

        _reader.Read();
        ElementEditor editor = null;
        Document2 document = _item.GetDocument();
        DocumentPackage package = document.GetPackage();
        while (_reader.NodeType != XmlNodeType.EndElement) {
            if (_reader.NodeType != XmlNodeType.Element) {
                _reader.Skip();
                continue;
            }

            string key = _reader.LocalName;
            if (key == null) {
                _reader.Skip();
            } else if (key == Module.Decode("", 2)) {
                // Any attribute text other than the single matching value selects the main editor.
                if (XmlHelper.ReadAttributeText(_reader) == Module.Decode("", 2)) {
                    _item.SetHasAltEditor(true);
                    editor = _item.GetAltEditor();
                } else {
                    _item.SetHasEditor(true);
                    editor = _item.GetEditor();
                }
            } else if (key == Module.Decode("", 2)) {
                string format = XmlHelper.ReadAttributeText(_reader);
                if (editor == null) {
                    _item.SetHasEditor(true);
                    editor = _item.GetEditor();
                }
                // The format text is parsed by the export format registry and cast to
                // ExportFormat.
                editor.Mode = (ExportFormat)ExportFormatRegistry.Instance.Parse(format);
            } else if (key == Module.Decode("", 2)) {
                string status = XmlHelper.ReadAttributeText(_reader);
                EnumValueType value = (EnumValueType)FormatRegistry.Instance.Parse(status);
                editor.Status = (ErrorBarTypeCode)value;
            } else if (key == Module.Decode("", 2)) {
                // The stored flag is the inverse of the element, so a true value disables the
                // editor.
                editor.IsEnabled = !XmlHelper.ReadBoolElement(_reader);
            } else if (key == Module.Decode("", 2)) {
                // Both references resolve against the first sheet of the item's document (see
                // ReadReference).
                editor.Secondary = ReadReference(_reader, document);
            } else if (key == Module.Decode("", 2)) {
                editor.Primary = ReadReference(_reader, document);
            } else if (key == Module.Decode("", 2)) {
                editor.Level = XmlHelper.ReadDoubleElement(_reader);
            } else if (key == Module.Decode("", 2)) {
                // The container is bound only to the editor's binder; the other two services are
                // null.
                ResolvedServices services = new ResolvedServices(editor.Binder, null, null);
                XmlHelper.ReadContainer(_reader, services, package, _registry);
            } else {
                _reader.Skip();
            }
        }

        _reader.Read();
    }

    /// <summary>
    /// Sets the kind names found for the item's index in the series' primary view to
    /// NodeType2.Type0, then skips the whole element unread. Its presence is all that matters.
    /// </summary>
    private void ReadDefault(XmlReader _reader, SeriesItem _item) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        } else if (_item == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        ChartKindNames kindNames = _item.GetSeries().GetPrimaryView().FindKindNames(_item.GetIndex());
        kindNames.SetNodeType(NodeType2.Type0);
        _reader.Skip();
    }

    /// <summary>
    /// Reads shadow settings: a preset, properties, a shape block, a frame container and extension
    /// data. The element name is checked before any reading.
    /// </summary>
    private void ReadSetting(XmlReader _reader, ChartShadow _shadow, ChartSeries _series, ItemRegistry _registry) {
        if (_reader == null) {
            throw new ArgumentNullException(Module.Decode("", 2));
        } else if (_shadow == null) {
            throw new ArgumentNullException(Module.Decode("", 2));
        } else if (_reader.LocalName != Module.Decode("", 2)) {
            throw new XmlException(Module.Decode("", 2));
        }

        // Captured before Read, because after Read the flag would describe the following node.
        bool isEmpty = _reader.IsEmptyElement;
        _reader.Read();
        // The package serializer is passed on to the properties and block readers for nested
        // content.
        XmlDocumentReader documentReader = _series.GetDocument().GetPackage().Serializer;
        if (!isEmpty) {
            while (_reader.NodeType != XmlNodeType.EndElement) {
                if (_reader.NodeType != XmlNodeType.Element) {
                    _reader.Skip();
                    continue;
                }

                string key = _reader.LocalName;
                if (key == null) {
                    _reader.Skip();
                } else if (key == Module.Decode("", 2)) {
                    string preset = XmlHelper.ReadAttributeText(_reader);
                    // The preset text is parsed by the preset registry and cast through
                    // PresetValue to ChannelInfo.
                    _shadow.SetPreset((ChannelInfo)(PresetValue)PresetRegistry.Instance.Parse(preset));
                } else if (key == Module.Decode("", 2)) {
                    ReadProperties(_reader, _shadow, documentReader);
                } else if (key == Module.Decode("", 2)) {
                    // A shape node that is not an IDocumentNode arrives as null, and ReadBlock
                    // then throws ArgumentNullException.
                    IDocumentNode node = _shadow.GetShapeNode() as IDocumentNode;
                    ReadBlock(_reader, node, documentReader);
                } else if (key == Module.Decode("", 2)) {
                    ChartFrameCore frame = _shadow.GetFrame();
                    // The frame's fill source gets the same `as IFillHost` treatment as in
                    // ReadEntity.
                    ResolvedServices services = new ResolvedServices(frame.GetFirstSource(), frame.GetSecondSource(), frame.GetFillSource() as IFillHost);
                    DocumentPackage package = _series.GetDocument().GetPackage();
                    XmlHelper.ReadContainer(_reader, services, package, _registry);
                } else if (key == Module.Decode("", 2)) {
                    // The whole child is copied into a stream and stored on the shadow as is.
                    Stream data = XmlElementReaderBase.CopyToStream(_reader);
                    _shadow.SetExtensionData(data);
                } else {
                    _reader.Skip();
                }
            }
        }

        _reader.Read();
    }
}
