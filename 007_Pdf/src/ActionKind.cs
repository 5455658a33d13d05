using System;
using System.Web;

internal enum ActionKind
{
	GoTo,
	Uri,
	Launch,
	Named,
	Submit,
	Reset,
	JavaScript
}
