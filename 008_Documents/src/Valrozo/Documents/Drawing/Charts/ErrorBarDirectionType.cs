/*
 * Axis along which chart error bars extend: the X or Y axis.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum ErrorBarDirectionType
{
	X = 0,
	Y = 1,
}
