/*
 * Kinds of spreadsheet conditional formatting rule, numbered 0 to 17: expressions, cell
 * comparisons, scales, bars, icons, ranking, text, blank, error and period tests.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum ConditionalFormatType
{
	Expression = 0,
	CellIs = 1,
	ColorScale = 2,
	DataBar = 3,
	IconSet = 4,
	Top10 = 5,
	UniqueValues = 6,
	DuplicateValues = 7,
	ContainsText = 8,
	NotContainsText = 9,
	BeginsWith = 10,
	EndsWith = 11,
	ContainsBlanks = 12,
	NotContainsBlanks = 13,
	ContainsErrors = 14,
	NotContainsErrors = 15,
	TimePeriod = 16,
	AboveAverage = 17,
}
