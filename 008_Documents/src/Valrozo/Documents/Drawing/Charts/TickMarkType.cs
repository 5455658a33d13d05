/*
 * Tick mark placement on an axis: crossing, inside, none or outside.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum TickMarkType
{
	Cross = 0,
	Inside = 1,
	None = 2,
	Outside = 3,
}
