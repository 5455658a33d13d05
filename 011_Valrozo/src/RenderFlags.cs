/*
 * Flag bits as powers of two from 2 to 2048; 1 and 0 are unnamed.
 */
using System;

[Flags]
internal enum RenderFlags
{
	Flag8 = 8,
	Flag128 = 128,
	Flag4 = 4,
	Flag16 = 16,
	Flag32 = 32,
	Flag64 = 64,
	Flag256 = 256,
	Flag512 = 512,
	Flag2 = 2,
	Flag1024 = 1024,
	Flag2048 = 2048
}
