/// <summary>
/// Four ordered levels with implicit values 0 to 3; Low is default.
/// </summary>
internal enum ParseResult
{
	Low,
	Medium,
	High,
	Critical
}
