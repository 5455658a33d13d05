/*
 * Reads a worksheet's options block, stores typed cell values, applies font tokens, and resolves
 * formulas after reading is done. Formula text gathered while reading, in the formulas table and
 * in collectedItems, is parsed only afterwards by ResolveCellFormulas and
 * ResolveDescriptorFormulas. At that point every worksheet and name exists, so references between
 * them can resolve. ReadWorksheetOptions hands nested blocks to ReadSection, ReadGroup,
 * ReadProperties and ReadAlignmentElement.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

internal partial class SpreadsheetXmlReader : ProxyWrapper
{
    #region Private Methods

    /// <summary>
    /// Walks the child elements. A value child is read by stepping onto its text node, converting
    /// that text and skipping on. A container child is delegated to a helper, and a presence-only
    /// child sets a window flag. The tests are independent ifs, so each one sees wherever the
    /// previous branch left the reader.
    /// </summary>
    private void ReadWorksheetOptions(XmlReader reader, Worksheet sheet)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 3));

        if (sheet == null)
            throw new ArgumentNullException(Module.Decode("", 3));

        reader.MoveToElement();

        if (reader.IsEmptyElement) return;

        reader.Read();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                // Read lands on the child's text node. Skip then moves past that node, so later
                // tests and the final Skip operate on what follows.
                reader.Read(); ((SheetBase)sheet).a((Alignment2)AahRegistrar.Instance.a(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                ReadSection(reader, sheet);
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.SetScrollOffsetX(XmlConvert.ToUInt16(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                ReadGroup(reader, sheet);
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.SetScrollExtentY(XmlConvert.ToUInt16(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.ay(XmlConvert.ToUInt16(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.GetWindow().a(XmlConvert.ToUInt16(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.u(XmlConvert.ToUInt16(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.ax(XmlConvert.ToUInt16(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                // Presence alone sets this flag and the reader is not moved. The final else branch
                // does the advancing.
                sheet.GetWindow().k(true);
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                sheet.GetWindow().f(true);
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                reader.Read(); sheet.az(XmlConvert.ToInt32(reader.Value));

                reader.Skip();
            }

            if (reader.LocalName == Module.Decode("", 3) &&
                reader.NamespaceURI == Module.Decode("", 3))
            {
                ReadProperties(reader, sheet);
            }

            // Only this last test chooses between ReadAlignmentElement and Skip. Skip is the usual
            // way the loop makes progress.
            if (reader.LocalName == Module.Decode("", 3))
                ReadAlignmentElement(reader, sheet);
            else
                reader.Skip();
        }
    }

    /// <summary>
    /// Each entry of formulas maps a long key, holding a sheet index and a cell key, to formula
    /// text. The key is split with KeyIndexOf and ReencodeKey. The existing cell is fetched, its
    /// formula is parsed in that sheet's context, and the cell is written back.
    /// </summary>
    private void ResolveCellFormulas(Document2 document)
    {
        if (document == null)
            throw new ArgumentNullException(Module.Decode("", 16));

        ExcelReferenceParser parser = document.GetParser();
        NodeCollection2 sheets = document.GetWorksheets();

        // Number literals in formulas are parsed with invariant formatting throughout the loop.
        // Passing null afterwards removes that setting.
        parser.a(NumberFormatInfo.InvariantInfo);

        foreach (DictionaryEntry item in formulas)
        {
            long key = (long)item.Key;

            int sheetIndex = DocumentXmlWriter.KeyIndexOf(key);
            long cellKey = DocumentXmlWriter.ReencodeKey(key);

            string formula = (string)item.Value;

            // The row and column taken from the cell key are one-based, so row 5, column 2 is
            // parsed and recorded as 4 and 1.
            int row = CellRange2.GetRowPart(cellKey);
            int column = CellRange2.LowWord(cellKey);

            // An empty formula string throws IndexOutOfRangeException here.
            if (formula[0] == '=')
                formula = formula.Substring(1);

            Worksheet worksheet = sheets.a(sheetIndex);

            CellBuffer cell = (CellBuffer)worksheet.GridCoreAccess().l(cellKey);

            cell.a(cellFactory.a(formula, worksheet, (Hashtable)null, row - 1, column - 1, true));

            ((DataRecordBase)cell).LeftValue(row - 1);
            ((DataRecordBase)cell).RightValue(column - 1);

            // The updated cell is stored back under the same key.
            worksheet.GridCoreAccess().c(cellKey, (CellAddress)cell);
        }

        parser.a((NumberFormatInfo)null);
    }

    /// <summary>
    /// Pairs collectedItems[i] with descriptor i of the document's names. Each formula is parsed
    /// without sheet context at origin 0,0, with any leading '=' dropped first.
    /// </summary>
    private void ResolveDescriptorFormulas(Document2 document)
    {
        if (document == null)
            throw new ArgumentNullException(Module.Decode("", 16));

        ItemCollection collection = document.GetNames();

        for (int i = 0, z = collectedItems.Count; i < z; i++)
        {
            MetadataRecord record = collection.GetDescriptor(i);

            string formula = (string)collectedItems[i];

            if (formula[0] == '=')
            {
                formula = formula.Substring(1);
            }

            record.Items(cellFactory.a(formula, (Worksheet)null, (Hashtable)null, 0, 0, true));
        }
    }

    /// <summary>
    /// Null or empty text stores nothing, even for the default branch, which does not use the text.
    /// </summary>
    private void StoreCellValue(
    DocumentXmlWriter.ValueKind kind, string text, CellStore store,
    int row, int column, int style, SortedIntMap runs)
    {
        if (text == null) return;

        if (text.Length == 0) return;

        // Because this check follows the text checks, a null store together with empty text
        // returns quietly and does not throw.
        if (store == null)
            throw new ArgumentNullException(Module.Decode("", 16));

        switch (kind)
        {
        case DocumentXmlWriter.ValueKind.Number:
            // Example: "1.5" is stored as the double 1.5 with the given style.
            store.a(row, column, XmlConvert.ToDouble(text), style);
            return;

        case DocumentXmlWriter.ValueKind.DateTime:
            // Unspecified mode keeps the parsed clock time without any time-zone shift. The value
            // is then stored as an OLE Automation date number.
            DateTime date = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Unspecified);
            store.a(row, column, date.ToOADate(), style);
            return;

        case DocumentXmlWriter.ValueKind.Boolean:
            store.a(row, column, XmlConvert.ToBoolean(text), style);
            return;

        case DocumentXmlWriter.ValueKind.Raw:
            // Raw text is stored unconverted through b.
            store.b(row, column, text, style);
            return;

        default:
            // Any other kind stores only the style and the runs map.
            store.a(row, column, style, runs);
            return;
        }
    }

    /// <summary>
    /// A value equal to SubTag sets Required, and a value equal to SupTag sets Focused. Anything
    /// else leaves the element unchanged, and the same instance is always returned.
    /// </summary>
    private IVisualElement ApplyScript(IVisualElement element, string value)
    {
        if (element == null)
            throw new ArgumentNullException(Module.Decode("", 18));

        if (value == SubTag)
            element.Required(true);

        if (value == SupTag)
            element.Focused(true);

        return element;
    }

    /// <summary>
    /// The token name selects one font property. With reset false the property is turned on, and
    /// with reset true it is turned off. A null or unrecognised name returns the font unchanged.
    /// </summary>
    private FontItem ApplyFontToken(XmlReader reader, FontItem font, string name, bool reset)
    {
        if (font == null)
            throw new ArgumentNullException(Module.Decode("", 10));

        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 10));

        if (name == null) return font;

        if (name == Module.Decode("", 10))
        {
            font.Enabled(!reset);
        }
        else if (name == Module.Decode("", 10))
        {
            font.Selected(!reset);
        }
        else if (name == Module.Decode("", 10))
        {
            // Underline is the only two-way setting: Vertical when set and Horizontal when reset.
            font.Underline(reset ? Direction2.Horizontal : Direction2.Vertical);
        }
        else if (name == Module.Decode("", 10))
        {
            font.Required(!reset);
        }
        else if (name == Module.Decode("", 10))
        {
            font.Focused(!reset);
        }
        else if (name == Module.Decode("", 10))
        {
            font.Hidden(!reset);
        }
        else if (name == Module.Decode("", 10))
        {
            // This token delegates to ReadCellValue, and the returned FontItem replaces the
            // current one.
            font = ReadCellValue(reader, font);
        }

        return font;
    }
    #endregion
}
