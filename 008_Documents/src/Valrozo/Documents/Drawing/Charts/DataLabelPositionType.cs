/*
 * Placement choices for chart data labels relative to their data points.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum DataLabelPositionType
{
	BestFit = 0,
	Bottom = 1,
	Center = 2,
	InsideBase = 3,
	InsideEnd = 4,
	Left = 5,
	OutsideEnd = 6,
	Right = 7,
	Top = 8,
}
