/*
 * How error bar amounts are derived: custom, fixed, percentage, or statistical measures.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum ErrorType
{
	Custom = 0,
	FixedValue = 1,
	Percentage = 2,
	StandardDeviation = 3,
	StandardError = 4,
}
