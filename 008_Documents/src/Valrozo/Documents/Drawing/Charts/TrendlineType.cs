/*
 * The six regression and averaging models available for chart trendlines.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum TrendlineType
{
	Exponential = 0,
	Linear = 1,
	Logarithmic = 2,
	MovingAverage = 3,
	Polynomial = 4,
	Power = 5,
}
