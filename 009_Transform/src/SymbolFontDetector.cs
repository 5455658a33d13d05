/// <summary>
/// Reads the face attribute of a font tag one character at a time and tells whether its first font
/// is Wingdings, whose characters the text writer turns into symbols (a() gives the mode).
/// </summary>
internal struct SymbolFontDetector
{
	private System.Text.StringBuilder name;

	private bool done;

	/// <summary>
	/// Takes the next character of the attribute.
	/// </summary>
	public void a(char ch)
	{
		if (this.done)
		{
			return;
		}
		if (this.name == null)
		{
			this.name = new System.Text.StringBuilder();
		}
		if (ch == ',' || this.name.Length > 32)
		{
			this.done = true;
			return;
		}
		this.name.Append(ch);
	}

	/// <summary>
	/// The first font name is read.
	/// </summary>
	public bool b()
	{
		return this.done;
	}

	public CodePageInfo a()
	{
		string font = (this.name == null) ? string.Empty : this.name.ToString().Trim().Trim('"', '\'').Trim();
		return font.StartsWith("wingdings", System.StringComparison.OrdinalIgnoreCase) ? CodePageInfo.Symbol : CodePageInfo.c;
	}
}
