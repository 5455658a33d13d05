/*
 * Which theme font scheme a spreadsheet font follows: none, major or minor.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum FontSchemeType
{
	None = 0,
	Major = 1,
	Minor = 2,
}
