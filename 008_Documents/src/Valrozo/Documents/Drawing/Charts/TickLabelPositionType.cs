/*
 * Where axis tick labels sit: high, low, next to axis, or hidden.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum TickLabelPositionType
{
	High = 0,
	Low = 1,
	NextTo = 2,
	None = 3,
}
