/*
 * Vertical alignment of characters within a line, defaulting to Automatic.
 */
namespace Valrozo.Documents.Drawing;

public enum TextFontAlignmentType
{
	Automatic = 0,
	Top = 1,
	Center = 2,
	Baseline = 3,
	Bottom = 4,
}
