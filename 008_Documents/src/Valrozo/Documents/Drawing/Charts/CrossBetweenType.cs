/*
 * Whether a value axis crosses between categories or at category midpoints.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum CrossBetweenType
{
	Between = 0,
	MidpointCategory = 1,
}
