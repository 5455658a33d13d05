/*
 * Measurement units for lengths and sizes; the default value Auto is 0.
 */
namespace Valrozo.Documents.Drawing;

public enum UnitType
{
	Auto = 0,
	Point = 1,
	Twip = 2,
	Emu = 3,
	EighthOfAPoint = 4,
	HalfOfAPoint = 5,
	Percent50 = 6,
	Line240 = 7,
	Nil = 8,
}
