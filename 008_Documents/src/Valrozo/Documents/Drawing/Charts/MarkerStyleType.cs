/*
 * Shapes for chart data point markers, including automatic, none and picture.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum MarkerStyleType
{
	Auto = 0,
	Circle = 1,
	Dash = 2,
	Diamond = 3,
	Dot = 4,
	None = 5,
	Picture = 6,
	Plus = 7,
	Square = 8,
	Star = 9,
	Triangle = 10,
	X = 11,
}
