/// <summary>
/// Width modes with attribute strings, where b is an alias sharing Preserve's value 1.
/// </summary>
internal enum ColumnWidthMode
{
	[EnumValue("default")]
	Default,
	[EnumValue("preserve")]
	Preserve,
	b = Preserve
}
