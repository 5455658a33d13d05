/// <summary>
/// Kinds 1 to 5 with one-letter aliases a to e, given in the order 2, 1, 4, 3, 5.
/// </summary>
internal enum ElementKind
{
	Kind2 = 2, 
	Kind1 = 1, 
	Kind4 = 4, 
	Kind3 = 3, 
	Kind5 = 5, 
	a = Kind2,
	b = Kind1,
	c = Kind4,
	d = Kind3,
	e = Kind5,
}
