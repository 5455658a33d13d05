/*
 * Whether bubble size in a chart maps to bubble area or width.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum SizeRepresentsType
{
	Area = 0,
	Width = 1,
}
