/// <summary>
/// Start 1, Middle 2 and End 4 are distinct bits in an unsigned field.
/// </summary>
internal enum Marker : uint
{
	Start = 1u,
	Middle = 2u,
	End = 4u
}
