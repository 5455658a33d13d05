/// <summary>
/// Mono is 1 and Stereo is 2; 0 is not named.
/// </summary>
internal enum Weight
{
	Mono = 0x1,
	Stereo = 0x2
}
