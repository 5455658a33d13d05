/// <summary>
/// Four kinds numbered 0 to 3, with Kind0 as the default value.
/// </summary>
internal enum TrendLineKind
{
	Kind0 = 0, 
	Kind1 = 1, 
	Kind2 = 2, 
	Kind3 = 3, 
}
