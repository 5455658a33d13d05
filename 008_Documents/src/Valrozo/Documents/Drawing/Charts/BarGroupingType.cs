/*
 * How bar chart series combine: percent stacked, clustered, standard or stacked.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum BarGroupingType
{
	PercentStacked = 0,
	Clustered = 1,
	Standard = 2,
	Stacked = 3,
}
