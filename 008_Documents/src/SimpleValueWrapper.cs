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

	/// <summary>Sets one style property (the writers' spelling of SetValue).</summary>
	public void b(string key, string value)
	{
		SetValue(key, value);
	}

	/// <summary>The style text (the writers' spelling of GetText).</summary>
	public string f()
	{
		return GetText();
	}
}
