using System;
using System.Globalization;
using System.Text;

/// <summary>
/// A1-style cell references: zero-based row and column indices to text ("A1", "AB12", "A1:C3",
/// "$B$2") and back. Column letters run A..Z, AA..ZZ, AAA.. and so on.
/// </summary>
internal static class CellAddress
{
    /// <summary>The letters of a zero-based column index: 0 gives "A", 27 gives "AB".</summary>
    public static string GetColumnName(int columnIndex)
    {
        StringBuilder name = new StringBuilder();
        int value = columnIndex + 1;
        while (value > 0)
        {
            int digit = (value - 1) % 26;
            name.Insert(0, (char)('A' + digit));
            value = (value - 1) / 26;
        }
        return name.ToString();
    }

    /// <summary>The reference of a cell: row 0, column 0 gives "A1".</summary>
    public static string GetReference(int rowIndex, int columnIndex)
    {
        return GetColumnName(columnIndex) + (rowIndex + 1).ToString(CultureInfo.InvariantCulture);
    }

    public static string GetReference(uint rowIndex, uint columnIndex)
    {
        return GetReference((int)rowIndex, (int)columnIndex);
    }

    public static string a(int rowIndex, int columnIndex)
    {
        return GetReference(rowIndex, columnIndex);
    }

    public static string a(uint rowIndex, uint columnIndex)
    {
        return GetReference((int)rowIndex, (int)columnIndex);
    }

    public static string ConvertToCell(int rowIndex, int columnIndex)
    {
        return GetReference(rowIndex, columnIndex);
    }

    public static string ConvertToCell(uint rowIndex, uint columnIndex)
    {
        return GetReference((int)rowIndex, (int)columnIndex);
    }

    /// <summary>
    /// A reference from a column index and the row as text; a part that is not relative gets a $.
    /// </summary>
    public static string ConvertToCell(int columnIndex, string row, bool columnRelative, bool rowRelative)
    {
        return (columnRelative ? "" : "$") + GetColumnName(columnIndex) + (rowRelative ? "" : "$") + row;
    }

    public static string FormatReference(int columnIndex, string row, bool columnRelative, bool rowRelative)
    {
        return ConvertToCell(columnIndex, row, columnRelative, rowRelative);
    }

    /// <summary>The reference of a range; a range of one cell is that cell's reference.</summary>
    public static string GetRangeReference(int firstRow, int firstColumn, int lastRow, int lastColumn)
    {
        if (firstRow == lastRow && firstColumn == lastColumn)
        {
            return GetReference(firstRow, firstColumn);
        }
        return GetReference(firstRow, firstColumn) + ":" + GetReference(lastRow, lastColumn);
    }

    /// <summary>The zero-based column index of column letters: "A" gives 0.</summary>
    public static byte b(string letters)
    {
        return (byte)ColumnIndex(letters);
    }

    /// <summary>The zero-based row index of row digits: "1" gives 0.</summary>
    public static int a(string digits)
    {
        return int.Parse(digits, NumberStyles.None, CultureInfo.InvariantCulture) - 1;
    }

    private static int ColumnIndex(string letters)
    {
        int value = 0;
        foreach (char letter in letters)
        {
            value = value * 26 + (char.ToUpperInvariant(letter) - 'A' + 1);
        }
        return value - 1;
    }

    /// <summary>
    /// The zero-based indices of a cell reference; $ signs are allowed. A reference that is not a
    /// column followed by a row throws ArgumentException.
    /// </summary>
    public static void GetIndices(string reference, out uint rowIndex, out uint columnIndex)
    {
        if (!TryParse(reference, out rowIndex, out columnIndex))
        {
            throw new ArgumentException("Invalid cell reference: " + reference, "reference");
        }
    }

    public static void a(string reference, out uint rowIndex, out uint columnIndex)
    {
        GetIndices(reference, out rowIndex, out columnIndex);
    }

    /// <summary>
    /// The corners of a range reference ("A1:C3", or one cell for both corners); false when the
    /// text is no reference.
    /// </summary>
    public static bool a(string reference, out uint firstRow, out uint firstColumn, out uint lastRow, out uint lastColumn)
    {
        firstRow = firstColumn = lastRow = lastColumn = 0;
        if (string.IsNullOrEmpty(reference))
        {
            return false;
        }
        string[] corners = reference.Split(':');
        if (corners.Length > 2 || !TryParse(corners[0], out firstRow, out firstColumn))
        {
            return false;
        }
        if (corners.Length == 1)
        {
            lastRow = firstRow;
            lastColumn = firstColumn;
            return true;
        }
        return TryParse(corners[1], out lastRow, out lastColumn);
    }

    private static bool TryParse(string reference, out uint rowIndex, out uint columnIndex)
    {
        rowIndex = columnIndex = 0;
        if (string.IsNullOrEmpty(reference))
        {
            return false;
        }
        int position = 0;
        if (reference[position] == '$')
        {
            position++;
        }
        int start = position;
        while (position < reference.Length && char.IsLetter(reference[position]))
        {
            position++;
        }
        string letters = reference.Substring(start, position - start);
        if (position < reference.Length && reference[position] == '$')
        {
            position++;
        }
        string digits = reference.Substring(position);
        int row;
        if (letters.Length == 0 || letters.Length > 3 || digits.Length == 0
            || !int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out row) || row < 1)
        {
            return false;
        }
        rowIndex = (uint)(row - 1);
        columnIndex = (uint)ColumnIndex(letters);
        return true;
    }

    /// <summary>A sheet name as a reference prefix needs it: quoted when it holds other than letters, digits, _ and ., inner quotes doubled.</summary>
    public static string EscapeSheetName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return name;
        }
        bool plain = !char.IsDigit(name[0]);
        foreach (char c in name)
        {
            if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
            {
                plain = false;
                break;
            }
        }
        return plain ? name : "'" + name.Replace("'", "''") + "'";
    }
}
