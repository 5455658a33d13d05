/*
 * Alignment of text at a tab stop, including decimal point alignment.
 */
namespace Valrozo.Documents.Drawing;

public enum TextTabAlignmentType
{
	Left = 0,
	Center = 1,
	Right = 2,
	Decimal = 3,
}
