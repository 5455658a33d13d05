/*
 * Gradient fill shape for spreadsheet cells: linear or path, Linear by default.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum GradientType
{
	Linear = 0,
	Path = 1,
}
