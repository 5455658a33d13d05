/// <summary>
/// Two positions, Before 0 and After 1, with short attribute strings.
/// </summary>
internal enum InsertPosition
{
	[EnumValue("bef")]
	Before,
	[EnumValue("aft")]
	After
}
