/*
 * Bits 1 and 2 plus None as 0; a, b and c alias them.
 */
using System;

[Flags]
internal enum SaveFlags
{
	None = 0,
	Flag1 = 1,
	Flag2 = 2,
	a = None,
	b = Flag1,
	c = Flag2,
}
