/// <summary>
/// Solid is 0, the default; Dashed is 1.
/// </summary>
internal enum Stroke
{
	Solid,
	Dashed
}
