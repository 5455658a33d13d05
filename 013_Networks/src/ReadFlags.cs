/*
 * Seventeen single-bit flags from 1 to 65536, declared out of order; no zero member.
 */
using System;

[Flags]
internal enum ReadFlags
{
	Flag16384 = 16384,
	Flag32768 = 32768,
	Flag65536 = 65536,
	Flag32 = 32,
	Flag16 = 16,
	Flag8 = 8,
	Flag4 = 4,
	Flag2048 = 2048,
	Flag4096 = 4096,
	Flag8192 = 8192,
	Flag1024 = 1024,
	Flag128 = 128,
	Flag512 = 512,
	Flag256 = 256,
	Flag64 = 64,
	Flag2 = 2,
	Flag1 = 1
}
