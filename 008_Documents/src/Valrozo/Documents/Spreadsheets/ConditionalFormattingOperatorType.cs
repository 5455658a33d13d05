/*
 * Operators for conditional formatting rules: six comparisons, two range tests, and four text
 * matches.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum ConditionalFormattingOperatorType
{
	LessThan = 0,
	LessThanOrEqual = 1,
	Equal = 2,
	NotEqual = 3,
	GreaterThanOrEqual = 4,
	GreaterThan = 5,
	Between = 6,
	NotBetween = 7,
	ContainsText = 8,
	NotContains = 9,
	BeginsWith = 10,
	EndsWith = 11,
}
