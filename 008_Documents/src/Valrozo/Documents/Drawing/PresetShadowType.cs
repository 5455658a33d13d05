/*
 * Preset shadow effects for drawings, named by direction and style: drop, perspective, long,
 * double and box shadows.
 */
namespace Valrozo.Documents.Drawing;

public enum PresetShadowType
{
	/// <summary>
	/// Values 0 through 19 are contiguous and explicit, so reordering members keeps every stored
	/// number unchanged.
	/// </summary>
	TopLeftDropShadow = 0,
	TopRightDropShadow = 1,
	BackLeftPerspectiveShadow = 2,
	BackRightPerspectiveShadow = 3,
	BottomLeftDropShadow = 4,
	BottomRightDropShadow = 5,
	FrontLeftPerspectiveShadow = 6,
	FrontRightPerspectiveShadow = 7,
	TopLeftSmallDropShadow = 8,
	TopLeftLargeDropShadow = 9,
	BackLeftLongPerspectiveShadow = 10,
	BackRightLongPerspectiveShadow = 11,
	TopLeftDoubleDropShadow = 12,
	BottomRightSmallDropShadow = 13,
	FrontLeftLongPerspectiveShadow = 14,
	FrontRightLongPerspectiveShadow = 15,
	ThreeDimensionalOuterBoxShadow = 16,
	ThreeDimensionalInnerBoxShadow = 17,
	BackCenterPerspectiveShadow = 18,
	FrontBottomShadow = 19,
}
