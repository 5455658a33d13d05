/// <summary>
/// Hidden is 0 and the default; Visible is 1.
/// </summary>
internal enum Visibility
{
	Hidden = 0,
	Visible = 1
}
