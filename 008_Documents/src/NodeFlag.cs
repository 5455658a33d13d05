/// <summary>
/// Two-valued flag: None 0, which is the default, and FNode 1.
/// </summary>
internal enum NodeFlag
{
	[EnumValue("fNode")]
	FNode = 1,
	[EnumValue("none")]
	None = 0
}
