/*
 * Paragraph alignment options, including justified and distributed variants; Left is default.
 */
namespace Valrozo.Documents.Drawing;

public enum TextAlignmentType
{
	Left = 0,
	Center = 1,
	Right = 2,
	Justified = 3,
	JustifiedLow = 4,
	Distributed = 5,
	ThaiDistributed = 6,
}
