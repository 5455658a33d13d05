/// <summary>
/// Visible is 0 and the default; Hidden is 1.
/// </summary>
internal enum VisibilityMode
{
	Mode0,
	Mode1,
	Visible = Mode0,
	Hidden = Mode1
}
