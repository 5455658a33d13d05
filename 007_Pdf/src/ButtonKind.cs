/*
 * Same five names and values, 0 to 4, as the public PdfBorderStyle.
 */
using System.Security;
using System.Security.Permissions;

internal enum ButtonKind
{
	Solid,
	Dashed,
	Beveled,
	Inset,
	Underline
}
