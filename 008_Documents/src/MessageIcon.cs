/// <summary>
/// Icon kinds numbered Stop 0, Warning 1, Information 2, unlike declaration order.
/// </summary>
internal enum MessageIcon
{
	[EnumValue("information")]
	Information = 2,
	[EnumValue("stop")]
	Stop = 0,
	[EnumValue("warning")]
	Warning = 1
}
