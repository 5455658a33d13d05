/*
 * Turns a document's styles, strings and colors into the index numbers a written workbook refers
 * to, and records the range of cells seen while doing so. The constructor builds the indexer's own
 * stylesheet. Every format index is taken from that stylesheet after InStylesheet copies a
 * document format into it with remapped font, fill, border and number-format ids. Shared-string
 * and rich-text indexes go through the workbook part set by Arrange, so Arrange must run before
 * those calls. ApplyCellStyle is the per-cell entry point: it widens the bounds, fills in a
 * default data type and date format, then hands the format index to the cell part.
 */
using System;
using System.IO.Packaging;

namespace Valrozo.Documents.Spreadsheets
{
    internal class StyleIndexer
    {
        /// <summary>
        /// Range of cells passed to ApplyCellStyle; all four stay null until the first cell, and
        /// nothing in this class resets them except the public setters.
        /// </summary>
        private int? minColumn = null;
        private int? minRow = null;
        private int? maxColumn = null;
        private int? maxRow = null;

        public StyleIndexer()
        {
            // The indexer's own stylesheet, into which document formats are copied and from which
            // every index is taken.
            Stylesheet = StylesheetBuilder.Instance.BuildStylesheet();
        }

        public int? MinColumn { get { return minColumn; } set { minColumn = value; } }
        public int? MinRow { get { return minRow; } set { minRow = value; } }
        public int? MaxColumn { get { return maxColumn; } set { maxColumn = value; } }
        public int? MaxRow { get { return maxRow; } set { maxRow = value; } }

        private Stylesheet2 stylesheet;
        private SpreadsheetDocument document;
        private WorkbookPart workbookPart;

        public Stylesheet2 Stylesheet { get { return stylesheet; } set { stylesheet = value; } }

        /// <summary>The document whose cells, rows and columns are indexed.</summary>
        public void Detect(SpreadsheetDocument document)
        {
            this.Document = document;
        }

        /// <summary>The binary workbook the indexes are written to (its shared strings among them).</summary>
        public void Arrange(WorkbookPart workbookPart)
        {
            this.WorkbookPart = workbookPart;
        }
        public SpreadsheetDocument Document { get { return document; } set { document = value; } }
        public WorkbookPart WorkbookPart { get { return workbookPart; } set { workbookPart = value; } }

        /// <summary>
        /// Takes the font's position in this stylesheet and shifts it: 0 to 3 are kept, 4 becomes 0
        /// and anything above 4 is raised by one, so 5 gives 6 and 4 and 5 are never returned. The
        /// lookup must find the font, because Value on a null position throws.
        /// </summary>
        public UInt16 FontIndex(Valrozo.Documents.Spreadsheets.Font font)
        {
            int? fontId = Stylesheet.a(font);
            UInt16 index = (UInt16)fontId.Value;
            if (index >= 4)
            {
                if (index == 4)
                {
                    return 0;
                }
                return (UInt16)(index + 1);
            }
            return index;
        }

        /// <summary>
        /// The format is first moved into this stylesheet, then its position is offset by the count
        /// of Stylesheet.b(); with position 2 and 21 entries there, the result is 23.
        /// </summary>
        public UInt16 CellFormatIndex(CellFormat cellFormat)
        {
            cellFormat = InStylesheet(cellFormat);
            Int32 formatIndex = Stylesheet.a(cellFormat);
            return (UInt16)(formatIndex + Stylesheet.b().Count);
        }

        /// <summary>
        /// A format of the document's style sheet as a format of this indexer's style sheet, which
        /// is the one written: its font, fill, border and number format get this style sheet's
        /// ids for equal entries. The document's format is left as it is.
        /// </summary>
        private CellFormat InStylesheet(CellFormat cellFormat)
        {
            // Null passes through unchanged, and a format already owned by this stylesheet needs
            // no remapping.
            if (cellFormat == null || cellFormat.Stylesheet == Stylesheet)
            {
                return cellFormat;
            }
            CellFormat local = cellFormat.Copy();
            local.Stylesheet = Stylesheet;
            // FormatId is kept as the document had it; only the font, fill, border and
            // number-format ids below are looked up again.
            local.FormatId = cellFormat.FormatId;
            local.FontId = Stylesheet.a(cellFormat.Font);
            local.FillId = Stylesheet.a(cellFormat.Fill);
            local.BorderId = Stylesheet.a(cellFormat.Border);
            // Without a numbering format object the copy keeps its NumberFormatId as copied, which
            // is how the id 14 set by ApplyCellStyle survives.
            if (cellFormat.NumberingFormat != null)
            {
                local.NumberFormatId = Stylesheet.a(cellFormat.NumberingFormat);
            }
            return local;
        }

