/// <summary>
/// Two modes, Auto 0 and Custom 1, each tagged with a string.
/// </summary>
internal enum SizingMode
{
	[EnumValue("auto")]
	Auto,
	[EnumValue("custom")]
	Custom
}
