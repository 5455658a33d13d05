/*
 * Strikethrough style for text: no strike, single line or double line.
 */
namespace Valrozo.Documents.Drawing;

public enum TextStrikeType
{
	NoStrike = 0,
	SingleStrike = 1,
	DoubleStrike = 2,
}
