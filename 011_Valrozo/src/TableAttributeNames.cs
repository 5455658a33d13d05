/*
 * Holds the XML local names used for table markup, such as table, tableColumns and autoFilter, as
 * compile-time constants, so each use is inlined into the calling code.
 */
using System.CodeDom.Compiler;

internal sealed class TableAttributeNames
{
    internal const string AutoFilter = "autoFilter";

    internal const string DisplayName = "displayName";

    internal const string Id = "id";

    internal const string Name = "name";

    internal const string Ref = "ref";

    internal const string ShowColumnStripes = "showColumnStripes";

    internal const string ShowRowStripes = "showRowStripes";

    internal const string Table = "table";

    internal const string TableColumn = "tableColumn";

    internal const string TableColumns = "tableColumns";

    internal const string TablePart = "tablePart";

    internal const string TableParts = "tableParts";

    internal const string TableStyleInfo = "tableStyleInfo";

    internal const string TotalsRowCount = "totalsRowCount";

    internal const string TotalsRowFunction = "totalsRowFunction";

    internal const string TotalsRowLabel = "totalsRowLabel";

    internal const string TotalsRowShown = "totalsRowShown";

    /// <summary>
    /// The private constructor keeps the class from being instantiated; callers reach the constants
    /// through the type name.
    /// </summary>
    private TableAttributeNames()
    {
    }
}
