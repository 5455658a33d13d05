/// <summary>
/// Off and On, each also in a Down form, valued 0 to 3.
/// </summary>
internal enum Alignment2
{
	Off,
	On,
	DownOff,
	DownOn
}
