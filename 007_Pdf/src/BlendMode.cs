/// <summary>
/// Five entries named after standard font families, valued 0 to 4.
/// </summary>
internal enum BlendMode
{
	Helvetica,
	Courier,
	TimesRoman,
	Symbol,
	ZapfDingbats
}
