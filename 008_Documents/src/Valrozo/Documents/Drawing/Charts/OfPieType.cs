/*
 * Secondary chart form for of-pie charts: a second pie or a bar.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum OfPieType
{
	Pie = 0,
	Bar = 1,
}
