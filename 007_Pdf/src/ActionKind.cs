/*
 * Seven kinds valued 0 to 6, with Point at 3.
 */
using System;
using System.Web;

internal enum ActionKind
{
	a,
	b,
	c,
	Point,
	e,
	f,
	g
}
