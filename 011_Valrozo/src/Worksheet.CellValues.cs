/*
 * Reads and writes cell values. Records are found by packed key or by column and row, then turned
 * into display strings or typed CLR values according to their record kind and number format. A
 * cell's style index falls back from the cell itself, to its column entry, to the `cells` entry,
 * and finally to the workbook default. The bulk writers set the first cell or row through GetCell
 * so its style is resolved once, then reuse that index for the remaining cells through LoadCell.
 * Most readers call Refresh before touching cellStore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
    /// <summary>
    /// Shrinks the rectangle inward while its edge columns, then its edge rows, are free, and
    /// leaves it unchanged when isEnabled2 is set. When every column is free, firstColumn stops one
    /// past lastColumn. For example, with columns 2..5 all free, firstColumn becomes 6 while
    /// lastColumn stays 5, and the same holds for rows.
    /// </summary>
    private void IterateRange(ref int firstColumn, ref int firstRow, ref int lastColumn, ref int lastRow)
    {
        if (isEnabled2)
            return;
        while (firstColumn <= lastColumn && HasFreeColumn(firstColumn))
            firstColumn++;
        while (lastColumn >= firstColumn && HasFreeColumn(lastColumn))
            lastColumn--;
        while (firstRow <= lastRow && HasFreeRow(firstRow))
            firstRow++;
        while (lastRow >= firstRow && HasFreeRow(lastRow))
            lastRow--;
    }

    internal CellAddress GetCell(long key)
    {
        return cellStore.GetCell(key);
    }

    internal CellAddress GetCellAt(int column, int row)
    {
        return cellStore.GetCell(column, row);
    }

    /// <summary>
    /// Builds a record of the given kind at the position, using the style that ComputeSpanLength
    /// resolves for it.
    /// </summary>
    internal RecordBase2 CreateStyledCell(RecordKind2 kind, int column, int row)
    {
        return ApplyCellStyle(kind, column, row, ComputeSpanLength(column, row));
    }

    /// <summary>
    /// Positions are stored zero-based, so column 1, row 1 becomes 0, 0. The style index is written
    /// through SetChecksum as a ushort.
    /// </summary>
    private RecordBase2 ApplyCellStyle(RecordKind2 kind, int column, int row, int styleIndex)
    {
        CellAddress cell = (CellAddress)GetChrome().GetOrCreate((int)kind);
        cell.LeftValue(column - 1);
        cell.RightValue(row - 1);
        cell.SetChecksum((ushort)styleIndex);
        return cell as RecordBase2;
    }

    /// <summary>
    /// Returns `inside` when the point lies in region. The coordinates are passed to the helper as
    /// y, x.
    /// </summary>
    private CellRow PickByRegion(int x, int y, Rectangle region, CellRow inside, CellRow outside)
    {
        if (!InteropHelpers.IsPointInRectangle(region, y, x))
            return outside;
        return inside;
    }

    internal double GetRowHeightPoints(int row)
    {
        return GetHeight(row, true);
    }

    /// <summary>
    /// Converts the point height to the base unit, truncating toward zero through the int cast.
    /// </summary>
    internal int GetRowHeightInPixels(int row)
    {
        return (int)UnitConversion.Instance.ToBaseUnit((float)GetRowHeightPoints(row), MeasureUnit.Point);
    }

    /// <summary>
    /// The column number is 1-based. No snapshot is created here, so the result may be null.
    /// </summary>
    internal CellHandle GetColumnInfo(int column)
    {
        Refresh();
        return GetSnapshot(column - 1, false);
    }

    /// <summary>
    /// Returns -1 when there is no record at key or it is not a CellRecord2; otherwise returns its
    /// GetStringIndex value.
    /// </summary>
    internal int GetCellStyleIndex(long key)
    {
        Refresh();
        CellRecord2 cell = cellStore.GetCell(key) as CellRecord2;
        if (cell == null)
            return -1;
        return cell.GetStringIndex();
    }

    internal bool? GetFilterState(IWorkbookReader reader)
    {
        return filters.GetState(reader);
    }

    /// <summary>
    /// Splits the packed key into its two parts and formats that position.
    /// </summary>
    internal string GetCellText(long key)
    {
        Refresh();
        return GetFormattedText(CellRange2.GetRowPart(key), CellRange2.LowWord(key));
    }

    internal string GetFormattedText(int column, int row)
    {
        Refresh();
        return cellStore.GetRows().GetString(column, row, workbook.SharedStrings());
    }

    /// <summary>
    /// Returns the shared-string entry referenced by the record at key, or null when there is no
    /// such record.
    /// </summary>
    internal object GetCellValue(long key)
    {
        Refresh();
        CellRecord2 cell = cellStore.GetCell(key) as CellRecord2;
        if (cell == null)
            return null;
        int index = cell.GetStringIndex();
        return workbook.SharedStrings().GetEntry(index);
    }

    internal SortedIntMap GetSharedString(long key)
    {
        Refresh();
        CellRecord2 cell = cellStore.GetCell(key) as CellRecord2;
        if (cell == null)
            return null;
        int index = cell.GetStringIndex();
        return workbook.SharedStrings().GetEntry(index);
    }

    /// <summary>
    /// Maps value-type codes to CLR types. Tuesday, Friday and Saturday all map to string, and any
    /// other code throws.
    /// </summary>
    private Type GetClrType(Weekday valueType)
    {
        switch (valueType)
        {
            case Weekday.Sunday:
                return typeof(bool);
            case Weekday.Monday:
                return typeof(double);
            case Weekday.Tuesday:
            case Weekday.Friday:
            case Weekday.Saturday:
                return typeof(string);
            case Weekday.Wednesday:
                return typeof(DateTime);
            default:
                throw new ArgumentOutOfRangeException(Module.Decode("", 15));
        }
    }

    /// <summary>
    /// Needs no remapping when both sheets share a workbook, so it returns null with map set to
    /// null. Otherwise it passes each stored cell's style index in the block to CollectChildren,
    /// accumulating into `items`. It then asks the target workbook's format table to remap them,
    /// returning one dictionary and outputting the other through map. Empty positions contribute
    /// nothing.
    /// </summary>
    private Dictionary<int, int> BuildIndexMap(int firstColumn, int firstRow, int columnCount, int rowCount, Worksheet target, out Dictionary<int, int> map)
    {
        if (target == null)
            throw new ArgumentNullException(Module.Decode("", 19));
        map = null;
        if (workbook == target.GetWorkbook())
            return null;
        Refresh();
        map = new Dictionary<int, int>();
        Hashtable children = new Hashtable();
        ArrayList items = new ArrayList();
        VertexList formats = workbook.Formats();
        for (int column = firstColumn; column < firstColumn + columnCount; column++)
        {
            for (int row = firstRow; row < firstRow + rowCount; row++)
            {
                long key = CellRange2.ToLinearIndex(row, column);
                CellAddress cell = cellStore.GetCell(key);
                if (cell != null)
                {
                    int styleIndex = cell.ShortValue();
                    formats.CollectChildren(children, items, styleIndex);
                }
            }
        }
        return target.GetParentWorkbook().Formats().RemapDetailed(items, out map);
    }

    /// <summary>
    /// A null cell gives an empty string. Kinds whose value exceeds 253 are handled by the switch,
    /// Merged and Protected are handled separately, and any other kind throws. For Dirty and
    /// Ephemeral, the number becomes a DateTime when its number format's metadata is Empty2, and
    /// stays a plain number otherwise. For Linked, error codes index ErrorNames, and any other
    /// value becomes "TRUE" or "FALSE" through ToString and ToUpper.
    /// </summary>
    internal string FormatCellValue(CellAddress cell)
    {
        if (cell == null)
            return string.Empty;
        object value;
        RecordKind2 kind = cell.GetKind();
        if ((int)kind > 253)
        {
            switch (kind)
            {
                case RecordKind2.Blank:
                    value = string.Empty;
                    break;
                case RecordKind2.Dirty:
                case RecordKind2.Ephemeral:
                {
                    double number = ((IMeasurable)cell).IsFraction();
                    int styleIndex = cell.ShortValue();
                    int formatIndex = workbook.Formats().GetFormat(styleIndex).NumberFormatIndex();
                    SymbolEntry numberFormat = workbook.NumberFormats().GetByIndex(formatIndex);
                    if (numberFormat.Metadata() == Level.Empty2)
                        value = DateTime.FromOADate(number);
                    else
                        value = number;
                    break;
                }
                case RecordKind2.Linked:
                {
                    ArrayValue flag = (ArrayValue)cell;
                    int code = flag.GetValue();
                    if (flag.IsError())
                        value = ExcelReferenceParser.ErrorNames()[code];
                    else
                        value = (flag.GetValue() != 0).ToString().ToUpper();
                    break;
                }
                case RecordKind2.Note:
                    value = ((CellNote)cell).GetValue();
                    break;
                default:
                    throw new ArgumentException(Module.Decode("", 13));
            }
        }
        else if (kind == RecordKind2.Merged)
        {
            CellBuffer buffer = (CellBuffer)cell;
            FormulaToken[] tokens = buffer.GetTokens();
            // A formula that is a single reference shows the referenced cell's text; anything else
            // is formatted from its tokens.
            if (!IsSingleReference(tokens))
                value = FormatValues(cell.LeftValue(), cell.RightValue(), tokens, false, workbook.ReferenceParser());
            else
                value = GetCellText(buffer);
        }
        else if (kind == RecordKind2.Protected)
        {
            CellRecord2 record = (CellRecord2)cell;
            object entry = workbook.SharedStrings().GetItem(record.GetStringIndex());
            SortedIntMap text = entry as SortedIntMap;
            // A rich entry is shown by its label; any other shared-string entry is shown through
            // its own ToString.
            if (text != null)
                value = text.Label();
            else
                value = entry;
        }
        else
        {
            throw new ArgumentException(Module.Decode("", 13));
        }
        return value.ToString();
    }

    /// <summary>
    /// A missing or Blank cell gives DBNull.Value for every value type. Sunday gives true only for
    /// a non-error flag with a nonzero value, so other record kinds give false. Monday gives the
    /// number, or NaN when the cell is not measurable. Wednesday converts that number from an Excel
    /// date. Friday returns GetText, and any other code returns the formatted text.
    /// </summary>
    private object ResolveValue(int column, int row, Weekday valueType, bool formatted)
    {
        Refresh();
        CellAddress cell = cellStore.GetCell(column, row);
        if (cell == null || cell.GetKind() == RecordKind2.Blank)
            return DBNull.Value;
        switch (valueType)
        {
            case Weekday.Sunday:
            {
                ArrayValue flag = cell as ArrayValue;
                return flag != null && !flag.IsError() && flag.GetValue() != 0;
            }
            case Weekday.Monday:
            {
                IMeasurable number = cell as IMeasurable;
                return number != null ? number.IsFraction() : double.NaN;
            }
            case Weekday.Tuesday:
            {
                if (!formatted)
                    return FormatCellValue(cell);
                // For a formatted formula cell, display text wins. Failing that, the number is
                // returned when its format's GetValue differs from Empty2, and the Excel-date
                // conversion otherwise.
                if (cell.GetKind() == RecordKind2.Merged)
                {
                    double number = ((CellBuffer)cell).GetNumber();
                    string text = GetDisplayText(column, row);
                    CellFormat5 format = workbook.Formats().GetFormat(cell.ShortValue());
                    SymbolEntry numberFormat = format.NumberFormat() as SymbolEntry;
                    if (text != null)
                        return text;
                    if (numberFormat.GetValue(number) != Level.Empty2)
                        return number;
                    return InteropHelpers.FromExcelDate(number);
                }
                return FormatCellValue(cell);
            }
            case Weekday.Wednesday:
            {
                IMeasurable number = cell as IMeasurable;
                double date = number != null ? number.IsFraction() : double.NaN;
                return InteropHelpers.FromExcelDate(date);
            }
            case Weekday.Friday:
                return GetText(column, row);
            default:
                return GetFormattedText(column, row);
        }
    }

    /// <summary>
    /// Both arguments must be non-null. The result is cached per key, so the first value's type
    /// decides for that key from then on. For example, if key 2 first sees "abc" it returns Text,
    /// and a later DateTime under key 2 still returns Text. Anything other than a string, DateTime
    /// or TimeSpan is General.
    /// </summary>
    private CellKind ClassifyValue(object value, int key, Hashtable cache)
    {
        if (value == null)
            throw new ArgumentNullException(Module.Decode("", 6));
        if (cache == null)
            throw new ArgumentNullException(Module.Decode("", 6));
        if (cache.Contains(key))
            return (CellKind)cache[key];
        CellKind kind = CellKind.General;
        if (value is string)
            kind = CellKind.Text;
        else if (value is DateTime)
            kind = CellKind.Date;
        else if (value is TimeSpan)
            kind = CellKind.Time;
        cache.Add(key, kind);
        return kind;
    }

    /// <summary>
    /// An explicit style in the store wins. Without one, the column's section index is used when it
    /// exists in the workbook and is neither 0 nor the default. Otherwise the `cells` entry at row
    /// supplies its style, and the workbook default is the final fallback. For example, a cell with
    /// no style, a column style of 0 and a null `cells[row]` gets DefaultStyleIndex().
    /// </summary>
    internal int ComputeSpanLength(int column, int row)
    {
        Refresh();
        int index = cellStore.GetStyleIndex(column, row);
        if (index < 0)
        {
            BinaryTableReader columnInfo = GetSnapshot(column - 1, false);
            int columnStyle = columnInfo != null && workbook.HasStyle(columnInfo.GetSectionIndex()) ? columnInfo.GetSectionIndex() : 0;
            if (columnStyle == 0 || columnStyle == workbook.DefaultStyleIndex())
            {
                CellData rowData = cells[row];
                if (rowData != null)
                    index = rowData.GetStyleIndex();
            }
            else
            {
                index = columnInfo.GetSectionIndex();
            }
        }
        if (index < 0)
            return workbook.DefaultStyleIndex();
        return index;
    }

    /// <summary>
    /// True only for exactly one token of Numeric kind whose row and column are flagged in the row
    /// store.
    /// </summary>
    internal bool IsSingleReference(FormulaToken[] tokens)
    {
        if (tokens == null || tokens.Length != 1)
            return false;
        FormulaToken token = tokens[0];
        if (token.GetTokenKind() != TokenKind3.Numeric)
            return false;
        CellRecord3 reference = token as CellRecord3;
        return cellStore.GetRows().TestFlag(reference.Row, reference.Column);
    }

    internal bool IsReferenceRange(int column, int row)
    {
        Refresh();
        FormulaToken[] tokens = cellStore.GetRows().GetTokens(column, row);
        return IsSingleReference(tokens);
    }

    internal bool HasCellsIn(int column, int row)
    {
        Refresh();
        return cellStore.GetRows().IsCellSet(column, row);
    }

    /// <summary>
    /// Dimension 0 of values is rows and dimension 1 is columns. The block is clipped to the sheet
    /// size, so firstRow = MaxRow - 1 with 5 rows writes only 2. Each first-row cell goes through
    /// GetCell so its style is resolved once per column. Later rows reuse that column's style
    /// through LoadCell. The method returns the number of rows written, or 0 for an empty block.
    /// </summary>
    internal int WriteArray(object[,] values, int firstRow, int firstColumn)
    {
        if (values == null)
            throw new ArgumentNullException(Module.Decode("", 15));
        if (firstRow < 1 || firstRow > workbook.MaxRow())
            throw new ArgumentOutOfRangeException(Module.Decode("", 15));
        if (firstColumn < 1 || firstColumn > workbook.MaxColumn())
            throw new ArgumentNullException(Module.Decode("", 15));
        Refresh();
        int rowCount = Math.Min(firstRow + values.GetLength(0) - 1, workbook.MaxRow()) - firstRow + 1;
        int columnCount = Math.Min(firstColumn + values.GetLength(1) - 1, workbook.MaxColumn()) - firstColumn + 1;
        int[] styles = new int[columnCount];
        if (columnCount <= 0 || rowCount <= 0)
            return 0;
        for (int column = 0; column < columnCount; column++)
        {
            CellRange range = GetCell(column + firstColumn, firstRow);
            range.SetValue(values[0, column]);
            styles[column] = ((CellRange2)range).GetStyleIndex();
        }
        int row;
        for (row = 1; row < rowCount; row++)
        {
            for (int column = 0; column < columnCount; column++)
                LoadCell(firstColumn + column, row + firstRow, styles[column]).SetValue(values[row, column]);
        }
        // After the loop `row` equals rowCount, including a one-row block, where it stays 1.
        return row;
    }

    /// <summary>
    /// Writes down a column when vertical is set, and across a row otherwise, with the count
    /// clipped to the sheet edge. The first date sets the style that the remaining cells reuse. The
    /// method returns the number of cells written, or 0 when the count is not positive.
    /// </summary>
    internal int WriteDates(DateTime[] values, int firstRow, int firstColumn, bool vertical)
    {
        if (values == null)
            throw new ArgumentNullException(Module.Decode("", 2));
        if (firstRow < 1 || firstRow > workbook.MaxRow())
            throw new ArgumentOutOfRangeException(Module.Decode("", 2));
        if (firstColumn < 1 || firstColumn > workbook.MaxColumn())
            throw new ArgumentNullException(Module.Decode("", 2));
        Refresh();
        int index = 0;
        int count;
        if (vertical)
            count = Math.Min(firstRow + values.Length - 1, workbook.MaxRow()) - firstRow + 1;
        else
            count = Math.Min(firstColumn + values.Length - 1, workbook.MaxColumn()) - firstColumn + 1;
        // The workbook default applies only if no first cell is written, and in that case the loop
        // below does not run.
        int style = workbook.DefaultStyleIndex();
        if (count > 0)
        {
            CellRange first = GetCell(firstColumn, firstRow);
            first.DateValue(values[index]);
            style = ((CellRange2)first).GetStyleIndex();
        }
        for (index = 1; index < count; index++)
        {
            CellRange range;
            if (vertical)
                range = LoadCell(firstColumn, firstRow + index, style);
            else
                range = LoadCell(firstColumn + index, firstRow, style);
            range.DateValue(values[index]);
        }
        return count > 0 ? index : 0;
    }
}
