/*
 * Message state flags: six bits from 1 to 32 combine; Empty is 0.
 */
using System;

namespace Valrozo.Networks.Imap4;

[Flags]
public enum Imap4MessageFlags
{
	Answered = 2,
	Deleted = 8,
	Draft = 0x10,
	Flagged = 4,
	Empty = 0,
	Recent = 0x20,
	Readed = 1
}
