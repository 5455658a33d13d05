/// <summary>
/// Six marker shapes, None 0, the default, through Slash 5.
/// </summary>
internal enum MarkerKind
{
	None,
	Circle,
	Square,
	Diamond,
	Arrow,
	Slash
}
