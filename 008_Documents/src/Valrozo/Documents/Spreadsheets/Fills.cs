using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A List of Fill entries with no added members or checks.
    /// </summary>
    public class Fills : List<Fill>
    {
        public Fills()
        {
        }
    }
}
