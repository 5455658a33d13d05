/*
 * Where the chart legend sits; TopRight is the only corner option.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum LegendPositionType
{
	Bottom = 0,
	TopRight = 1,
	Left = 2,
	Right = 3,
	Top = 4,
}
