/// <summary>
/// Off is 0, the default; On is 1.
/// </summary>
internal enum ToggleState
{
	Off,
	On
}
