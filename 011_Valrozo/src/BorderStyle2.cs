/// <summary>
/// Five values numbered by position from 0 to 4; Style0 is the default.
/// </summary>
internal enum BorderStyle2
{
	Style0,
	Style1,
	Style2,
	Style3,
	Style4
}
