/// <summary>
/// Six shape kinds numbered 0–5, where Cone, value 0, is the default.
/// </summary>
internal enum ShapeType3
{
	[EnumValue("cone")]
	Cone,
	[EnumValue("coneToMax")]
	ConeToMax,
	[EnumValue("box")]
	Box,
	[EnumValue("cylinder")]
	Cylinder,
	[EnumValue("pyramid")]
	Pyramid,
	[EnumValue("pyramidToMax")]
	PyramidToMax
}
