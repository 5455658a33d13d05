/*
 * Scatter chart styles combining straight or smoothed lines with optional markers.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum ScatterStyleType
{
	Line = 0,
	LineMarker = 1,
	Marker = 2,
	Smooth = 3,
	SmoothMarker = 4,
}
