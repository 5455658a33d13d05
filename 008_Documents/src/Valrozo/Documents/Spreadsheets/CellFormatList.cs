using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the cell format collection.
    /// </summary>
    internal class CellFormatList : List<CellFormat3>
    {
    }
}
