/*
 * Holds optional font, number, locale, comment and alignment settings, each behind a getter
 * overload and a same-named setter overload, with no checks on the values stored.
 */
using Valrozo.Documents.Spreadsheets;

internal class FormatSettings
{
	private string fontName;

	private string numberFormat;

	private bool? wrap;

	private string locale;

	private string comment;

	private uint? fontSize;

	private string alignment;

	public string FontName()
	{
		return this.fontName;
	}

	public void FontName(string A_0)
	{
		this.fontName = A_0;
	}

	public string NumberFormat()
	{
		return this.numberFormat;
	}

	public void NumberFormat(string A_0)
	{
		this.numberFormat = A_0;
	}

	public bool? Wrap()
	{
		return this.wrap;
	}

	public void Wrap(bool? A_0)
	{
		this.wrap = A_0;
	}

	public string Locale()
	{
		return this.locale;
	}

	public void Locale(string A_0)
	{
		this.locale = A_0;
	}

	public string Comment()
	{
		return this.comment;
	}

	public void Comment(string A_0)
	{
		this.comment = A_0;
	}

	public uint? FontSize()
	{
		return this.fontSize;
	}

	/// <summary>
	/// A null literal argument matches both FontSize setters and will not compile; cast it to uint?
	/// to clear the size.
	/// </summary>
	public void FontSize(uint? A_0)
	{
		this.fontSize = A_0;
	}

	/// <summary>
	/// Sets the read-only-recommended flag, the value Wrap() returns.
	/// </summary>
	public void FontSize(bool? A_0)
	{
		// Whichever of this and Wrap(bool?) runs last decides what Wrap() returns.
		this.wrap = A_0;
	}

	public string Alignment()
	{
		return this.alignment;
	}

	public void Alignment(string A_0)
	{
		this.alignment = A_0;
	}
}
