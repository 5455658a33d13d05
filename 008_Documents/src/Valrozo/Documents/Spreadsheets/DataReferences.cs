/*
 * A List of DataReference entries with no added members or checks.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class DataReferences : List<DataReference>
    {
        public DataReferences()
        {
        }
    }
}
