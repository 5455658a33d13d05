/*
 * Preset surface materials for three-dimensional drawing; the four legacy materials take values 0
 * to 3.
 */
namespace Valrozo.Documents.Drawing;

public enum PresetMaterialType
{
	LegacyMatte = 0,
	LegacyPlastic = 1,
	LegacyMetal = 2,
	LegacyWireframe = 3,
	Matte = 4,
	Plastic = 5,
	Metal = 6,
	WarmMatte = 7,
	TranslucentPowder = 8,
	Powder = 9,
	DarkEdge = 10,
	SoftEdge = 11,
	Clear = 12,
	Flat = 13,
	SoftMetal = 14,
}
