/*
 * Flipping applied when tiling a fill: none, horizontal, vertical or both.
 */
namespace Valrozo.Documents.Drawing;

public enum TileFlipType
{
	None = 0,
	Horizontal = 1,
	Vertical = 2,
	HorizontalAndVertical = 3,
}
