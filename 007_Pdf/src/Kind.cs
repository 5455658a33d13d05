/// <summary>
/// Four kinds: None 0, Simple 1, Composite 2, Embedded 3.
/// </summary>
internal enum Kind
{
	None,
	Simple,
	Composite,
	Embedded
}
