/*
 * Flags: low bits 1, 2, 4, bits 65536 and 131072; Mask covers low 16 bits.
 */
using System;

[Flags]
internal enum FormatOptions
{
	Mask = 65535,
	HighFlag = 131072,
	LowFlag = 65536,
	Four = 4,
	None = 0,
	One = 1,
	Two = 2
}
