/*
 * Single bits: Italic 2, Bold 4, Underline 8, Strikeout 0x40, Shadow 0x80.
 */
using System;

[Flags]
internal enum TextFlags
{
	Underline = 8,
	Bold = 4,
	None = 0,
	Strikeout = 0x40,
	Shadow = 0x80,
	Italic = 2
}
