using System.Security;
using System.Security.Permissions;

internal enum ButtonKind
{
	Push,
	Check,
	Radio,
	Reset,
	Submit
}
