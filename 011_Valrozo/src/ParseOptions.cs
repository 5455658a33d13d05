/// <summary>
/// A single option, None, at 0, which is also named Default.
/// </summary>
internal enum ParseOptions
{
	None = 0, 
	Default = None,
}
