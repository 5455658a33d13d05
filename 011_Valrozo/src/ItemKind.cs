/// <summary>
/// Kinds 1 to 4, listed out of order; the zero value has no name.
/// </summary>
internal enum ItemKind
{
	Kind2 = 2, 
	Kind4 = 4, 
	Kind1 = 1, 
	Kind3 = 3, 
}
