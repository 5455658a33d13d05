/// <summary>
/// Lf is 1 and CrLf is 2; zero has no name.
/// </summary>
internal enum LineEnding
{
	CrLf = 2,
	Lf = 1
}
