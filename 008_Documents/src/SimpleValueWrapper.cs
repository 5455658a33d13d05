/// <summary>
/// Adds nothing to CssStyle; the text constructor parses its argument at once.
/// </summary>
internal class SimpleValueWrapper : CssStyle
{
	public SimpleValueWrapper()
	{
	}

	public SimpleValueWrapper(string A_0) : base(A_0)
	{
	}
}
