/*
 * Reads worksheet data from XML into a sheet's cell store and chart objects, and maps attribute
 * strings to enum values. ApplyCellFormat may first register a range formula record, then places a
 * styled cell built from an existing record block. The string-mapping helpers throw on input they
 * do not recognize, ReopenXmlWriter replaces the writer at most once per flag, and ExtractFromXml
 * rewinds a buffered part and passes its reader to ReadReference.
 */
using System;
using System.Xml;
using System.IO;


internal partial class XmlDocumentReader
{
    /// <summary>
    /// Callers pass column and row 1-based: the cell stores them 0-based but is placed in the store
    /// at the 1-based position.
    /// </summary>
    private void ApplyCellFormat(Worksheet sheet, string formula, string reference, uint blockIndex, int column, int row, int styleIndex)
    {
        CellStore store = sheet.GridCoreAccess();
        // A formula record is added only when both reference and formula are given; otherwise only
        // the cell below is written.
        if (reference != null && formula != null)
        {
            string firstRow = null;
            string firstColumn = null;
            string lastRow = null;
            string lastColumn = null;
            RecordBlock2 record = (RecordBlock2) RecordFactory2.Create(RecordKind2.RangeFormula);
            bool flag = false;
            // The reference is tried as a range first; if that fails it is tried as a single cell,
            // so "B3" gives a range from B3 to B3.
            if (!(flag = this.styleResolver.TryParseRequest(reference, false, out firstRow, out firstColumn, out lastRow, out lastColumn)))
            {
                if (flag = ExcelReferenceParser.TryParseTarget(reference, false, out firstRow, out firstColumn))
                {
                    lastRow = firstRow;
                    lastColumn = firstColumn;
                }
            }
            if (flag)
            {
                // Convert.ToInt32 returns 0 for a null row string and throws FormatException for
                // non-numeric text.
                int iRow = Convert.ToInt32(firstRow);
                int iCol = CellRange2.ToColumnNumber(firstColumn);
                record.Height(iRow);
                record.Left(iCol);
                record.Top(Convert.ToInt32(lastRow));
                record.Width(CellRange2.ToColumnNumber(lastColumn));
                // The formula is parsed without its first character, relative to the range's first
                // row and column; for example "=A1" is parsed as "A1".
                formula = InteropHelpers.TrimFirstCharacter(formula);
                record.Blocks(this.styleResolver.ParseDefinition(formula, iRow, iCol, sheet));
                store.Records().Add(record);
            }
        }
        // This runs whether or not a formula record was added above.
        CellBuffer cell = (CellBuffer) RecordFactory2.Create(RecordKind2.Merged);
        // blockIndex must be a valid index into the store's records, or the indexer throws; the
        // cast must also succeed for that record.
        RecordBlock2 block = (RecordBlock2) store.Records().Items()[(int) blockIndex];
        cell.AssociateCell(ExcelReferenceParser.CreateCell(block, sheet.GetWorkbookGlobals(), column - 1, row - 1));
        ((DataRecordBase) cell).LeftValue(column - 1);
        ((DataRecordBase) cell).RightValue(row - 1);
        ((DataRecordBase) cell).ShortValue((ushort) styleIndex);
        store.SetCell(column, row, (CellAddress) cell);
    }

    /// <summary>
    /// Null leaves the sheet unchanged; any other text that is not one of the three cases throws.
    /// </summary>
    private void ApplyTextAlignment(SheetBase sheet, string value)
    {
        if (value == null)
        {
            return;
        }
        switch (value)
        {
            case "circle":
                sheet.SetEntryFlag(EntryFlag.Circle);
                break;
                
            case "none":
                sheet.SetEntryFlag(EntryFlag.None);
                break;
                
            case "dot":
                sheet.SetEntryFlag(EntryFlag.Dot);
                break;
                
            default:
                throw new ArgumentException("ExceptionStrings.ChartMarkerUnknown");
        }
    }

    /// <summary>
    /// Returns the first matching mode; null or a value that matches none of the comparisons throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private FillMode2 ParseOrientation(string value)
    {
        if (value != null)
        {
            if (value == Module.Decode("", 12))
            {
                return FillMode2.Solid2;
            }
            if (value == Module.Decode("", 12))
            {
                return FillMode2.Linear;
            }
            if (value == Module.Decode("", 12))
            {
                return FillMode2.Radial;
            }
        }
        throw new ArgumentOutOfRangeException(Module.Decode("", 12));
    }

    /// <summary>
    /// Follows the same pattern as ParseOrientation, with four candidate values.
    /// </summary>
    private ConfigMode ParseValueKind(string value)
    {
        if (value != null)
        {
            if (value == Module.Decode("", 14))
            {
                return ConfigMode.Compatible;
            }
            if (value == Module.Decode("", 14))
            {
                return ConfigMode.Strict;
            }
            if (value == Module.Decode("", 14))
            {
                return ConfigMode.Default;
            }
            if (value == Module.Decode("", 14))
            {
                return ConfigMode.Extended;
            }
        }
        throw new ArgumentOutOfRangeException(Module.Decode("", 14));
    }

    /// <summary>
    /// The flag makes this a one-shot switch: after the first call, later calls do nothing even if
    /// they pass a different writer.
    /// </summary>
    private void ReopenXmlWriter(ref bool reopened, ref XmlTextWriter writer, ref StreamWriter streamWriter, System.IO.Stream output)
    {
        if (!reopened)
        {
            reopened = true;
            // The open element is closed and flushed to the old writer's stream before the
            // reference is repointed at a new writer on output.
            writer.WriteEndElement();
            writer.Flush();
            streamWriter = new StreamWriter(output);
            writer = new XmlTextWriter(streamWriter);
            // The two-argument WriteStartElement overload takes a local name and a namespace URI.
            writer.WriteStartElement("w", "style");
        }
    }

    private ChartLayoutCore ExtractFromXml(MemoryStream memory, Worksheet worksheet, string partName)
    {
        if (memory == null)
        {
            throw new ArgumentNullException("memory");
        }
        if (worksheet == null)
        {
            throw new ArgumentNullException("chart");
        }
        // The stream is rewound so reading starts at the beginning even if it was just written.
        memory.Position = 0L;
        XmlTextReader reader = new XmlTextReader(memory);
        // A null resolver stops the reader from fetching external entities or DTDs.
        reader.XmlResolver = null;
        while (reader.NodeType != XmlNodeType.Element)
        {
            reader.Read();
        }
        // Steps past the root element so the scan below looks at its content instead of the root
        // itself.
        reader.Read();
        // NodeType None marks the end of input, which ends the scan when no "element" node exists.
        while ((reader.LocalName != "element") && (reader.NodeType != XmlNodeType.None))
        {
            reader.Read();
        }
        ChartCore chart = null;
        if (reader.LocalName == "element")
        {
            chart = (ChartCore) worksheet.GetDrawings().CreateChart();
            ChartSeries series = chart.GetSeries();
            CommentsWriter commentsWriter = worksheet.GetCommentsWriter();
            DocumentPackage package = commentsWriter.PackageContext();
            ItemRegistry registry = commentsWriter.CommentRelations();
            ((SheetBase) series).AttachWriter(commentsWriter);
            this.ReadReference((XmlReader) reader, series, registry, package, partName);
            ((SheetBase) series).AttachWriter((CommentsWriter) null);
        }
        // Null when no "element" node was found; no chart is created in that case.
        return chart;
    }
}
