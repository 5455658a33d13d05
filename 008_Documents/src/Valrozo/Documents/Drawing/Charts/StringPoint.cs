/*
 * A single cached string point; neither the index nor the value is checked.
 */
using System;

namespace Valrozo.Documents.Drawing.Charts
{
    public class StringPoint
    {
        public int? Index { get; set; }

        public string NumericValue { get; set; }
    }
}
