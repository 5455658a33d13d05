/*
 * Ten single-bit flags from 1 to 512 plus None; any subset combines.
 */
using System;

[Flags]
internal enum ParseFlags
{
	Strict = 8,
	Verbose = 512,
	None = 0,
	Trim = 2,
	Legacy = 256,
	Quoted = 16,
	Escaped = 128,
	Multiline = 4,
	Comments = 32,
	Lenient = 1,
	Inline = 64
}
