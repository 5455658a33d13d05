/*
 * How a split chart separates points: custom, percent, position or value.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum SplitType
{
	Custom = 0,
	Percent = 1,
	Position = 2,
	Value = 3,
}
