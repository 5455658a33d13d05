/*
 * A list of numeric points that also carries one shared format code.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Drawing.Charts
{
    public class NumberData : List<NumericPoint>
    {
        public string FormatCode { get; set; }
    }
}
