/*
 * Preset line dash patterns; members are listed alphabetically, but Solid holds 0.
 */
namespace Valrozo.Documents.Drawing;

public enum PresetLineDashType
{
	Dash = 2,
	DashDot = 4,
	Dot = 1,
	LargeDash = 3,
	LargeDashDot = 5,
	LargeDashDotDot = 6,
	Solid = 0,
	SystemDash = 7,
	SystemDashDot = 9,
	SystemDashDotDot = 10,
	SystemDot = 8,
}
