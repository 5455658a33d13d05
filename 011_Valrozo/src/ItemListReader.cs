/*
 * Turns a check-box element into a CheckBoxItem. ReadObject discards the element's markup and has
 * the sheet's owner create a check box in the sheet's shape collection. SkipElement applies
 * recognised elements to a CheckBoxItem store, and ResolveOwner, after base resolution, adds the
 * item to its parent worksheet's check-box list.
 */
using System;
using System.Xml;

internal class ItemListReader : XmlObjectReader
{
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
        return sheet.GetOwner2().CreateCheckBox(sheet.GetShapes() as ShapeCollection);
    }

    internal override void SkipElement(XmlReader reader, PropertyStore store)
    {
        if (reader.NodeType != XmlNodeType.Element)
        {
            reader.Skip();
            return;
        }
        // The store must be a CheckBoxItem; "SheetCount" is read as an integer and cast to
        // NumericKind, the other name is read as text, and any other element is skipped.
        CheckBoxItem item = store as CheckBoxItem;
        string localName = reader.LocalName;
        if (localName == "SheetCount")
        {
            item.SetKind((NumericKind)reader.ReadElementContentAsInt());
            return;
        }
        if (localName == "Scrolln.UI.Reporting.Business.Enums.BlockType")
        {
            item.SetText(reader.ReadElementContentAsString());
            return;
        }
        reader.Skip();
    }

    internal override void ResolveOwner(PropertyStore store)
    {
        base.ResolveOwner(store);
        // The cast requires the parent sheet to be a Worksheet.
        Worksheet sheet = (Worksheet)store.GetParentSheet();
        sheet.GetCheckBoxes().Add(store as CheckBoxItem);
    }
}
