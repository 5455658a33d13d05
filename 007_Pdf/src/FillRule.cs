/// <summary>
/// Two fill rules: NonZero is 0, the default; EvenOdd is 1.
/// </summary>
internal enum FillRule
{
	NonZero,
	EvenOdd
}
