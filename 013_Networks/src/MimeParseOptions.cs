/*
 * Flags with the same values as Access: None 0, Read 1, Write 2.
 */
using System;

[Flags]
internal enum MimeParseOptions
{
	None = 0,
	Read = 1,
	Write = 2
}
