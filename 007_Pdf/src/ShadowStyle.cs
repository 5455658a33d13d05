/// <summary>
/// Inner is 1 and Outer is 2; zero has no name.
/// </summary>
internal enum ShadowStyle
{
	Outer = 2,
	Inner = 1
}
