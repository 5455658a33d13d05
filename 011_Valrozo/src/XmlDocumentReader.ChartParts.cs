/*
 * Streaming XML readers for worksheet cells, cell format lists, colors and chart parts, each
 * taking an XmlReader placed on its element and consuming it so the calling loop can continue.
 * Element and attribute names come from Module.Decode, and an element with the wrong name raises
 * XmlException. ReadChildren interns each format and returns their indexes in document order, and
 * ReadItems picks a cell's style from styleIndexes by the number in an attribute. ReadRoot walks a
 * chart root and hands its children to other readers; ReadNamedItem and ReadReference follow
 * relationship ids into other package parts and remove those ids once used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

internal partial class XmlDocumentReader {

    /// <summary>
    /// Reads one cell element into sheet. Row and column start at -1 and the style at the document
    /// default, each replaced only by its attribute. A value child goes to AssignAttributeValue
    /// when the sheet already has cells at that address, otherwise to AssignTypedValue on the grid
    /// store, and with no recognised child only the style is applied, so an empty element still
    /// records its style.
    /// </summary>
    private void ReadItems(XmlReader reader, Worksheet sheet, ArrayList styleIndexes) {
        bool hasContent;
        bool isEmpty;
        int row, column, styleIndex;
        XmlBoolWriter.ValueKind kind;
        CellStore cells;
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
        if (sheet == null) {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
        if (styleIndexes == null) {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
        if (reader.LocalName != Module.Decode("", 16)) {
            throw new XmlException(Module.Decode("", 16));
        }
        hasContent = false;
        row = -1;
        column = -1;
        styleIndex = this.documentContext.GetDefaultStyleIndex();
        kind = XmlBoolWriter.ValueKind.General;
        cells = sheet.GridCoreAccess();
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            CellRange2.ParseCellAddress(reader.Value, out row, out column);
        }
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            // The attribute is a position into styleIndexes, so 3 selects styleIndexes[3]; a
            // position outside the list throws ArgumentOutOfRangeException and non-integer text
            // throws FormatException.
            styleIndex = (int)styleIndexes[XmlConvert.ToInt32(reader.Value)];
        }
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            kind = ParseEnumValue(reader.Value);
        }
        // MoveToElement returns from the attributes to the element itself, so IsEmptyElement and
        // Read act on it.
        reader.MoveToElement();
        if (!reader.IsEmptyElement) {
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement) {
                if (reader.LocalName == Module.Decode("", 16)) {
                    this.ReadCellElement(reader, sheet, row, column, styleIndex);
                    hasContent = true;
                }
                if (reader.LocalName == Module.Decode("", 16)) {
                    // For a non-empty value element the reader steps onto its content before Value
                    // is taken and skips that content afterwards; the Skip at the end of the pass
                    // then moves past the element.
                    isEmpty = reader.IsEmptyElement;
                    if (!isEmpty) {
                        reader.Read();
                    }
                    if (sheet.HasCellsIn(row, column)) {
                        this.AssignAttributeValue(sheet, kind, reader.Value, row, column);
                    } else {
                        this.AssignTypedValue(kind, reader.Value, cells, row, column, styleIndex);
                    }
                    hasContent = true;
                    if (!isEmpty) {
                        reader.Skip();
                    }
                }
                // Every pass ends with Skip, so children with any other name are passed over.
                reader.Skip();
            }
        }
        if (!hasContent) {
            cells.ApplyStyleIndex(row, column, styleIndex);
        }
    }

    /// <summary>
    /// Reads a list element and returns, in document order, the index of each child's format after
    /// interning, so equal formats share one index. An empty element returns null rather than an
    /// empty list, and nodes that are not elements are stepped over.
    /// </summary>
    private ArrayList ReadChildren(XmlReader reader, List<int> indexes, ArrayList first, ArrayList second, ArrayList third) {
        ArrayList result;
        CellFormat5 format;
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        if (third == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        if (indexes == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        if (first == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        if (second == null) {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        // The name test uses the qualified Name, so an element written with a prefix does not
        // match.
        if (reader.NodeType != XmlNodeType.Element || reader.Name != Module.Decode("", 4)) {
            throw new XmlException(Module.Decode("", 4) + reader.Name);
        }
        if (reader.IsEmptyElement) {
            return null;
        }
        reader.Read();
        result = new ArrayList();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType == XmlNodeType.Element) {
                format = this.ReadItem(reader, indexes, first, second, third);
                format = this.documentContext.GetCellFormats().Intern(format);
                result.Add(format.GetIndex());
            }
            reader.Read();
        }
        return result;
    }

    /// <summary>
    /// Two optional children are read in a fixed order, the first passing true to SetDataFrom and
    /// the second false. For each, Read moves onto the text and the two Skips pass the text and
    /// then the end tag; the second test runs after the first child is consumed, so one call can
    /// read both.
    /// </summary>
    private void ReadValue(XmlReader reader, CellFormat2 format) {
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if (format == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if (reader.LocalName == Module.Decode("", 1)) {
            reader.Read();
            format.SetDataFrom(this.styleResolver, reader.Value, true);
            reader.Skip();
            reader.Skip();
        }
        if (reader.LocalName == Module.Decode("", 1)) {
            reader.Read();
            format.SetDataFrom(this.styleResolver, reader.Value, false);
            reader.Skip();
            reader.Skip();
        }
    }

    /// <summary>
    /// Copies two optional attributes into key, an absent one staying null; the first is converted
    /// by ParseUnit before it is set as Owner.
    /// </summary>
    private void ReadAttributes(XmlReader reader, Document2 document, OwnerKey key) {
        string ownerText, name;
        SortOrder2 owner;
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 12));
        }
        if (document == null) {
            throw new ArgumentNullException(Module.Decode("", 12));
        }
        if (reader.LocalName != Module.Decode("", 12)) {
            throw new XmlException();
        }
        ownerText = null;
        name = null;
        if (reader.MoveToAttribute(Module.Decode("", 12))) {
            ownerText = reader.Value;
        }
        if (reader.MoveToAttribute(Module.Decode("", 12))) {
            name = reader.Value;
        }
        owner = this.ParseUnit(ownerText);
        key.Owner = owner;
        key.Name = name;
    }

    /// <summary>
    /// Returns 1 when the attribute is missing; byte.Parse throws for text that is not a number
    /// from 0 to 255.
    /// </summary>
    private byte ReadByteAttribute(XmlReader reader) {
        byte value = 1;
        if (reader.MoveToAttribute(Module.Decode("", 14))) {
            value = byte.Parse(reader.Value);
        }
        return value;
    }

    private void ReadNamedItem(XmlReader reader, ChartSeries series) {
        Descriptor descriptor;
        DocumentPackage package;
        string path;
        XmlReader partReader;
        ItemRegistry registry;
        string folder, key, pathKey;
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 14));
        }
        if (series == null) {
            throw new ArgumentNullException(Module.Decode("", 14));
        }
        if (reader.LocalName != Module.Decode("", 14)) {
            throw new XmlException(Module.Decode("", 14));
        }
        // The id attribute is looked up by both local name and namespace.
        if (!reader.MoveToAttribute(Module.Decode("", 14), Module.Decode("", 14))) {
            throw new XmlException();
        }
        key = reader.Value;
        descriptor = series.PackageContext.GetRelations().GetByKey(key);
        // The relation is removed before the null check, so the key is gone from the relations
        // even when the method then throws.
        series.PackageContext.GetRelations().Remove(key);
        if (descriptor == null) {
            throw new XmlException();
        }
        package = series.PackageContext.GetPackage();
        path = series.PackageContext.GetPart().GetPath();
        // The target part is opened relative to the current part's folder; OpenReader also returns
        // the resolved path, whose key selects the registry passed on to ReadReference.
        DocumentPackage.SplitFileName(path, out folder);
        partReader = package.OpenReader(descriptor, folder, out path);
        pathKey = DocumentPackage.SplitPathKey(path);
        registry = package.GetIndexFor(pathKey);
        // partReader is advanced node by node until the named element is current.
        while (partReader.LocalName != Module.Decode("", 14)) {
            partReader.Read();
        }
        this.ReadReference(partReader, series, registry, package, path);
    }

    public void ReadRoot(XmlReader reader, ChartSeries series) {
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        if (series == null) {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        // Leading declarations and whitespace are stepped over before the root name is checked.
        while (reader.NodeType != XmlNodeType.Element) {
            reader.Read();
        }
        if (reader.LocalName != Module.Decode("", 11)) {
            throw new XmlException(Module.Decode("", 11));
        }
        reader.Read();
        // Each handler must consume its whole element, because this loop advances only for skipped
        // nodes; a handler that left the reader in place would be called again on the same
        // element.
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType != XmlNodeType.Element) {
                reader.Skip();
                continue;
            }
            string name = reader.LocalName;
            if (name == Module.Decode("", 11)) {
                this.ReadProperties(reader, (SheetBase)series);
            } else if (name == Module.Decode("", 11)) {
                reader.Skip();
            } else if (name == Module.Decode("", 11)) {
                this.ReadDoubleAttributes(reader, (IChartOptions)series.GetTransceiver());
            } else if (name == Module.Decode("", 11)) {
                this.ReadProperties(reader, series.GetGridModel());
            } else if (name == Module.Decode("", 11)) {
                this.ReadNamedItem(reader, series);
            } else if (name == Module.Decode("", 11)) {
                this.ReadNamedValue(reader, (SheetBase)series);
            } else if (name == Module.Decode("", 11)) {
                this.ReadAlternateValue(reader, (SheetBase)series);
            } else {
                reader.Skip();
            }
        }
    }

    /// <summary>
    /// Follows a second relationship id from the opened part into another part, which
    /// XmlModelReader reads into series; afterwards path is removed from package storage and key
    /// from items. Without the id attribute on the current node it throws XmlException.
    /// </summary>
    private void ReadReference(XmlReader reader, ChartSeries series, ItemRegistry items, DocumentPackage package, string path) {
        string folder, resolvedPath, key;
        Descriptor descriptor;
        XmlReader partReader;
        string pathKey;
        ItemRegistry registry;
        if (!reader.MoveToAttribute(Module.Decode("", 8), Module.Decode("", 8))) {
            throw new XmlException();
        }
        key = reader.Value;
        descriptor = items.GetByKey(key);
        DocumentPackage.SplitFileName(path, out folder);
        partReader = package.OpenReader(descriptor, folder, out resolvedPath);
        pathKey = DocumentPackage.SplitPathKey(resolvedPath);
        registry = package.GetIndexFor(pathKey);
        new XmlModelReader().ReadItem(partReader, series, registry);
        package.Storage.Remove(path);
        items.Remove(key);
    }

    /// <summary>
    /// Starts from an automatic color and lets ReadStyleProperties overwrite it; with no recognised
    /// attribute the color stays automatic.
    /// </summary>
    private ColorValue ReadStyle(XmlReader reader) {
        ColorValue color;
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        color = new ColorValue(Alignment2.Automatic);
        this.ReadStyleProperties(reader, color);
        return color;
    }

    /// <summary>
    /// The first attribute wins and returns at once with an index. Otherwise a tint, 0 by default,
    /// is read and applied to a hex color if present, else to a palette index. The hex text is
    /// parsed as one 32-bit value with alpha in the top byte, so FF00FF00 is opaque green; eight
    /// digits starting above 7 become a negative int, which Color.FromArgb accepts.
    /// </summary>
    private void ReadStyleProperties(XmlReader reader, ColorValue color) {
        double tint;
        Alignment2 index;
        Color rgb;
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            index = (Alignment2)Convert.ToInt32(reader.Value);
            color.SetIndex(index);
            return;
        }
        rgb = Color.Empty;
        tint = 0;
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            tint = XmlConvert.ToDouble(reader.Value);
        }
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            rgb = Color.FromArgb(int.Parse(reader.Value, NumberStyles.HexNumber));
            color.SetColor(rgb, this.documentContext, tint);
            return;
        }
        if (reader.MoveToAttribute(Module.Decode("", 16))) {
            int paletteIndex;
            paletteIndex = Convert.ToInt32(reader.Value);
            color.SetPaletteIndex(paletteIndex, this.documentContext, tint);
        }
    }

    /// <summary>
    /// Consumes a container element, passing each child whose qualified name matches to
    /// ReadColorPalette, stepping over every other node and stopping at the end tag.
    /// </summary>
    private void SkipToElement(XmlReader reader) {
        if (reader == null) {
            throw new ArgumentNullException(Module.Decode("", 10));
        }
        if (reader.NodeType != XmlNodeType.Element || reader.Name != Module.Decode("", 10)) {
            throw new XmlException(Module.Decode("", 10));
        }
        reader.Read();
        while (reader.NodeType != XmlNodeType.EndElement) {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == Module.Decode("", 10)) {
                this.ReadColorPalette(reader);
            }
            reader.Read();
        }
    }
}
