/*
 * Reads page-setup properties and format flags for a worksheet. ReadSection, ReadGroup and
 * ReadProperties share a child walk. Each returns to the element and stops on an empty element,
 * then steps into the first child and loops until the end tag, skipping each child after handling
 * it. ReadAliasedAttribute, ReadDoubleValues and ReadBooleanFlags read only the current element's
 * attributes. Values go either to the worksheet's CellBuilder, cast to PageSetup for some setters,
 * or to a CellFormat5.
 */
using System;
using System.Xml;

internal partial class SpreadsheetXmlReader : ProxyWrapper
{
    /// <summary>
    /// A known value is replaced by its entry in attributeAliases. An unknown value is replaced by
    /// a fixed fallback, so the raw attribute text itself is never stored.
    /// </summary>
    private void ReadAliasedAttribute(XmlReader reader, CellFormat5 format)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 6));

        if (format == null)
            throw new ArgumentNullException(Module.Decode("", 6));

        if (reader.AttributeCount == 0)
            return;

        if (reader.MoveToAttribute(Module.Decode("", 6), Module.Decode("", 6)))
        {
            string value = reader.Value;
            if (attributeAliases.Contains(value))
                value = (string)attributeAliases[value];
            else
                value = Module.Decode("", 6);
            format.SetValueName(value);
        }

        // For kind 0 formats, SetHasValue(false) runs even when a value name was just set.
        if (format.GetKind() == 0)
            format.SetHasValue(false);

        reader.MoveToElement();
    }

    /// <summary>
    /// Reads four optional double attributes into margins, zoom and scale. An absent attribute
    /// keeps the current value, and a malformed one makes XmlConvert throw FormatException.
    /// </summary>
    private void ReadDoubleValues(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 10));

        if (worksheet == null)
            throw new ArgumentNullException(Module.Decode("", 10));

        CellBuilder setup = worksheet.GetClipperAccess();

        if (reader.MoveToAttribute(Module.Decode("", 10), Module.Decode("", 10)))
            ((PageSetup)setup).SetBottomMargin(XmlConvert.ToDouble(reader.Value));

        if (reader.MoveToAttribute(Module.Decode("", 10), Module.Decode("", 10)))
            ((PageSetup)setup).SetTopMargin(XmlConvert.ToDouble(reader.Value));

        if (reader.MoveToAttribute(Module.Decode("", 10), Module.Decode("", 10)))
            ((PageSetup)setup).SetZoom(XmlConvert.ToDouble(reader.Value));

        if (reader.MoveToAttribute(Module.Decode("", 10), Module.Decode("", 10)))
            ((PageSetup)setup).SetPageScale(XmlConvert.ToDouble(reader.Value));
    }

    /// <summary>
    /// Sends header/footer children, layout children and margin children to their readers. The
    /// tests are separate ifs, and the trailing Skip advances the loop.
    /// </summary>
    private void ReadSection(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 0));

        if (worksheet == null)
            throw new ArgumentNullException(Module.Decode("", 0));

        reader.MoveToElement();
        if (reader.IsEmptyElement)
            return;

        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if ((reader.LocalName == Module.Decode("", 0) || reader.LocalName == Module.Decode("", 0))
                && reader.NamespaceURI == Module.Decode("", 0))
                ReadHeaderFooter(reader, worksheet);

            if (reader.LocalName == Module.Decode("", 0) && reader.NamespaceURI == Module.Decode("", 0))
                ReadPageLayout(reader, worksheet);

            if (reader.LocalName == Module.Decode("", 0) && reader.NamespaceURI == Module.Decode("", 0))
                ReadDoubleValues(reader, worksheet);

            reader.Skip();
        }
    }

    /// <summary>
    /// Every matching child goes to ReadColumnRanges, and every child is skipped afterwards.
    /// </summary>
    private void ReadGroup(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 6));

        if (worksheet == null)
            throw new ArgumentNullException(Module.Decode("", 6));

        reader.MoveToElement();
        if (reader.IsEmptyElement)
            return;

        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == Module.Decode("", 6) && reader.NamespaceURI == Module.Decode("", 6))
                ReadColumnRanges(reader, worksheet);

            reader.Skip();
        }
    }

    private void ReadProperties(XmlReader reader, Worksheet worksheet)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 7));

        if (worksheet == null)
            throw new ArgumentNullException(Module.Decode("", 7));

        reader.MoveToElement();
        if (reader.IsEmptyElement)
            return;

        reader.Read();
        CellBuilder setup = worksheet.GetClipperAccess();
        ((PageSetup)setup).Pen(PaperSizeKind.Default);

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                // This branch advances with Read rather than Skip and lands on the node after the
                // text, normally the child's end tag. The loop-end Skip then moves past that node.
                reader.Read();
                setup.SetPaperKind(XmlConvert.ToInt32(reader.Value));
                reader.Read();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                setup.Level(XmlConvert.ToInt32(reader.Value));
                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                ((PageSetup)setup).Pen((PaperSizeKind)XmlConvert.ToInt16(reader.Value));
                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                setup.SetFitWidth(XmlConvert.ToInt32(reader.Value));
                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                setup.SetFitHeight(XmlConvert.ToInt32(reader.Value));
                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                setup.Step = XmlConvert.ToInt32(reader.Value);
                reader.Skip();
            }

            // This child and the next three are presence-only flags: finding the element is enough
            // to set the value.
            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
                setup.SetGridlines(true);

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
                setup.ShowTitle = true;

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
                setup.IsLinked = true;

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
                setup.SetBlackAndWhite(true);

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                // The enum value is the text's index in MarkerNames, so the third name gives 2.
                // Text not in the table leaves Gradient unchanged.
                int markerIndex = Array.IndexOf<string>(DocumentXmlWriter.MarkerNames, reader.Value);
                if (markerIndex != -1)
                    ((PageSetup)setup).Gradient = (FillMode2)markerIndex;
                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
            {
                reader.Read();
                // DataKindNames maps the same way, and an unknown name leaves Pattern unchanged.
                int kindIndex = Array.IndexOf<string>(DocumentXmlWriter.DataKindNames, reader.Value);
                if (kindIndex != -1)
                    ((PageSetup)setup).Pattern = (ConfigMode)kindIndex;
                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 7) && reader.NamespaceURI == Module.Decode("", 7))
                ((PageSetup)worksheet.GetClipperAccess()).Brush(ProtectionKind.Active);

            reader.Skip();
        }
    }

    private void ReadBooleanFlags(XmlReader reader, CellFormat5 format)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 15));

        if (format == null)
            throw new ArgumentNullException(Module.Decode("", 15));

        if (reader.AttributeCount == 0)
            return;

        // HasFlags is set as soon as any attribute exists. For kind 0 formats it is cleared again
        // at the end, while the two flag values stay written.
        format.SetHasFlags(true);

        if (reader.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15)))
            format.SetPrimaryFlag(XmlConvert.ToBoolean(reader.Value));

        if (reader.MoveToAttribute(Module.Decode("", 15), Module.Decode("", 15)))
            format.SetSecondaryFlag(XmlConvert.ToBoolean(reader.Value));

        reader.MoveToElement();

        if (format.GetKind() == 0)
            format.SetHasFlags(false);
    }
}
