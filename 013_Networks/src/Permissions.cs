/*
 * Flags where All is 7, Read|Write|Execute; Admin 8 and Special 16 lie outside All.
 */
using System;

[Flags]
internal enum Permissions
{
	All = 7,
	Write = 2,
	Special = 16,
	Admin = 8,
	Read = 1,
	None = 0,
	Execute = 4
}
