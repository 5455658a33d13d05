/// <summary>
/// Two-state enum: Off is 0 and the default, On is 1.
/// </summary>
internal enum Enabled
{
	Off = 0,
	On = 1
}
