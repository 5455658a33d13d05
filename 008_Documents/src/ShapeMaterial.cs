/// <summary>
/// Material kinds with explicit, distinct numbers 0–14, assigned apart from declaration order. The
/// legacy members take 0–3, Matte through SoftEdge fill 4–11, and Clear, Flat and SoftMetal hold
/// 12, 13 and 14. SoftMetal's attribute string is all lowercase.
/// </summary>
internal enum ShapeMaterial
{
	[EnumValue("clear")]
	Clear = 12,
	[EnumValue("dkEdge")]
	DarkEdge = 10,
	[EnumValue("flat")]
	Flat = 13,
	[EnumValue("legacyMatte")]
	LegacyMatte = 0,
	[EnumValue("legacyMetal")]
	LegacyMetal = 2,
	[EnumValue("legacyPlastic")]
	LegacyPlastic = 1,
	[EnumValue("legacyWireframe")]
	LegacyWireframe = 3,
	[EnumValue("matte")]
	Matte = 4,
	[EnumValue("metal")]
	Metal = 6,
	[EnumValue("plastic")]
	Plastic = 5,
	[EnumValue("powder")]
	Powder = 9,
	[EnumValue("softEdge")]
	SoftEdge = 11,
	[EnumValue("softmetal")]
	SoftMetal = 14,
	[EnumValue("translucentPowder")]
	TranslucentPowder = 8,
	[EnumValue("warmMatte")]
	WarmMatte = 7
}
