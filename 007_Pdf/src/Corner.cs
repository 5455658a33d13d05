/*
 * Odd codes for corners and centre, TopLeft 1 to Center 9; None is 0.
 */
using System.Security;
using System.Security.Permissions;

internal enum Corner
{
	BottomRight = 7,
	TopRight = 3,
	Center = 9,
	TopLeft = 1,
	None = 0,
	BottomLeft = 5
}
