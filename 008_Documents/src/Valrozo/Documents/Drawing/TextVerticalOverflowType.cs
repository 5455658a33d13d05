/*
 * Handling of text taller than its box: overflow, ellipsis or clip.
 */
namespace Valrozo.Documents.Drawing;

public enum TextVerticalOverflowType
{
	Overflow = 0,
	Ellipsis = 1,
	Clip = 2,
}
