/*
 * How a worksheet drawing anchors to cells: two cells, one cell or absolute.
 */
namespace Valrozo.Documents.Spreadsheets;

public enum EditAsType
{
	TwoCell = 0,
	OneCell = 1,
	Absolute = 2,
}
