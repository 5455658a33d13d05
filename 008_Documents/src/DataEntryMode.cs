/// <summary>
/// Three modes, Prompt 0, Value 1 and Cell 2, each string-tagged.
/// </summary>
internal enum DataEntryMode
{
	[EnumValue("prompt")]
	Prompt,
	[EnumValue("value")]
	Value,
	[EnumValue("cell")]
	Cell
}
