/// <summary>
/// Three modes numbered 0–2, InsertDelete, InsertClear and OverwriteClear, each string-tagged.
/// </summary>
internal enum CellInsertMode
{
	[EnumValue("insertDelete")]
	InsertDelete,
	[EnumValue("insertClear")]
	InsertClear,
	[EnumValue("overwriteClear")]
	OverwriteClear
}
