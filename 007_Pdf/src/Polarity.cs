/// <summary>
/// Positive is 0, the default; Negative is 1.
/// </summary>
internal enum Polarity
{
	Positive,
	Negative
}
