using System;

/// <summary>
/// The subtotal functions of a pivot table field (SXVD grbitSub [MS-XLS 2.4.309]) in their bit order: default,
/// sum, counta, average, max, min, product, count, stdev, stdevp, var, varp.
/// </summary>
[Flags]
internal enum CellFlags2 : ushort
{
	Strike = 0x0001,
	Locked = 0x0002,
	Underline = 0x0004,
	Bold = 0x0008,
	Shadow = 0x0010,
	Outline = 0x0020,
	Dashed = 0x0040,
	Italic = 0x0080,
	Dotted = 0x0100,
	Wrapped = 0x0200,
	Hidden2 = 0x0400,
	Merged = 0x0800,
}
