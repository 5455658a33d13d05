/*
 * Reads a chart element into a chart item. ReadObject discards the element and has the sheet's
 * owner create a chart item. ReadContent copies the given layout into a ChartItem and applies
 * position and size from the "Rev" style attribute. It then reads each matching child through
 * ReadItem and registers the item with its sheet only if no child was rejected. ReadItem resolves
 * named ranges, block size, index and, on worksheets, cell bounds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

internal class ShapeReader : XmlElementReaderBase
{
    private double ReadLength(Dictionary<string, string> values, string key)
    {
        string str = null;
        string str2 = null;
        MeasureUnit f;
        if (!values.TryGetValue(key, out str))
        {
            return 0.0;
        }

        // The last two characters form the unit suffix. Only the final character decides removal,
        // and then two characters are removed: "150" keeps all digits and is read as 150 pixels,
        // while "7.5xy" becomes "7.5". A value under two characters makes Substring throw.
        str2 = str.Substring(str.Length - 2);
        if (!char.IsNumber(str2[1]))
        {
            str = str.Substring(0, str.Length - 2);
        }
        f = MeasureUnit.Pixels;
        if (str2 == Module.Decode("", 3))
        {
            f = MeasureUnit.Point;
        }
        // Parsing is culture-invariant with NumberStyles.Any; text that is not a number throws
        // FormatException.
        return UnitConversion.Instance.ToBaseUnit(double.Parse(str, NumberStyles.Any, CultureInfo.InvariantCulture), f);
    }

    private bool ReadItem(XmlReader reader, ChartItem item)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("A_0");
        }

        if (item == null)
        {
            throw new ArgumentNullException("A_1");
        }

        if (reader.LocalName != Module.Decode("", 0))
        {
            throw new XmlException(Module.Decode("", 0));
        }

        // A present attribute with a non-matching value rejects the item; ReadContent then stops
        // reading children and skips registration.
        if (reader.MoveToAttribute(Module.Decode("", 0)) && reader.Value != Module.Decode("", 0))
        {
            return false;
        }

        if (reader.IsEmptyElement)
        {
            reader.Read();
            return true;
        }

        reader.Read();
        // Ranges are resolved on the item's own worksheet, or on the workbook's first worksheet
        // when the parent is not a Worksheet.
        Worksheet sheet = item.GetParentSheet() as Worksheet;
        if (sheet == null && item.Workbook().GetWorksheets().Count > 0)
        {
            sheet = item.Workbook().GetWorksheets().GetAt(0);
        }

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
                continue;
            }
            string localName = reader.LocalName;
            if (localName == Module.Decode("", 0))
            {
                item.SetValueRange(sheet.FindRangeByName(reader.ReadElementContentAsString()));
            }
            else if (localName == Module.Decode("", 0))
            {
                item.SetCategoryRange(sheet.FindRangeByName(reader.ReadElementContentAsString()));
            }
            else if (localName == "BlockSize")
            {
                item.SetBlockSize(reader.ReadElementContentAsInt());
            }
            else if (localName == "Column")
            {
                // Cell bounds are read only for items on a worksheet; otherwise the element is
                // skipped.
                if (item.GetParentSheet() is Worksheet)
                {
                    ReadBounds(reader, item);
                }
                else
                {
                    reader.Skip();
                }
            }
            else if (localName == Module.Decode("", 0))
            {
                item.SetIndex(reader.ReadElementContentAsInt());
            }
            else
            {
                reader.Skip();
            }
        }
        // Consumes the end tag so the caller continues at the next sibling.
        reader.Read();
        return true;
    }

    internal override bool ReadContent(XmlReader reader, ChartLayoutCore layout, ItemRegistry registry, string name)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("A_0");
        }

        if (layout == null)
        {
            throw new ArgumentNullException("A_1");
        }

        // The layout must be a ProxyWrapper; the copy is built from its target proxy.
        ChartItem item = (ChartItem)layout.Copy(((ProxyWrapper)layout).GetTargetProxy(), null, null, false);
        if (reader.MoveToAttribute("Rev"))
        {
            string style = reader.Value;
            ApplyStyle(style, item);
        }
        reader.Read();
        bool flag = true;
        while (reader.NodeType != XmlNodeType.EndElement && flag)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Skip();
                continue;
            }
            if (reader.LocalName == Module.Decode("", 0))
            {
                flag = ReadItem(reader, item);
            }
            else
            {
                reader.Skip();
            }
        }
        reader.Read();
        if (flag)
        {
            Register(item);
        }
        return flag;
    }

    internal override ChartLayoutCore ReadObject(XmlReader reader, SheetBase sheet)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("A_0");
        }

        if (sheet == null)
        {
            throw new ArgumentNullException("A_1");
        }

        reader.Skip();
        return sheet.GetOwner2().CreateChartItem(sheet.GetShapes() as ShapeCollection);
    }

    private void ApplyStyle(string style, ChartLayoutCore layout)
    {
        Dictionary<string, string> values = ParseKeyValues(style);
        // A missing key yields 0, and the cast truncates, so a length of 10.9 becomes 10.
        layout.SetLeft((int)ReadLength(values, Module.Decode("", 6)));
        layout.SetTop((int)ReadLength(values, Module.Decode("", 6)));
        layout.SetWidth((int)ReadLength(values, Module.Decode("", 6)));
        layout.SetHeight((int)ReadLength(values, Module.Decode("", 6)));
    }

    internal virtual void Register(ChartItem item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("A_0");
        }

        // The item goes both into the sheet's drawing container, which must be a ContainerNode,
        // and into the sheet's chart list.
        SheetBase sheet = item.GetParentSheet();
        ((ContainerNode)sheet.GetDrawingContainer()).AddChild(item);
        sheet.GetCharts().Add(item);
    }
}
