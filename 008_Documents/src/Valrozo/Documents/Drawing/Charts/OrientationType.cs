/*
 * Axis direction: values run maximum to minimum or minimum to maximum.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum OrientationType
{
	MaxMin = 0,
	MinMax = 1,
}
