/*
 * Base time unit for chart date axes: days, months or years.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum TimeUnitType
{
	Days = 0,
	Months = 1,
	Years = 2,
}
