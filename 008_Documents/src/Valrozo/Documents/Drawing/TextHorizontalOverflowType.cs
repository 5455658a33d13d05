/*
 * Whether text wider than its box overflows the box or is clipped.
 */
namespace Valrozo.Documents.Drawing;

public enum TextHorizontalOverflowType
{
	Overflow = 0,
	Clip = 1,
}
