/// <summary>
/// Single at 0 is the default; Continuous is 1.
/// </summary>
internal enum LayoutMode
{
	Single,
	Continuous
}
