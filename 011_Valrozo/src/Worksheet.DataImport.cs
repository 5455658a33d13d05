/*
 * Writes .NET arrays, DataColumns, DataTables and DataViews into worksheet cells starting at a
 * 1-based row and column, either down a column or across a row. Every public overload fills in
 * defaults and funnels into WriteObjects, one of the two full WriteTable overloads, or the full
 * WriteView overload. These validate coordinates, call Refresh, clamp the block to the table and
 * to the sheet limits, write an optional caption row, and then pick a plain or a type-aware cell
 * writer. The returned count is the number of data rows written, not counting the header row.
 */
using System;
using System.Collections;
using System.Data;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
    internal int WriteDoubles(double[] arr, int row, int col, bool vertical)
    {
        // The ArrayList boxes each element so that ToArray yields the object[] that WriteObjects
        // takes.
        var list = new ArrayList(arr);
        return WriteObjects(list.ToArray(), row, col, vertical);
    }

    internal int WriteInts(int[] arr, int row, int col, bool vertical)
    {
        var list = new ArrayList(arr);
        return WriteObjects(list.ToArray(), row, col, vertical);
    }

    /// <summary>
    /// Returns the number of cells written; values past the sheet edge are dropped rather than
    /// raising an error.
    /// </summary>
    internal int WriteObjects(object[] arr, int row, int col, bool vertical)
    {
        int count, style;
        CellRange cell;

        if (arr == null)
            throw new ArgumentNullException("arr");

        if (row < 1)
            throw new ArgumentOutOfRangeException("row");

        if (row > Parameters.MaxRow())
            throw new ArgumentOutOfRangeException("row");

        if (col < 1)
            throw new ArgumentOutOfRangeException("col");

        if (col > Parameters.MaxCol())
            throw new ArgumentOutOfRangeException("col");

        Refresh();
        var i = 0;

        if (vertical)
        {
            // Clamps to the last sheet row, e.g. row = MaxRow - 2 with 10 values gives count = 3,
            // so only the first three values are written.
            count = Math.Min(row + arr.Length - 1, Parameters.MaxRow()) - row + 1;
        }
        else
        {
            count = Math.Min(col + arr.Length - 1, Parameters.MaxCol()) - col + 1;
        }

        // The default style is only a fallback; when at least one cell is written it is replaced
        // by the style the first cell has after its value is set.
        style = Parameters.DefaultStyleIndex();
        if (count > 0)
        {
            // GetCell takes the column before the row.
            cell = GetCell(col, row);
            cell.SetValue(arr[i]);
            // Every later cell is created through LoadCell with this same style index, so the
            // whole run shares the first cell's style.
            style = ((CellRange2)cell).StyleIndex();
        }

        for (i = 1; i < count; i++)
        {
            if (vertical)
            {
                cell = LoadCell(col, row + i, style);
            }
            else
            {
                cell = LoadCell(col + i, row, style);
            }

            cell.SetValue(arr[i]);
        }

        // For a non-empty array the loop leaves i equal to count, the number of cells written.
        return i;
    }

    internal int WriteStrings(string[] arr, int row, int col, bool vertical)
    {
        return WriteObjects(arr, row, col, vertical);
    }

    internal int WriteColumn(DataColumn col, bool headers, int row, int column)
    {
        if (col == null)
            throw new ArgumentNullException("col");

        var cols = new DataColumn[1];
        cols[0] = col;

        // Wraps the single column in an array so it follows the same path as WriteColumns.
        return WriteColumns(cols, headers, row, column);
    }

    internal int WriteColumns(DataColumn[] cols, bool headers, int row, int column)
    {
        if (cols == null)
            throw new ArgumentNullException("cols");

        if (cols.Length == 0)
            throw new ArgumentException("cols");

        // Rows are read from the first column's table, so every column in the array is looked up
        // in that table's rows; -1 for height and width means all rows and all given columns.
        return WriteTable(cols[0].Table, headers, row, column, -1, -1, cols, false);
    }

    internal int WriteTable(DataTable table, CellFormula target, bool headers)
    {
        return WriteTable(table, target, headers, 0, 0);
    }

    internal int WriteTable(DataTable table, bool headers, int row, int col)
    {
        return WriteTable(table, headers, row, col, -1, -1);
    }

    internal int WriteTable(DataTable table, CellFormula target, bool headers, int rowOffset, int colOffset)
    {
        return WriteTable(table, target, headers, rowOffset, colOffset, -1, -1);
    }

    internal int WriteTable(DataTable table, bool headers, int row, int col, bool reverse)
    {
        return WriteTable(table, headers, row, col, -1, -1, reverse);
    }

    internal int WriteTable(DataTable table, bool headers, int row, int col, int height, int width)
    {
        return WriteTable(table, headers, row, col, height, width, null, false);
    }

    internal int WriteTable(DataTable table, CellFormula target, bool headers, int rowOffset, int colOffset, int height, int width)
    {
        return WriteTable(table, target, headers, rowOffset, colOffset, height, width, false);
    }

    internal int WriteTable(DataTable table, bool headers, int row, int col, int height, int width, bool reverse)
    {
        return WriteTable(table, headers, row, col, height, width, null, reverse);
    }

    /// <summary>
    /// Places the table inside the range of a formula target, at the given offsets from the range's
    /// first row and column, instead of at absolute coordinates.
    /// </summary>
    internal int WriteTable(DataTable table, CellFormula target, bool headers, int rowOffset, int colOffset, int height, int width, bool reverse)
    {
        if (table == null)
            throw new ArgumentNullException("table");

        if (target == null)
            throw new ArgumentNullException("target");

        if (rowOffset < 0)
            throw new ArgumentOutOfRangeException("rowOffset");

        if (colOffset < 0)
            throw new ArgumentOutOfRangeException("colOffset");

        Refresh();
        CellRange range = target.GetRange();
        // Only CellRange2 ranges are handled; any other range kind is rejected before anything is
        // written.
        if (!(range is CellRange2))
            throw new NotSupportedException();

        var count = table.Rows.Count;
        // A negative or too large height or width means the whole table, e.g. height -1 on a
        // 20-row table becomes 20.
        if (height < 0 || height > count)
        {
            height = count;
        }

        count = table.Columns.Count;
        if (width < 0 || width > count)
        {
            width = count;
        }

        // Spare columns left after the offset and the block, e.g. a range spanning columns 3 to 7
        // with colOffset 1 and width 3 leaves 1; a negative result means the block does not fit.
        var freeCols = range.GetColumnEnd() - range.FirstColumn() + 1 - colOffset - width;
        var freeRows = range.GetRowStart() - range.FirstRow() + 1 - rowOffset - height;
        if (headers)
        {
            // The caption row takes one more row of the range.
            freeRows--;
        }

        if (freeRows < 0)
            throw new NotSupportedException();

        if (freeCols < 0)
            throw new NotSupportedException();

        // Cells are written to the range's own worksheet, which need not be this one.
        Worksheet sheet = range.GetWorksheet();
        var cols = new DataColumn[count];
        table.Columns.CopyTo(cols, 0);

        if (headers)
        {
            for (var i = 0; i < width; i++)
            {
                range.GetCell(range.FirstRow() + rowOffset, range.FirstColumn() + colOffset + i).SetValue(cols[i].Caption);
            }
            // Moving the offset down one row makes the data start below the captions.
            rowOffset++;
        }

        // When reverse is true the type-aware writer is used; otherwise values go through plain
        // SetValue.
        if (reverse)
        {
            sheet.WriteTypedCells(table, range.FirstRow() + rowOffset, range.FirstColumn() + colOffset, height, width, cols);
            return height;
        }

        sheet.WriteTableCells(table, range.FirstRow() + rowOffset, range.FirstColumn() + colOffset, height, width, cols);
        return height;
    }

    internal int WriteTable(DataTable table, bool headers, int row, int col, int height, int width, DataColumn[] cols, bool reverse)
    {
        if (table == null)
            throw new ArgumentNullException("table");

        if (row < 1)
            throw new ArgumentOutOfRangeException("row");

        if (row > Parameters.MaxRow())
            throw new ArgumentOutOfRangeException("row");

        if (col < 1)
            throw new ArgumentOutOfRangeException("col");

        if (col > Parameters.MaxCol())
            throw new ArgumentOutOfRangeException("col");

        Refresh();

        // A null or empty column list means every column of the table, in table order.
        if (cols == null || cols.Length == 0)
        {
            cols = new DataColumn[table.Columns.Count];
            table.Columns.CopyTo(cols, 0);
        }

        var count = table.Rows.Count;
        if (height < 0 || height > count)
        {
            height = count;
        }

        count = cols.Length;
        if (width < 0 || width > count)
        {
            width = count;
        }

        // Width is cut to the columns left on the sheet from col onward.
        width = Math.Min(width, Parameters.MaxCol() - col + 1);

        if (headers)
        {
            for (var i = 0; i < width; i++)
            {
                SetTextCell(row, col + i, cols[i].Caption);
            }
            // The header row is consumed before height is clamped, so the sheet-edge limit counts
            // the caption row.
            row++;
        }

        height = Math.Min(height, Parameters.MaxRow() - row + 1);

        if (reverse)
        {
            WriteTypedCells(table, row, col, height, width, cols);
            return height;
        }

        WriteTableCells(table, row, col, height, width, cols);
        return height;
    }

    /// <summary>
    /// One BoundStub is moved to each target cell with AssignBounds instead of creating a cell
    /// object per value; rows are taken in table order from index 0.
    /// </summary>
    private void WriteTableCells(DataTable from, int row, int col, int height, int width, DataColumn[] source)
    {
        var cell = new BoundStub(GetOwner(), this);
        for (var i = 0; i < height; i++)
        {
            var dataRow = from.Rows[i];
            for (var j = 0; j < width; j++)
            {
                var column = source[j];
                cell.AssignBounds(row + i, col + j);
                // The raw value, including DBNull, is handed to SetValue, which decides how to
                // store it.
                cell.SetValue(dataRow[column]);
            }
        }
    }

    /// <summary>
    /// Chooses a setter per column from the column's DataType: text, date and time get dedicated
    /// setters and every other type falls back to SetValue.
    /// </summary>
    private void WriteTypedCells(DataTable from, int row, int col, int height, int width, DataColumn[] source)
    {
        var cell = new BoundStub(GetOwner(), this);
        var list = new ArrayList();

        // Kinds are computed once for all source columns, not only the first width ones, so the
        // inner loop indexes the list by column position.
        for (var i = 0; i < source.Length; i++)
        {
            var column = source[i];
            if (column.DataType == typeof(string))
            {
                list.Add(CellKind.Text);
            }
            else if (column.DataType == typeof(DateTime))
            {
                list.Add(CellKind.Date);
            }
            else if (column.DataType == typeof(TimeSpan))
            {
                list.Add(CellKind.Time);
            }
            else
            {
                list.Add(CellKind.Other);
            }
        }

        for (var i = 0; i < height; i++)
        {
            var dataRow = from.Rows[i];
            for (var j = 0; j < width; j++)
            {
                var column = source[j];
                var kind = (CellKind)list[j];
                cell.AssignBounds(row + i, col + j);
                var value = dataRow[column];

                // Null database values become empty text instead of reaching the typed casts.
                if (value == DBNull.Value)
                {
                    cell.SetText("");
                    continue;
                }

                switch (kind)
                {
                    case CellKind.Text:
                        // DataTable stores values in the column's DataType, so these casts match
                        // the kind chosen above.
                        cell.SetText((string)value);
                        break;

                    case CellKind.Date:
                        cell.SetDate((DateTime)value);
                        break;

                    case CellKind.Time:
                        cell.SetTime((TimeSpan)value);
                        break;

                    default:
                        cell.SetValue(value);
                        break;
                }
            }
        }
    }

    internal int WriteView(DataView view, bool headers, int row, int col)
    {
        return WriteView(view, headers, row, col, false);
    }

    internal int WriteView(DataView view, bool headers, int row, int col, bool reverse)
    {
        if (view == null)
            throw new ArgumentNullException("view");

        // Defaults to every row visible through the view and every column of its table.
        return WriteView(view, headers, row, col, view.Count, view.Table.Columns.Count, reverse);
    }

    internal int WriteView(DataView view, bool headers, int row, int col, int height, int width)
    {
        return WriteView(view, headers, row, col, height, width, false);
    }

    internal int WriteView(DataView view, bool headers, int row, int col, int height, int width, bool reverse)
    {
        if (view == null)
            throw new ArgumentNullException("view");

        if (row < 1)
            throw new ArgumentOutOfRangeException("row");

        if (row > Parameters.MaxRow())
            throw new ArgumentOutOfRangeException("row");

        if (col < 1)
            throw new ArgumentOutOfRangeException("col");

        if (col > Parameters.MaxCol())
            throw new ArgumentOutOfRangeException("col");

        Refresh();
        // Columns come from the view's underlying table, while rows come from the view, so any
        // sort and filter of the view decide which rows are written and in what order.
        DataColumnCollection cols = view.Table.Columns;
        int count = view.Count;

        if (height < 0 || height > count)
            height = count;

        count = cols.Count;

        if (width < 0 || width > count)
            width = count;

        width = Math.Min(width, Parameters.MaxCol() - col + 1);

        if (headers)
        {
            for (int i = 0; i < width; i++)
            {
                // Captions go through GetRangeAccess, not SetTextCell as in WriteTable.
                GetRangeAccess().GetCell(row, col + i).SetValue(cols[i].Caption);
            }
            row++;
        }

        height = Math.Min(height, Parameters.MaxRow() - row + 1);

        // When reverse is true the work is handed to FillFromView; otherwise WriteViewCells writes
        // the cells.
        if (reverse)
        {
            FillFromView(view, row, col, height, width);
            return height;
        }

        WriteViewCells(view, row, col, height, width);
        return height;
    }

    /// <summary>
    /// Walks the first height rows of the view in view order and the first width columns by index,
    /// creating each cell with GetCell and setting its value with SetValue.
    /// </summary>
    private void WriteViewCells(DataView view, int row, int col, int height, int width)
    {
        int numRows = 0;

        while (numRows < height)
        {
            var rowView = view[numRows];
            int numCols = 0;

            while (numCols < width)
            {
                GetCell(col + numCols, row + numRows).SetValue(rowView[numCols]);

                numCols++;
            }

            numRows++;
        }
    }
}
