/*
 * Radar chart drawing style: standard lines, with markers, or filled area.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum RadarStyleType
{
	Standard = 0,
	Marker = 1,
	Filled = 2,
}
