/*
 * Reads spreadsheet XML into worksheet objects: drawing containers, boolean option attributes,
 * relationship lists, column definitions and embedded parts. Each reader method checks its
 * arguments, confirms the reader sits on the element it expects, then walks the children in a loop
 * that ends at the matching end tag, skipping non-element nodes and handing known names to other
 * readers. ReadDocument fills an ItemRegistry with one descriptor per child element.
 * ReadEmbeddedPart takes such a registry and passes it on to the content handler it picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

internal partial class XmlDocumentReader
{
    /// <summary>
    /// Builds a CaptureBuffer tied to the sheet's owner and drawing collection, and fills it from
    /// up to three kinds of child element. Unknown children are skipped rather than rejected. The
    /// buffer is added to the sheet's drawings only after the end tag has been consumed, so a parse
    /// error partway through leaves it out of the sheet.
    /// </summary>
    private ChartLayoutCore ReadObject(XmlReader reader, Worksheet sheet, string path, List<string> names, Dictionary<string, object> cache)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        if (sheet == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        if (names == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        if (reader.LocalName != Module.Decode("", 17))
        {
            throw new XmlException(Module.Decode("", 17));
        }

        // Steps off the start tag onto the first child; the loop below then stops at this
        // element's end tag.
        reader.Read();
        CaptureBuffer buffer = new CaptureBuffer(sheet.Owner(), (object)sheet.Drawings());
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;
            if (name == null)
            {
                reader.Skip();
            }
            else if (name == Module.Decode("", 17))
            {
                this.ReadBody(reader, (ChartLayoutCore)buffer);
            }
            else if (name == Module.Decode("", 17))
            {
                // This branch takes its relations and package from the sheet's comments writer,
                // not from the caller.
                CommentsWriter commentsWriter = sheet.GetCommentsWriter();
                ItemRegistry relations = commentsWriter.CommentRelations();
                DocumentPackage package = commentsWriter.PackageContext();
                this.ReadStoredNode(reader, buffer, relations, path, package, names, cache);
            }
            else if (name == Module.Decode("", 17))
            {
                this.CaptureNode(reader, (ChartLayoutCore)buffer);
            }
            else
            {
                reader.Skip();
            }
        }

        // Consumes the end tag so the caller's loop resumes at the next sibling.
        reader.Read();
        sheet.Drawings().Add(buffer);
        return buffer;
    }

    /// <summary>
    /// Unlike ReadObject, an unrecognised child element here raises an XmlException instead of
    /// being skipped.
    /// </summary>
    private void ReadBody(XmlReader reader, ChartLayoutCore layout)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (layout == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (reader.LocalName != Module.Decode("", 9))
        {
            throw new XmlException(Module.Decode("", 9));
        }

        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }

            string name = reader.LocalName;
            if (name == null)
            {
                throw new XmlException(Module.Decode("", 9));
            }

            if (name == Module.Decode("", 9))
            {
                ReadTextContent(reader, (IDeepCopyable)layout);
            }
            else if (name == Module.Decode("", 9))
            {
                SkipUnknownElement(reader, layout);
            }
            else
            {
                throw new XmlException(Module.Decode("", 9));
            }
        }

        // Moves past the end tag, leaving the reader on the next sibling.
        reader.Read();
    }

    private void ReadFlagAttributes(XmlReader reader, CellBuilder builder)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        if (builder == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }

        if (reader.LocalName != Module.Decode("", 2))
        {
            throw new XmlException(Module.Decode("", 2));
        }

        // Each of the four options defaults to false when its attribute is absent;
        // XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" and throws on anything
        // else.
        builder.SetFirstOption(reader.MoveToAttribute(Module.Decode("", 2)) ? XmlConvert.ToBoolean(reader.Value) : false);
        builder.SetSecondOption(reader.MoveToAttribute(Module.Decode("", 2)) ? XmlConvert.ToBoolean(reader.Value) : false);
        builder.SetThirdOption(reader.MoveToAttribute(Module.Decode("", 2)) ? XmlConvert.ToBoolean(reader.Value) : false);
        builder.SetFourthOption(reader.MoveToAttribute(Module.Decode("", 2)) ? XmlConvert.ToBoolean(reader.Value) : false);
        // Read from an attribute position moves on to the node after the element, so any children
        // of this element are not read separately.
        reader.Read();
    }

    private void ReadBoolValue(XmlReader reader, BoolTarget target)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        if (target == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }

        // This compares the qualified Name, prefix included, whereas most of the other readers
        // compare LocalName.
        if (reader.NodeType != XmlNodeType.Element || reader.Name != Module.Decode("", 9))
        {
            throw new XmlException(Module.Decode("", 9));
        }

        // Each setter runs only when its attribute is present, so the target keeps its earlier
        // value for a missing attribute. The reader is not advanced: it may be left on an
        // attribute, and the caller must move on.
        if (reader.MoveToAttribute(Module.Decode("", 9)))
        {
            target.SetAlternateValue(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 9)))
        {
            target.SetValue(XmlConvert.ToBoolean(reader.Value));
        }
    }

    /// <summary>
    /// Turns one relationship-style element into a Descriptor keyed by its id. Missing attributes
    /// leave id, target and type null and external false.
    /// </summary>
    private static void ReadNamedValue(XmlReader reader, ItemRegistry registry)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 15));
        }

        if (registry == null)
        {
            throw new ArgumentNullException(Module.Decode("", 15));
        }

        string id = null;
        string target = null;
        string type = null;
        bool external = false;
        if (reader.MoveToAttribute(Module.Decode("", 15)))
        {
            id = reader.Value;
        }

        if (reader.MoveToAttribute(Module.Decode("", 15)))
        {
            target = reader.Value;
        }

        if (reader.MoveToAttribute(Module.Decode("", 15)))
        {
            type = reader.Value;
        }

        if (reader.MoveToAttribute(Module.Decode("", 15)))
        {
            // External is true only when the attribute's text exactly equals this one string; any
            // other value counts as false.
            external = reader.Value == Module.Decode("", 15);
        }

        Descriptor descriptor = new Descriptor(type, target, external);
        registry.Add(id, descriptor);
    }

    public ItemRegistry ReadDocument(XmlReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }

        ItemRegistry registry = new ItemRegistry();
        // Skips leading non-element nodes, such as the XML declaration and whitespace, to reach
        // the root element.
        while (reader.NodeType != XmlNodeType.Element)
        {
            reader.Read();
        }

        if (reader.Name != Module.Decode("", 1))
        {
            throw new XmlException(Module.Decode("", 1) + reader.Name);
        }

        reader.Read();
        // Every child element must carry the same expected name, or the read fails. Whitespace and
        // other non-element nodes just fall through to reader.Read.
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.Name != Module.Decode("", 1))
                {
                    throw new XmlException(Module.Decode("", 1) + reader.Value);
                }

                ReadNamedValue(reader, registry);
            }

            // After ReadNamedValue the reader may be on an attribute; Read moves it to the node
            // after that element.
            reader.Read();
        }

        // The root's end tag is not consumed; the reader is left on it.
        return registry;
    }

    private int ReadTypedValue(XmlReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 18));
        }

        if (reader.LocalName != Module.Decode("", 18))
        {
            throw new XmlException(Module.Decode("", 18));
        }

        DisplayOptions2 options = documentContext.GetDisplayOptions();
        // Finds the matching element as a SortedIntMap, then returns the position reported for it
        // by the document's display options.
        SortedIntMap map = this.FindElement(reader, Module.Decode("", 18));
        return options.IndexOf((object)map, false);
    }

    private void ReadColumns(XmlReader reader, Worksheet sheet, ArrayList styleMap)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        if (sheet == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        if (styleMap == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }

        if (reader.LocalName != Module.Decode("", 4))
        {
            throw new XmlException(Module.Decode("", 4));
        }

        // Column numbers in the XML start at 1, so GetSnapshot gets columnIndex - 1. Without an
        // index attribute, columnIndex stays 0.
        int columnIndex = 0;
        int styleIndex = documentContext.DefaultStyleIndex();
        // The width defaults to the sheet's current value and is replaced only when a width
        // attribute is present.
        int width = sheet.GetCurrentIndex();
        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            columnIndex = XmlConvert.ToInt32(reader.Value);
        }

        BinaryTableReader column = sheet.GetSnapshot(columnIndex - 1, true);
        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetEncrypted(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetSigned(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetCompressed(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetLevel(XmlConvert.ToUInt16(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            double value = XmlConvert.ToDouble(reader.Value);
            // Widths above 409.5 are capped before being scaled by 20: 15 becomes 300, and 500
            // becomes 409.5 and then 8190, which still fits the ushort that SetMaxSize takes.
            if (value > 409.5)
            {
                value = 409.5;
            }

            width = (int)(value * 20d);
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            // The attribute is an index into styleMap, which maps the file's style numbers to
            // internal section indexes. Without the attribute, the document's default style index
            // is used.
            styleIndex = (int)styleMap[XmlConvert.ToInt32(reader.Value)];
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetPacked(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetTagged(XmlConvert.ToBoolean(reader.Value));
        }

        if (reader.MoveToAttribute(Module.Decode("", 4)))
        {
            column.SetReadOnly(XmlConvert.ToBoolean(reader.Value));
        }

        column.SetSectionIndex((ushort)styleIndex);
        column.SetMaxSize((ushort)width);
        // A negative FirstColumn means no column has been recorded yet, so the first column read
        // sets both bounds. Columns 5 then 2 give first 2 and last 5.
        if (sheet.FirstColumn() < 0 || sheet.FirstColumn() > columnIndex)
        {
            sheet.SetFirstColumn(columnIndex);
        }

        if (sheet.LastColumn() < columnIndex)
        {
            sheet.SetLastColumn(columnIndex);
        }

        // Returns from the attributes to the element itself, because IsEmptyElement is only
        // meaningful there.
        reader.MoveToElement();
        if (reader.IsEmptyElement)
        {
            // In both this early return and the end of the loop below, the reader is left on this
            // element or its end tag, not past it, so the caller must advance.
            return;
        }

        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == Module.Decode("", 4))
            {
                ReadItems(reader, sheet, styleMap);
            }

            // Skip runs after every child, including ones already passed to ReadItems.
            reader.Skip();
        }
    }

    /// <summary>
    /// Looks up the layout by name, using the attribute value minus its first character, and skips
    /// the whole element when no layout matches.
    /// </summary>
    private void ReadEmbeddedPart(XmlReader reader, Dictionary<string, ChartLayoutCore> layouts, ItemRegistry registry, string path)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        if (layouts == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        if (path == null || path.Length == 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 17));
        }

        if (!reader.MoveToAttribute(Module.Decode("", 17)))
        {
            throw new XmlException();
        }

        string name = InteropHelpers.TrimFirstCharacter(reader.Value);
        ChartLayoutCore layout;
        if (!layouts.TryGetValue(name, out layout))
        {
            reader.Skip();
            return;
        }

        // An explicit kind attribute takes precedence; otherwise the kind comes from the layout's
        // current content. A kind with no registered handler is an error.
        int kind;
        if (reader.MoveToAttribute(Module.Decode("", 17)))
        {
            kind = int.Parse(reader.Value);
        }
        else
        {
            kind = layout.GetContent().Kind();
        }

        XmlElementReaderBase handler;
        if (!entries.TryGetValue(kind, out handler))
        {
            throw new XmlException();
        }

        reader.MoveToElement();
        // Copies the element's whole subtree into a UTF-8 memory buffer so that it can be parsed
        // twice. WriteNode also moves the caller's reader past the element.
        MemoryStream buffer = new MemoryStream();
        XmlWriter writer = new XmlTextWriter((Stream)buffer, Encoding.UTF8);
        writer.WriteNode(reader, false);
        writer.Flush();
        buffer.Position = 0L;
        reader = new XmlTextReader((Stream)buffer);
        reader.Read();
        // If the specific handler accepts the content, parsing ends here; false falls through to
        // the generic fragment handler.
        if (handler.ReadContent(reader, layout, registry, path))
        {
            return;
        }

        handler = new XmlFragmentHandler();
        // Rewinds the buffer and parses the same copy again with a fresh reader.
        buffer.Position = 0L;
        reader = new XmlTextReader((Stream)buffer);
        reader.Read();
        int index = layout.GetIndex();
        Stream data = layout.GetDataStream();
        // The fallback works on a new ChartLayoutCore that shares the original's owner and target
        // proxy. The original's index and data stream are carried over, and the new layout is
        // marked loaded, before the fragment handler reads into it.
        layout = new ChartLayoutCore(layout.Owner(), (object)((ProxyWrapper)layout).GetTargetProxy());
        layout.SetLoaded(true);
        layout.SetDataStream(data);
        layout.SetIndex(index);
        handler.ReadContent(reader, layout, registry, path);
    }
}
