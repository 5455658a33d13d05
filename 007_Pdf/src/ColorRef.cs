/// <summary>
/// Pairs a uz value called Name with an integer index.
/// </summary>
internal struct ColorRef
{
	public uz Name;
	public int Index;
}
