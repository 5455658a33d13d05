/*
 * Read 1 and Write 2 combine as bits; None means neither.
 */
using System;

[Flags]
internal enum AccessFlags
{
	None = 0x0,
	Read = 0x1,
	Write = 0x2
}