        /// <summary>
        /// Wraps the text in a NamedNode and lets the workbook part's collection give its index;
        /// WorkbookPart must have been set by Arrange first.
        /// </summary>
        public UInt32 SharedStringIndex(String text)
        {
            return WorkbookPart.b().d().a(new NamedNode(text));
        }

        /// <summary>
        /// Same path as SharedStringIndex, but the node comes from SpreadsheetStyleMapper2, which
        /// is handed this indexer.
        /// </summary>
        public UInt32 RichTextIndex(RichText richText)
        {
            NamedNode node;
            SpreadsheetStyleMapper2.ConvertRichText(richText, out node, this);
            return WorkbookPart.b().d().a(node);
        }

        /// <summary>
        /// Matches the value from ToRgb against a fixed table. A null color, a null Value or an
        /// unlisted RGB yields 0, which no listed entry returns, so 0 means no match. For example
        /// 65280 gives 11, and IndexedColor(11) gives a color with Value 65280.
        /// </summary>
        public int ColorIndex(Color color)
        {
            if (color != null && color.Value != null)
            {
                if (color.Value != null)
                {
                    switch (color.ToRgb())
                    {
                        case 128: return 18;
                        case 0: return 8;
                        case 16777215: return 9;
                        case 16711680: return 10;
                        case 65280: return 11;
                        case 255: return 12;
                        case 16776960: return 13;
                        case 16711935: return 14;
                        case 65535: return 15;
                        case 8388608: return 16;
                        case 32768: return 17;
                        case 8388736: return 20;
                        case 8421376: return 19;
                        case 32896: return 21;
                        case 12632256: return 22;
                        case 8421504: return 23;
                        case 6684774: return 28;
                        case 10066431: return 24;
                        case 13434879: return 27;
                        case 26316: return 30;
                        case 16744576: return 29;
                        case 16777164: return 26;
                        case 13158: return 56;
                        case 6710937: return 54;
                        case 10079232: return 50;
                        case 16777113: return 43;
                        case 10079487: return 44;
                        case 13434828: return 42;
                        case 16751052: return 45;
                        case 13421823: return 31;
                        case 13408767: return 46;
                        case 16764057: return 47;
                        case 10040166: return 25;
                        case 16737792: return 53;
                        case 3355545: return 62;
                        case 3394764: return 49;
                        case 3381606: return 57;
                        case 10040064: return 60;
                        case 3368703: return 48;
                        case 9868950: return 55;
                        case 3355392: return 59;
                        case 16763904: return 51;
                        case 3355443: return 63;
                        case 16750848: return 52;
                        case 52479: return 40;
                        case 13056: return 58;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reverse table from an index to a new Color with that Value. Several indexes share a
        /// value, such as 0 and 8 or 18 and 32, so the table is not one-to-one; unlisted indexes
        /// give Color.Auto.
        /// </summary>
        public Color IndexedColor(int index)
        {
            switch (index)
            {
                case 0: return new Color() { Value = 0 };
                case 1: return new Color() { Value = 16777215 };
                case 2: return new Color() { Value = 16711680 };
                case 3: return new Color() { Value = 65280 };
                case 4: return new Color() { Value = 255 };
                case 5: return new Color() { Value = 16776960 };
                case 6: return new Color() { Value = 16711935 };
                case 7: return new Color() { Value = 65535 };
                case 56: return new Color() { Value = 13158 };
                case 8: return new Color() { Value = 0 };
                case 9: return new Color() { Value = 16777215 };
                case 10: return new Color() { Value = 16711680 };
                case 11: return new Color() { Value = 65280 };
                case 12: return new Color() { Value = 255 };
                case 13: return new Color() { Value = 16776960 };
                case 14: return new Color() { Value = 16711935 };
                case 15: return new Color() { Value = 65535 };
                case 16: return new Color() { Value = 8388608 };
                case 17: return new Color() { Value = 32768 };
                case 18: return new Color() { Value = 128 };
                case 20: return new Color() { Value = 8388736 };
                case 19: return new Color() { Value = 8421376 };
                case 21: return new Color() { Value = 32896 };
                case 22: return new Color() { Value = 12632256 };
                case 23: return new Color() { Value = 8421504 };
                case 28: return new Color() { Value = 6684774 };
                case 24: return new Color() { Value = 10066431 };
                case 27: return new Color() { Value = 13434879 };
                case 30: return new Color() { Value = 26316 };
                case 29: return new Color() { Value = 16744576 };
                case 26: return new Color() { Value = 16777164 };
                case 57: return new Color() { Value = 3381606 };
                case 54: return new Color() { Value = 6710937 };
                case 50: return new Color() { Value = 10079232 };
                case 43: return new Color() { Value = 16777113 };
                case 44: return new Color() { Value = 10079487 };
                case 42: return new Color() { Value = 13434828 };
                case 45: return new Color() { Value = 16751052 };
                case 31: return new Color() { Value = 13421823 };
                case 46: return new Color() { Value = 13408767 };
                case 47: return new Color() { Value = 16764057 };
                case 25: return new Color() { Value = 10040166 };
                case 53: return new Color() { Value = 16737792 };
                case 62: return new Color() { Value = 3355545 };
                case 49: return new Color() { Value = 3394764 };
                case 58: return new Color() { Value = 13056 };
                case 60: return new Color() { Value = 10040064 };
                case 61: return new Color() { Value = 10040166 };
                case 48: return new Color() { Value = 3368703 };
                case 55: return new Color() { Value = 9868950 };
                case 59: return new Color() { Value = 3355392 };
                case 51: return new Color() { Value = 16763904 };
                case 63: return new Color() { Value = 3355443 };
                case 52: return new Color() { Value = 16750848 };
                case 40: return new Color() { Value = 52479 };
                case 41: return new Color() { Value = 13434879 };
                case 32: return new Color() { Value = 128 };
                case 33: return new Color() { Value = 16711935 };
                case 34: return new Color() { Value = 16776960 };
                case 35: return new Color() { Value = 65535 };
                case 36: return new Color() { Value = 8388736 };
                case 37: return new Color() { Value = 8388608 };
                case 38: return new Color() { Value = 32896 };
                case 39: return new Color() { Value = 255 };

                // These six indexes give Color.Empty rather than the Color.Auto default below.
                case 81:
                case 79:
                case 78:
                case 77:
                case 65:
                case 64:
                    return Color.Empty;
            }
            return Color.Auto;
        }

        public void ApplyCellStyle(Cell cell, CellPart cellPart)
        {
            // Runs first, so the cell counts toward the range even if a later step throws.
            UpdateBounds(cell);

            // A cell with no data type is treated as a shared string; because this runs before the
            // date check, such a cell never takes the date branch.
            if (cell.DataType == null)
            {
                cell.DataType = CellValueType.SharedString;
            }
            // A date whose numbering format is missing, empty or General in any letter case gets
            // built-in id 14 instead. This edits the document's own CellFormat in place, which
            // must be non-null for a date cell.
            if (cell.DataType == CellValueType.Date &&
                (cell.CellFormat.NumberingFormat == null || String.IsNullOrEmpty(cell.CellFormat.NumberingFormat.FormatCode) ||
                 String.Compare(cell.CellFormat.NumberingFormat.FormatCode, "General", true) == 0))
            {
                cell.CellFormat.NumberFormatId = 14;
                // Clearing the numbering format keeps InStylesheet from replacing id 14 with a
                // looked-up id.
                cell.CellFormat.NumberingFormat = null;
                cell.CellFormat.ApplyNumberFormat = true;
            }
            // The index is taken after the date change so it reflects the edited format.
            cellPart.b(CellFormatIndex(cell.CellFormat));
        }

        public void ApplyRowStyle(Row row, Column2 rowPart)
        {
            // Rows get the same stylesheet-relative index as cells, without bounds or data-type
            // changes.
            rowPart.a(CellFormatIndex(row.CellFormat));
        }

        /// <summary>
        /// Example: a cell at column 3 row 5, then one at column 1 row 7, leave MinColumn 1,
        /// MaxColumn 3, MinRow 5 and MaxRow 7.
        /// </summary>
        private void UpdateBounds(Cell cell)
        {
            if (MinColumn == null) // means, this is the first cell.
            {
                MinColumn = cell.ColumnIndex;
            }
            else if (cell.ColumnIndex < MinColumn.Value)
            {
                MinColumn = cell.ColumnIndex;
            }
            if (MaxColumn == null || cell.ColumnIndex > MaxColumn.Value)
            {
                MaxColumn = cell.ColumnIndex;
            }

            if (MinRow == null) // first row.
            {
                MinRow = cell.RowIndex;
            }
            else if (cell.RowIndex < MinRow.Value)
            {
                MinRow = cell.RowIndex;
            }
            if (MaxRow == null || cell.RowIndex > MaxRow.Value)
            {
                MaxRow = cell.RowIndex;
            }
        }

        public void ApplyColumnStyle(Column column, ColumnPart columnPart)
        {
        }
    }
}
