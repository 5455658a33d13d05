using System;
using System.Collections;

/// <summary>
/// A pivot cache field: its name and its distinct items (SXFDB with its SXSTRING, SXNUM, SXBOOL, SXDTR
/// and SXNIL items). Rows of the cache hold an item's index per field.
/// </summary>
internal class PageInfo
{
    private string name;
    private ArrayList items = new ArrayList();
    private BorderFlags flags = BorderFlags.Flag1;

    public PageInfo(string name)
    {
        this.name = name;
    }

    /// <summary>The field name.</summary>
    public string h()
    {
        return name;
    }

    /// <summary>The number of distinct items.</summary>
    public int i()
    {
        return items.Count;
    }

    /// <summary>The item at an index.</summary>
    public object b(int index)
    {
        return items[index];
    }

    /// <summary>
    /// The SXFDB flags: 1 all items cached, 32 numbers among them, 64 text or other values.
    /// </summary>
    public BorderFlags k()
    {
        return flags;
    }

    /// <summary>
    /// Reads the column's cells from the row after the header to the last row and returns each
    /// row's item index, adding the values not seen yet.
    /// </summary>
    public int[] a(Worksheet sheet, int firstRow, int lastRow, int column)
    {
        int[] indexes = new int[lastRow - firstRow + 1];
        for (int row = firstRow; row <= lastRow; row++)
        {
            object value = sheet.GetRangeByPoint(row, column).GetValue();
            if (value == null)
            {
                value = String.Empty;
            }
            int index = items.IndexOf(value);
            if (index < 0)
            {
                index = items.Add(value);
                flags |= value is double ? BorderFlags.Flag32 : BorderFlags.Flag64;
            }
            indexes[row - firstRow] = index;
        }
        return indexes;
    }
}
