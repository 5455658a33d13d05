/*
 * Series grouping: percent stacked, standard or stacked; BarGroupingType also has Clustered.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum GroupingType
{
	PercentStacked = 0,
	Standard = 1,
	Stacked = 2,
}
