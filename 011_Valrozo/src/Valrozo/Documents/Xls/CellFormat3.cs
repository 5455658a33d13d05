/*
 * Flag bits for the parts of a format, from Number 1 to Style 64; All is 127, every one of the
 * seven bits set (1+2+4+8+16+32+64).
 */
using System;

namespace Valrozo.Documents.Xls
{
    [Flags]
    internal enum CellFormat3
    {
        All = 127,
        Alignment = 2,
        Number = 1,
        Fill = 16,
        None = 0,
        Font = 4,
        Border = 8,
        Protection = 32,
        Style = 64,
        e = None,
    }
}
