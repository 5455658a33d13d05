/*
 * Whether bar chart series draw as horizontal bars or vertical columns.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum BarDirectionType
{
	Bar = 0,
	Column = 1,
}
