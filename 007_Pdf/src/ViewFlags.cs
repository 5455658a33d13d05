/*
 * Bits in a short: Hidden 8 and Locked 2048; other bits are unnamed.
 */
using System;

[Flags]
internal enum ViewFlags : short
{
	Hidden = 8,
	Locked = 2048
}
