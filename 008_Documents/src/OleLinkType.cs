/// <summary>
/// Two link kinds, Embed 0 and Link 1, with capitalized attribute strings.
/// </summary>
internal enum OleLinkType
{
	[EnumValue("Embed")]
	Embed,
	[EnumValue("Link")]
	Link
}
