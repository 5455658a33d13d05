/// <summary>
/// Three view modes numbered 0–2, with Solid first and the default.
/// </summary>
internal enum ViewMode2
{
	[EnumValue("solid")]
	Solid,
	[EnumValue("wireFrame")]
	WireFrame,
	[EnumValue("boundingCube")]
	BoundingCube
}
