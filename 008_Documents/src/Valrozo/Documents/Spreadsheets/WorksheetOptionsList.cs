using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the worksheet options collection.
    /// </summary>
    internal class WorksheetOptionsList : List<WorksheetOptions>
    {
    }
}
