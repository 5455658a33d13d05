/*
 * Kind of value a spreadsheet cell holds, numbered 0 to 6.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum CellValueType
{
	Boolean = 0,
	Number = 1,
	Error = 2,
	SharedString = 3,
	String = 4,
	InlineString = 5,
	Date = 6,
}
