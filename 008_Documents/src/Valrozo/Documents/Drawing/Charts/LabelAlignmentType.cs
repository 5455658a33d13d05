/*
 * Alignment of chart labels: center, left or right, with Center as default.
 */
namespace Valrozo.Documents.Drawing.Charts;

public enum LabelAlignmentType
{
	Center = 0,
	Left = 1,
	Right = 2,
}
