/*
 * Single-bit flags named after their bit position, so each BitN equals 2 to the power N; Bit16 is
 * 65536. Bit4And5 is 48, which is Bit4 | Bit5, and None, Default and Empty all equal 0.
 */
using System;

namespace Valrozo.Documents.Xls
{
    [Flags]
    internal enum StyleFlags
    {
        Bit17 = 131072,
        Bit12 = 4096,
        Bit26 = 67108864,
        None = 0,
        Bit22 = 4194304,
        Default = 0,
        Bit20 = 1048576,
        Bit21 = 2097152,
        Bit18 = 262144,
        Empty = 0,
        Bit1 = 2,
        Bit6 = 64,
        Bit4And5 = 48,
        Bit5 = 32,
        Bit4 = 16,
        Bit27 = 134217728,
        Bit16 = 65536,
        Bit0 = 1
    }
}
