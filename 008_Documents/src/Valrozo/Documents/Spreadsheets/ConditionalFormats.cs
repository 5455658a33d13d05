/*
 * A plain list of ConditionalFormat entries with no members of its own.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class ConditionalFormats : List<ConditionalFormat>
    {
        public ConditionalFormats() { }
    }
}
