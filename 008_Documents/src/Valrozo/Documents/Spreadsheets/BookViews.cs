/*
 * A plain list of WorkbookView entries; it adds nothing to List.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class BookViews : List<WorkbookView>
    {
    }
}
