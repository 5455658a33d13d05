internal struct TextToken
{
	public string Value;

	public LineBox Options;

	public TextToken(string A_0)
	{
		this.Value = A_0;
		// Starts with default options.
		this.Options = default(LineBox);
	}
}
