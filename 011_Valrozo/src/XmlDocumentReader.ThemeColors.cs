/*
 * Reads parts of a spreadsheet-style package from a forward-only XmlReader: theme color schemes,
 * drawing anchors, chart layouts, page breaks and offset values. Each reader method expects to
 * start on an element's start tag, walks the children until the matching end tag, dispatches on
 * the local name and skips everything else. ReadPalette locates the root theme element and hands a
 * clrScheme child to ReadColors, which fills the shared colors and namedColors fields.
 * ReadDocument checks for the drawing root and passes one layouts dictionary to both anchor
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

internal partial class XmlDocumentReader
{
    private void ReadPaletteSection(XmlReader xmlReader, Worksheet worksheet, string path)
    {
        if (worksheet == null)
            throw new ArgumentNullException("worksheet");
        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");

        // An empty element has no children or end tag, so a single Read moves past it.
        if (xmlReader.IsEmptyElement)
        {
            xmlReader.Read();
            return;
        }

        xmlReader.Read();
        while (xmlReader.NodeType != XmlNodeType.EndElement)
        {
            if (xmlReader.NodeType == XmlNodeType.Element)
            {
                switch (xmlReader.LocalName)
                {
                    case "themeElements":
                        // The handler must leave the reader beyond this element, or the loop
                        // cannot advance.
                        ReadAttributeValue(xmlReader, worksheet, path);
                        break;
                    default:
                        xmlReader.Skip();
                        break;
                }
            }
            else
                xmlReader.Skip();
        }
        // Consumes this section's end tag, so the caller resumes at the next sibling.
        xmlReader.Read();
    }

    private int ReadInt(XmlReader xmlReader)
    {
        int result;

        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");
        if (xmlReader.LocalName != "a:off")
            throw new XmlException("Invalid theme format. 'a:off' element does not exist.");
        // The reader must be on the offset element; its text content is converted to pixels by the
        // display options.
        DisplayOptions2 displayOptions = documentContext.GetDisplayOptions();
        xmlReader.Read();
        // Strips the "mm" unit suffix, so "12.5mm" is passed on as "12.5".
        string value = xmlReader.Value.Replace("mm", string.Empty);
        result = displayOptions.GetPixPerColum(value, false);
        xmlReader.Skip();
        // The first Skip passes the text node and the second passes the element's end tag.
        xmlReader.Skip();
        return result;
    }

    private SortedIntMap FindElement(XmlReader xmlReader, string name)
    {
        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");
        if (name == null || name.Length == 0)
            throw new ArgumentOutOfRangeException("name");

        SortedIntMap map = new SortedIntMap();
        // Stops on an element named name or on an end element; neither is consumed. If the reader
        // already sits on name, the returned map is empty.
        while (xmlReader.LocalName != name)
        {
            if (xmlReader.NodeType == XmlNodeType.EndElement)
                break;

            // Only item elements feed the map; all other nodes are skipped whole.
            if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.LocalName == "item")
                ReadTextContent(xmlReader, map);
            else
                xmlReader.Skip();
        }
        return map;
    }

    public List<Color> ReadColors(XmlReader r, out Dictionary<string, Color> colorByName)
    {
        List<Color> colorsByIndex = null;
        String name = null;
        Color clr = default(Color);

        if (r == null)
        {
            throw new ArgumentNullException("r");
        }

        // When called from ReadPalette with out namedColors, this parameter aliases that field, so
        // the dictionary created below is the one the namedColors.Add calls fill.
        colorByName = null;

        // Read the clrScheme elements.
        if (r.IsEmptyElement)
        {
            return null;
        }

        // Two reads step off the clrScheme start tag and past the following node before the slot
        // elements are scanned.
        r.Read();
        r.Read();
        colorsByIndex = new List<Color>();
        colorByName = new Dictionary<string, Color>();

        while (r.NodeType != XmlNodeType.EndElement)
        {
            if (r.NodeType == XmlNodeType.Element)
            {
                // Keeps the slot element's name as the dictionary key, then reads into its color
                // child.
                name = r.LocalName;

                r.Read();

                // Default theme colors to black
                clr = Color.Black;

                switch (r.LocalName)
                {
                    case "srgbClr":
                        if (r.MoveToAttribute("val"))
                        {
                            // The val attribute is parsed as a hexadecimal int and used as a
                            // packed ARGB value.
                            clr = Color.FromArgb(Int32.Parse(r.Value, System.Globalization.NumberStyles.HexNumber));
                        }
                        r.Skip();
                        break;
                    case "sysClr":
                        if (r.MoveToAttribute("lastClr"))
                        {
                            clr = Color.FromName(r.Value);
                        }
                        r.Skip();
                        break;
                }

                colorsByIndex.Add(clr);
                // Dictionary.Add throws ArgumentException if two slots share a name.
                namedColors.Add(name, clr);

                // Moves past the slot element's end tag.
                r.Skip();
            }
            else
            {
                r.Skip();
            }
        }

        // Swaps the first two entries and then the next two: read order A, B, C, D becomes B, A,
        // D, C. Fewer than four colors make Reverse throw ArgumentException.
        colorsByIndex.Reverse(0, 2);
        colorsByIndex.Reverse(2, 2);

        // After the swaps index 1 holds the first color read and index 3 the third, so in the
        // example bg1 is A and tx1 is C.
        namedColors.Add("bg1", colorsByIndex[1]);
        namedColors.Add("tx1", colorsByIndex[3]);

        return colorsByIndex;
    }

    public List<Color> ReadPalette(XmlReader xmlReader)
    {
        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");

        // Advances past the declaration and other leading non-element nodes to the first element.
        while (xmlReader.NodeType != XmlNodeType.Element)
            xmlReader.Read();

        if (xmlReader.LocalName != "theme")
            throw new XmlException("Invalid theme format. 'theme' element does not exist.");

        // An empty theme returns null and leaves the colors field unchanged.
        if (xmlReader.IsEmptyElement)
            return null;

        xmlReader.Read();
        while (xmlReader.NodeType != XmlNodeType.EndElement)
        {
            // Only direct children of theme named clrScheme are read; the Skip below then passes
            // that scheme's end tag or any other child.
            if (xmlReader.LocalName == "clrScheme")
                colors = ReadColors(xmlReader, out namedColors);
            xmlReader.Skip();
        }
        return colors;
    }

    private void ReadElement(XmlReader xmlReader, SheetBase parentObject, string path, List<String> sharedStrings, Dictionary<String, Object> attributeHandling)
    {
        String flags = null;
        Rectangle bounds = new Rectangle();
        Rectangle paddings = new Rectangle();
        ChartLayoutCore rel = null;
        MemoryStream shape = null;
        // Stays (-1, -1) unless an xfrm child is read.
        Size region = new Size(-1, -1);

        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");
        if (parentObject == null)
            throw new ArgumentNullException("parentObject");
        if (sharedStrings == null)
            throw new ArgumentNullException("sharedStrings");

        // Flags is optional and stays null when the attribute is absent.
        if (xmlReader.MoveToAttribute("flags"))
            flags = xmlReader.Value;
        xmlReader.Read();

        while (xmlReader.NodeType != XmlNodeType.EndElement)
        {
            if (xmlReader.NodeType == XmlNodeType.Element)
            {
                // Each case that sets rel replaces the previous value, so the last matching child
                // decides which layout receives bounds, flags and content.
                switch (xmlReader.LocalName)
                {
                    case "a:graphicFrame":
                        bounds = ReadBounds(xmlReader);
                        break;
                    case "content":
                        paddings = ReadBounds(xmlReader);
                        break;
                    case "xfrm":
                        region = ReadSize(xmlReader);
                        break;
                    case "off":
                        rel = ReadObject(xmlReader, parentObject as Worksheet, path, sharedStrings, attributeHandling);
                        break;
                    case "ext":
                        xmlReader.Skip();
                        break;
                    case "graphic":
                        rel = ReadDocument(xmlReader, parentObject, ref shape);
                        break;
                    case "padding":
                        shape = CopyNodeToStream(xmlReader);
                        // If the copied XML yields a layout, the raw stream is dropped; otherwise
                        // a new empty layout is added to the container and keeps the raw stream as
                        // content.
                        rel = ExtractFromXml(shape, parentObject as Worksheet, path);
                        if (rel != null)
                        {
                            shape = null;
                        }
                        else
                        {
                            rel = new ChartLayoutCore(parentObject.Owner(), parentObject.GetContainer());
                            ((ContainerNode)parentObject.GetContainer()).AddChild(rel);
                        }
                        break;
                    default:
                        // Unrecognized children are kept as raw XML; each one adds its own layout
                        // to the container, and only the last is kept in rel.
                        shape = CopyNodeToStream(xmlReader);
                        rel = new ChartLayoutCore(parentObject.Owner(), parentObject.GetContainer());
                        ((ContainerNode)parentObject.GetContainer()).AddChild(rel);
                        break;
                }
            }
            else
                xmlReader.Skip();
        }

        // Consumes this element's end tag.
        xmlReader.Read();
        if (rel != null)
            ApplyLayout(rel, bounds, paddings, region);
        ApplyFlags(rel, flags);
        rel.SetContent(shape);
    }

    private string ReadAttribute(XmlReader xmlReader, string name)
    {
        string value = null;

        // Returns null when the attribute is absent; if it is found, the reader is left on the
        // attribute node.
        if (xmlReader.MoveToAttribute(name))
            value = xmlReader.Value;
        return value;
    }

    private void ReadRgbValue(XmlReader xmlReader, Worksheet worksheet)
    {
        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");
        if (worksheet == null)
            throw new ArgumentNullException("worksheet");

        xmlReader.Read();
        // Each brk child becomes an entry in the worksheet's page break list.
        PageBreakList breaks = worksheet.GetPageBreaks();

        while (xmlReader.NodeType != XmlNodeType.EndElement)
        {
            if (xmlReader.LocalName == "brk")
            {
                // Missing id, min or max attributes default to 0; the casts to ushort keep only
                // the low 16 bits, so 70000 becomes 4464.
                int start = xmlReader.MoveToAttribute("id") ? XmlConvert.ToInt32(xmlReader.Value) : 0;
                int first = xmlReader.MoveToAttribute("min") ? XmlConvert.ToInt32(xmlReader.Value) : 0;
                int last = xmlReader.MoveToAttribute("max") ? XmlConvert.ToInt32(xmlReader.Value) : 0;

                RangeTableRecord.RangeEntry entry = new RangeTableRecord.RangeEntry((ushort)start, (ushort)first, (ushort)last);
                CellRangeObject pageBreak = new CellRangeObject(worksheet.Owner(), worksheet, entry);
                // Any man attribute marks the break as manual, whatever its value.
                if (xmlReader.MoveToAttribute("man"))
                    pageBreak.Kind = NodeKind.Manual;
                breaks.Add(pageBreak);
            }
            xmlReader.Skip();
        }
        // Moves past the container's end tag.
        xmlReader.Skip();
    }

    public void ReadDocument(XmlReader xmlReader, SheetBase sheet, ItemRegistry registry, string path)
    {
        if (xmlReader == null)
            throw new ArgumentNullException("xmlReader");
        if (sheet == null)
            throw new ArgumentNullException("sheet");

        xmlReader.Read();
        // Stops on the first element, or at None when the input ends first.
        while (xmlReader.NodeType != XmlNodeType.Element)
        {
            xmlReader.Read();
            if (xmlReader.NodeType == XmlNodeType.None)
                break;
        }

        // Compares the qualified name, so the root must carry the xdr prefix.
        if (xmlReader.Name != "xdr:wsDr")
            throw new XmlException("Invalid drawing format. 'xdr:wsDr' element does not exist.");

        xmlReader.Read();
        // Both anchor handlers receive this same dictionary, so layouts registered by one are
        // visible to the other.
        Dictionary<string, ChartLayoutCore> layouts = new Dictionary<string, ChartLayoutCore>();

        // The EOF check ends the loop on truncated input; the root's end tag is not consumed.
        while (xmlReader.NodeType != XmlNodeType.EndElement && !xmlReader.EOF)
        {
            if (xmlReader.NodeType == XmlNodeType.Element)
            {
                switch (xmlReader.LocalName)
                {
                    case "twoCellAnchor":
                        ReadElementValue(xmlReader, sheet, layouts);
                        break;
                    case "oneCellAnchor":
                        ReadEmbeddedPart(xmlReader, layouts, registry, path);
                        break;
                    default:
                        xmlReader.Skip();
                        break;
                }
            }
            else
                xmlReader.Read();
        }
    }
}
