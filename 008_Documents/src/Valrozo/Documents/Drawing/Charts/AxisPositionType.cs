/*
 * Side of the chart on which an axis sits: bottom, left, right or top.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum AxisPositionType
{
	Bottom = 0,
	Left = 1,
	Right = 2,
	Top = 3,
}
