/// <summary>
/// Contiguous values 0 to 2.
/// </summary>
internal enum NodeKind
{
	Kind0 = 0, 
	Kind1 = 1, 
	Kind2 = 2, 
	b = Kind1,
	// A page break set by hand (the default kind of a break is b).
	Manual = Kind2,
}
