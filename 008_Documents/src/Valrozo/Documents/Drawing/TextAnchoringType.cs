/*
 * Vertical anchoring of text within its shape: top, center or bottom.
 */
namespace Valrozo.Documents.Drawing;

public enum TextAnchoringType
{
	Top = 0,
	Center = 1,
	Bottom = 2,
}
