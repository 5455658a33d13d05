/*
 * One numeric data point: an optional index, a value held as text and a format code.
 */
using System;

namespace Valrozo.Documents.Drawing.Charts
{
    public class NumericPoint
    {
        public string FormatCode { get; set; }
        public int? Index { get; set; }
        public string NumericValue { get; set; }
    }
}
