/// <summary>
/// Mode0 is 0 and is also default(ToggleMode).
/// </summary>
internal enum ToggleMode
{
	Mode0,
	Mode1,
	Off = Mode0,
	On = Mode1,
	// The image kinds of the sheet renderer: a bitmap, or a metafile (EMF).
	Bitmap = Mode0,
	Metafile = Mode1,
}
