/// <summary>
/// Four implicit values 0 to 3; Lowest is the default.
/// </summary>
internal enum Rank
{
	Lowest,
	Low,
	High,
	Highest
}
