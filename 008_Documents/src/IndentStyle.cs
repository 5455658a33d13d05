/// <summary>
/// Indent styles numbered Left 0, Right 1, Hanging 2, Standard 3, Initial 4.
/// </summary>
internal enum IndentStyle
{
	[EnumValue("hang")]
	Hanging = 2,
	[EnumValue("init")]
	Initial = 4,
	[EnumValue("l")]
	Left = 0,
	[EnumValue("r")]
	Right = 1,
	[EnumValue("std")]
	Standard = 3
}
