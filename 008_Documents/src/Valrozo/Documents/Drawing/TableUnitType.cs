/*
 * Measurement unit for table sizes: Nil, Auto, Dxa or Pct, defaulting to Nil.
 */
namespace Valrozo.Documents.Drawing;

public enum TableUnitType
{
	Nil = 0,
	Auto = 1,
	Dxa = 2,
	Pct = 3,
}
