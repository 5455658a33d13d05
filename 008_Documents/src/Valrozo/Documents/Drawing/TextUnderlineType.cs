/*
 * Underline styles for text, from None (0) through dotted, dashed and wavy variants up to
 * WavyDouble (17).
 */
namespace Valrozo.Documents.Drawing;

public enum TextUnderlineType
{
	None = 0,
	Words = 1,
	Single = 2,
	Double = 3,
	Heavy = 4,
	Dotted = 5,
	HeavyDotted = 6,
	Dash = 7,
	DashHeavy = 8,
	DashLong = 9,
	DashLongHeavy = 10,
	DotDash = 11,
	DotDashHeavy = 12,
	DotDotDash = 13,
	DotDotDashHeavy = 14,
	Wavy = 15,
	WavyHeavy = 16,
	WavyDouble = 17,
}
