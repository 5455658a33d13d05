/*
 * Text direction within a shape: horizontal or one of several vertical modes.
 */
namespace Valrozo.Documents.Drawing;

public enum TextVerticalType
{
	Horizontal = 0,
	Vertical = 1,
	Vertical270 = 2,
	WordArtVertical = 3,
	EastAsianVetical = 4,
	MongolianVertical = 5,
	WordArtLeftToRight = 6,
}
