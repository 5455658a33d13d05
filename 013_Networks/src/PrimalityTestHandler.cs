/// <summary>
/// Delegate shaped like PrimalityTester.IsProbablePrime: BigNumber and SearchMode in, bool out.
/// </summary>
internal delegate bool PrimalityTestHandler(BigNumber number, SearchMode mode);
