/// <summary>
/// Two ways to combine: Replace is 0, the default, Intersect 1.
/// </summary>
internal enum EncodingKind
{
	Replace,
	Intersect
}
