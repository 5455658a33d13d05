/*
 * Built-in scaling units for chart values, from Hundreds (0) to Trillions (8).
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum BuiltInUnitType
{
	Hundreds = 0,
	Thousands = 1,
	TenThousands = 2,
	HundredThousands = 3,
	Millions = 4,
	TenMillions = 5,
	HundredMillions = 6,
	Billions = 7,
	Trillions = 8,
}
