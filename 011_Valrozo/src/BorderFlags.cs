using System;

/// <summary>
/// Single bits from 1 to 64 give 127 when all are set. There is no zero member, so an empty set has
/// no name.
/// </summary>
[Flags]
internal enum BorderFlags
{
	Flag8 = 8,
	Flag32 = 32,
	Flag16 = 16,
	Flag64 = 64,
	Flag2 = 2,
	Flag1 = 1,
	Flag4 = 4,
	// The SXFDB bits as the pivot cache writer names them: all items cached, some unhashed, numbers among the
	// items, text or other values among them.
	Top = Flag1,
	Bottom = Flag2,
	Left = Flag32,
	Right = Flag64
}
