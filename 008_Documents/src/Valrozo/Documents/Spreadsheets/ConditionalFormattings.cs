/*
 * A plain list of ConditionalFormatting entries with no members of its own.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class ConditionalFormattings : List<ConditionalFormatting>
    {
        public ConditionalFormattings() { }
    }
}
