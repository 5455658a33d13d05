/*
 * Severity of the message shown when spreadsheet data validation fails.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum DataValidationErrorStyleType
{
	Stop = 0,
	Warning = 1,
	Information = 2,
}
