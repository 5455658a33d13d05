/*
 * Comparison operators for spreadsheet filter criteria, with Equal as the default.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum FilterOperatorType
{
	Equal = 0,
	LessThan = 1,
	LessThanOrEqual = 2,
	NotEqual = 3,
	GreaterThanOrEqual = 4,
	GreaterThan = 5,
}
