/*
 * One bit per style in 16 bits, Bold 1 to SmallCaps 0x200; zero has no name.
 */
using System;

[Flags]
internal enum TextStyleFlags : ushort
{
	Bold = 1,
	Italic = 2,
	Shadow = 0x20,
	Outline = 0x10,
	Underline = 4,
	SmallCaps = 0x200,
	Strikeout = 8,
	Superscript = 0x80,
	Condensed = 0x40,
	Subscript = 0x100
}
