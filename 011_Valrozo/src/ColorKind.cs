/// <summary>
/// Three colour kinds: Indexed is 0, Argb is 1 and Theme is 2, with b and c also naming 1 and 2.
/// </summary>
internal enum ColorKind
{
	Kind0 = 0, 
	Kind1 = 1, 
	Kind2 = 2, 
	b = Kind1,
	c = Kind2,
	Indexed = Kind0,
	Argb = Kind1,
	Theme = Kind2,
}
