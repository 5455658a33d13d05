/// <summary>
/// Weights stored as ushort: Default 0, Normal 400, Bold 700.
/// </summary>
internal enum FontWeight : ushort
{
	Default = 0,
	Normal = 400,
	Bold = 700
}
