/// <summary>
/// Mode0 is 0 and is also default(ToggleMode).
/// </summary>
internal enum ToggleMode
{
	Mode0,
	Mode1,
	Off = Mode0,
	On = Mode1,
}
