/// <summary>
/// Selects PrimalityTester round scaling; Unsupported makes GetIterationCount throw.
/// </summary>
internal enum SearchMode
{
	Coarse = 0,
	Medium = 1,
	Fine = 2,
	Double = 3,
	Quadruple = 4,
	Unsupported = 5
}
