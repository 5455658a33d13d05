/// <summary>
/// Implicit values 0 to 3 follow declaration order; None is default.
/// </summary>
internal enum AuthKind
{
	None,
	Once,
	Twice,
	Always
}
