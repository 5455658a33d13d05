/// <summary>
/// Two-state switch with Off 0 and On 1.
/// </summary>
internal enum Toggle22
{
	Off,
	On
}
