using System;

/// <summary>
/// The subtotal functions of a pivot field as the pivot table part names its items (ST_ItemType); the bits are
/// those of <see cref="CellFlags2"/>, and a member's name is the text written.
/// </summary>
[Flags]
internal enum RowFlags : ushort
{
	@default = 0x0001,
	sum = 0x0002,
	countA = 0x0004,
	avg = 0x0008,
	max = 0x0010,
	min = 0x0020,
	product = 0x0040,
	count = 0x0080,
	stdDev = 0x0100,
	stdDevP = 0x0200,
	var = 0x0400,
	varP = 0x0800
}
