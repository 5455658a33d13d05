/// <summary>
/// Three cursor shapes: Arrow 0, the default, IBeam 1, Hand 2.
/// </summary>
internal enum CursorKind
{
	Arrow,
	IBeam,
	Hand
}
