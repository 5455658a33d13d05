/*
 * Dash patterns 0 to 5, each one below its DashStyle namesake.
 */
using System.Xml.XPath;

internal enum EventKind
{
	Solid,
	Dash,
	Dot,
	DashDot,
	DashDotDot,
	Custom
}
