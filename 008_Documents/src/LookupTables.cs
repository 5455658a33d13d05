/*
 * Shared static tables that map string keys to integer indexes. They are not initialised here, so
 * each stays null until other code assigns it, and any code can read or change it.
 */
using System.Collections.Generic;

internal class LookupTables
{
    internal static Dictionary<string, int> ColumnIndexes;
    internal static Dictionary<string, int> RowIndexes;
    internal static Dictionary<string, int> ChartIndexes;
    internal static Dictionary<string, int> PivotIndexes;
    internal static Dictionary<string, int> FormatIndexes;
    internal static Dictionary<string, int> StyleIndexes;
}
