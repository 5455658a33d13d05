/*
 * Bit flags in which HighBits, 240, is the union of Flag16 through Flag128.
 */
using System;

[Flags]
internal enum ColorFlags
{
	None = 0,
	Flag1 = 1,
	Flag2 = 2,
	Flag16 = 16,
	Flag32 = 32,
	Flag64 = 64,
	Flag128 = 128,
	HighBits = 240,
}
