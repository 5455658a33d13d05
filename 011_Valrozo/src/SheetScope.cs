/*
 * Scope2 to Scope5 hold 2 to 5; Worksheets, at 0, alone has a Description.
 */
using System.ComponentModel;

internal enum SheetScope
{
	Scope2 = 2,
	Scope3,
	Scope4,
	Scope5,
	[Description("Worksheets")]
	Worksheets = 0,
	a = Scope2,
	b = Scope3,
	c = Scope4,
	d = Scope5,
	e = Worksheets,
}
