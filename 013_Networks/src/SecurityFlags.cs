/*
 * Flags 1 to 16; Mixed is 9, the union of Basic and Secure.
 */
using System;

[Flags]
internal enum SecurityFlags
{
	Mixed = 9,
	Secure = 8,
	Extended = 16,
	Basic = 1,
	None = 0,
	Encrypted = 4,
	Signed = 2
}
