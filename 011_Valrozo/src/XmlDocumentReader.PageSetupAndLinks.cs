/*
 * Reads page setup text, range lists, hyperlinks, list entry options and the sheet's comment and
 * VML relationship references. Each reader checks its arguments, reads attributes in a fixed
 * order, and then skips or reads past its element so the calling loop can continue. For
 * hyperlinks, ReadEntryBlock takes the sheet's hyperlink collection and relationship registry and
 * calls ReadReferenceContent for each matching child. ReadReferenceContent resolves a relationship
 * id into a target, classifies the link type, and removes that id from the registry.
 * ReadOptionNodes and ReadSectionHeader rely on their per-child helpers to move the reader
 * forward.
 */
using System;
using System.Collections.Generic;
using System.Xml;

internal partial class XmlDocumentReader
{
    private void ReadFieldValues(XmlReader reader, PageSetup pageSetup)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (pageSetup == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (reader.LocalName != Module.Decode("", 5))
        {
            throw new System.Xml.XmlException(Module.Decode("", 5));
        }
        // An empty element is consumed and leaves the page setup unchanged.
        if (reader.IsEmptyElement)
        {
            reader.Read();
            return;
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
                reader.Skip();
            }
            else if (name == Module.Decode("", 5))
            {
                // ReadElementContentAsString also moves past the child, so no Skip follows. If a
                // child appears twice, the later value is the one kept.
                pageSetup.Text(reader.ReadElementContentAsString());
            }
            else if (name == Module.Decode("", 5))
            {
                pageSetup.SetHeaderText(reader.ReadElementContentAsString());
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    private void ReadRangeInfo(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 18));
        }
        if (worksheet == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 18));
        }
        // Steps into the content directly; the element name is not checked here.
        reader.Read();
        ItemCollection6 items = worksheet.GetClipper();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == "Index")
            {
                int first;
                if (reader.MoveToAttribute("Index"))
                {
                    // The first value is parsed as Int32 and then cast to ushort, so 65536 becomes
                    // 0. The other two are parsed as UInt16, which throws OverflowException above
                    // 65535. Any missing value is 0.
                    first = System.Xml.XmlConvert.ToInt32(reader.Value);
                }
                else
                {
                    first = 0;
                }
                int row;
                if (reader.MoveToAttribute("Row"))
                {
                    row = (int) System.Xml.XmlConvert.ToUInt16(reader.Value);
                }
                else
                {
                    row = 0;
                }
                int last;
                if (reader.MoveToAttribute(Module.Decode("", 18)))
                {
                    last = (int) System.Xml.XmlConvert.ToUInt16(reader.Value);
                }
                else
                {
                    last = 0;
                }
                RangeListRecord.RangeEntry entry = new RangeListRecord.RangeEntry((ushort) first, (ushort) row, (ushort) last);
                RangeReference reference = new RangeReference(worksheet.Owner(), (object) worksheet, entry);
                // The presence of this attribute sets the reference kind, whatever its value is.
                if (reader.MoveToAttribute(Module.Decode("", 18)))
                {
                    reference.Kind(NodeKind.b);
                }
                items.AppendItem(reference);
            }
            // Every child is skipped, including the ones handled above. The Skip after the loop
            // then passes the parent's closing tag.
            reader.Skip();
        }
        reader.Skip();
    }

    private void ReadReferenceContent(XmlReader reader, Worksheet worksheet, HyperlinkCollection hyperlinks, ItemRegistry relationships)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 12));
        }
        if (worksheet == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 12));
        }
        Hyperlink hyperlink = new Hyperlink(this.documentContext.Owner(), (object) hyperlinks);
        string tooltip = string.Empty;
        if (reader.MoveToAttribute(Module.Decode("", 12)))
        {
            // The parsed bounds are zero-based and the sheet methods are one-based. For example,
            // top 0 and left 2 give row 1, column 3. Location is taken from the top-left cell of
            // that range.
            Bounds bounds = this.ParseArea(reader.Value);
            CellRange range = worksheet.GetRangeByBounds(bounds.Top + 1, bounds.Left + 1, bounds.Bottom + 1, bounds.Right + 1);
            hyperlink.Range = range;
            range = worksheet.GetRangeByPoint(bounds.Top + 1, bounds.Left + 1);
            hyperlink.Location = range.GetNumberFormat();
        }
        if (reader.MoveToAttribute(Module.Decode("", 12)))
        {
            hyperlink.Address = reader.Value;
        }
        if (reader.MoveToAttribute(Module.Decode("", 12)))
        {
            tooltip = reader.Value;
        }
        // The relationship id attribute is looked up by local name and namespace.
        if (reader.MoveToAttribute("Index", "Excel"))
        {
            string relationshipId = reader.Value;
            Descriptor descriptor = relationships.d(relationshipId);
            // The relationship key is unescaped first, so escaped characters are compared in plain
            // form.
            string target = Uri.UnescapeDataString(descriptor.Key);
            if (target.StartsWith(Module.Decode("", 12)))
            {
                // Removes the matched prefix so that the following checks see the rest of the
                // target.
                target = target.Remove(0, Module.Decode("", 12).Length);
            }
            if (target.StartsWith(Module.Decode("", 12)))
            {
                hyperlink.LinkType = AlignmentKind2.d;
            }
            else if (target.StartsWith(Module.Decode("", 12)) || target.IndexOf(Module.Decode("", 12)) != -1)
            {
                hyperlink.LinkType = AlignmentKind2.b;
            }
            else
            {
                hyperlink.LinkType = AlignmentKind2.c;
            }
            hyperlink.ApplyTarget(target, false);
            hyperlink.SetTooltip(tooltip);
            // The used relationship id is removed from the registry after the hyperlink takes its
            // target.
            relationships.Remove(relationshipId);
        }
        else
        {
            // Without a relationship, the tooltip text is used as the target.
            hyperlink.LinkType = AlignmentKind2.e;
            hyperlink.ApplyTarget(tooltip, false);
        }
        // Falls back to this attribute only when the reference above did not set a Location.
        if (hyperlink.Location == string.Empty && reader.MoveToAttribute(Module.Decode("", 12)))
        {
            hyperlink.Location = reader.Value;
        }
        // The reader is left on an attribute; the caller's Skip moves past the element.
        hyperlinks.AddHyperlink(hyperlink);
    }

    private void ReadEntryBlock(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 13));
        }
        if (worksheet == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 13));
        }
        HyperlinkCollection hyperlinks = worksheet.CreateCellEditor();
        ItemRegistry relationships = worksheet.GetCommentsWriter().DrawingRelations();
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // Only matching children become hyperlinks, but every child is skipped afterwards.
            if (reader.LocalName == "Table")
            {
                this.ReadReferenceContent(reader, worksheet, hyperlinks, relationships);
            }
            reader.Skip();
        }
        reader.Skip();
    }

    private void ReadOptionNodes(XmlReader reader, IListEntries entries, Document2 document)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        if (entries == null)
        {
            throw new ArgumentNullException(Module.Decode("", 8));
        }
        if (reader.LocalName != Module.Decode("", 8))
        {
            throw new System.Xml.XmlException();
        }
        if (reader.MoveToAttribute(Module.Decode("", 8)))
        {
            // The value's position in the name table becomes the mode. An unknown value gives -1,
            // which is cast to Tone.
            entries.Mode = (Tone) Array.IndexOf<string>(XmlValueNames.ak, reader.Value);
        }
        if (reader.MoveToAttribute(Module.Decode("", 8)))
        {
            entries.Pinned = System.Xml.XmlConvert.ToBoolean(reader.Value);
        }
        if (reader.MoveToAttribute(Module.Decode("", 8)))
        {
            // Visible and Enabled store the inverse of their attributes.
            entries.Visible = !System.Xml.XmlConvert.ToBoolean(reader.Value);
        }
        if (reader.MoveToAttribute(Module.Decode("", 8)))
        {
            entries.Enabled = !System.Xml.XmlConvert.ToBoolean(reader.Value);
        }
        reader.MoveToElement();
        IList<IDisplayTarget> targets = entries.Entries;
        // The entry list is fetched before the empty check, and an empty element changes no
        // entries.
        if (reader.IsEmptyElement)
        {
            reader.Read();
            return;
        }
        reader.Read();
        int index = 0;
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
                continue;
            }
            string name = reader.LocalName;
            if (name != null && name == Module.Decode("", 8))
            {
                OwnerKey key = new OwnerKey();
                this.ReadAttributes(reader, document, key);
                // Entries are replaced by position, so the list must already have a slot for each
                // matching child. ReadAttributes must move the reader past the child, or this loop
                // does not advance.
                targets[index] = (IDisplayTarget) key;
                index++;
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
    }

    private void ReadSectionHeader(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 8));
        }
        if (worksheet == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 8));
        }
        if (reader.LocalName != Module.Decode("", 8))
        {
            throw new System.Xml.XmlException();
        }
        if (reader.IsEmptyElement)
        {
            reader.Read();
            return;
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == Module.Decode("", 8))
            {
                // ReadFlagAttributes must move the reader forward, because this branch does not
                // read past the child itself.
                this.ReadFlagAttributes(reader, worksheet);
            }
            else
            {
                reader.Read();
            }
        }
        reader.Read();
    }

    private void ReadBooleanFlags(XmlReader reader, BoolTarget target)
    {
        if (reader == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 7));
        }
        if (target == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 7));
        }
        // Each of the six boolean attributes is optional. The reader is not returned to the
        // element or skipped here, so the caller positions it afterwards.
        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            target.n(System.Xml.XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            target.m(System.Xml.XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            target.f(System.Xml.XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            target.h(System.Xml.XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            target.d(System.Xml.XmlConvert.ToBoolean(reader.Value));
        }
        if (reader.MoveToAttribute(Module.Decode("", 7)))
        {
            target.k(System.Xml.XmlConvert.ToBoolean(reader.Value));
        }
    }

    private void ReadNamedValue(XmlReader reader, SheetBase sheet)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        if (sheet == null)
        {
            throw new ArgumentNullException(Module.Decode("", 19));
        }
        if (reader.LocalName != Module.Decode("", 19))
        {
            throw new System.Xml.XmlException(Module.Decode("", 19));
        }
        // The relationship id attribute is required and is looked up by local name and namespace.
        if (!reader.MoveToAttribute(Module.Decode("", 19), Module.Decode("", 19)))
        {
            throw new System.Xml.XmlException(Module.Decode("", 19));
        }
        string relationId = reader.Value;
        CommentsWriter writer = sheet.GetCommentsWriter();
        // The id is registered with the comments writer for this sheet and then kept as
        // CommentsRelId.
        writer.a(sheet, relationId);
        writer.CommentsRelId = relationId;
        reader.MoveToElement();
        reader.Skip();
    }

    private void ReadAlternateValue(XmlReader reader, SheetBase sheet)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }
        if (sheet == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }
        if (reader.LocalName != Module.Decode("", 3))
        {
            throw new System.Xml.XmlException(Module.Decode("", 3));
        }
        if (!reader.MoveToAttribute(Module.Decode("", 3), Module.Decode("", 3)))
        {
            throw new System.Xml.XmlException(Module.Decode("", 3));
        }
        string relationId = reader.Value;
        CommentsWriter writer = sheet.GetCommentsWriter();
        // The id is stored as VmlRelId before being registered with the writer for this sheet.
        writer.VmlRelId = relationId;
        writer.a(sheet, relationId);
        // Returns to the element so that Skip passes the whole element.
        reader.MoveToElement();
        reader.Skip();
    }
}
