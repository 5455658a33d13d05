/*
 * Text 1 and Images 2 are bits; All 3 sets both.
 */
using System;
using System.Security;
using System.Security.Permissions;

[Flags]
internal enum ExportFlags
{
	None = 0x0,
	Text = 1,
	Images = 2,
	All = 3
}
