/// <summary>
/// Off 0 and On 1, where a is an alias of Off.
/// </summary>
internal enum ToggleState3
{
	Off,
	On,
	a = Off
}
