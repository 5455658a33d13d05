/// <summary>
/// Six screen sizes numbered 0–5. Each string holds the member name's two numbers, comma-separated.
/// </summary>
internal enum ScreenSize
{
	[EnumValue("544,376")]
	Size544x376,
	[EnumValue("640,480")]
	Size640x480,
	[EnumValue("720,512")]
	Size720x512,
	[EnumValue("800,600")]
	Size800x600,
	[EnumValue("1024,768")]
	Size1024x768,
	[EnumValue("1152,862")]
	Size1152x862
}
