/// <summary>
/// Three implicit values 0 to 2; Init is the default.
/// </summary>
internal enum Stage
{
	Init,
	Process,
	Complete
}
