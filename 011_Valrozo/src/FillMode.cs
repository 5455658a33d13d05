/// <summary>
/// Three values 0 to 2; a, b and c alias them, and None equals Fill0.
/// </summary>
internal enum FillMode
{
	Fill0,
	Fill1,
	Fill2,
	a = Fill0,
	b = Fill1,
	c = Fill2,
	None = Fill0,
}
