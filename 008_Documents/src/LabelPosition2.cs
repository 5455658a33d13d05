/// <summary>
/// Label positions numbered Bottom 0, TopRight 1, Left 2, Right 3, Top 4.
/// </summary>
internal enum LabelPosition2
{
	[EnumValue("t")]
	Top = 4,
	[EnumValue("tr")]
	TopRight = 1,
	[EnumValue("l")]
	Left = 2,
	[EnumValue("r")]
	Right = 3,
	[EnumValue("b")]
	Bottom = 0
}
