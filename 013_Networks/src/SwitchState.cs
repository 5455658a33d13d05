/// <summary>
/// Two values: Off is 0 and the default, On is 1.
/// </summary>
internal enum SwitchState
{
	Off = 0,
	On = 1
}
