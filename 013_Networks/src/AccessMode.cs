/*
 * Same bit values as Access, declared in reverse order; Read|Write is 3.
 */
using System;

[Flags]
internal enum AccessMode
{
	Write = 2,
	Read = 1,
	None = 0
}
