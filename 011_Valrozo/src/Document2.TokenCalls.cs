/// <summary>
/// Members of the workbook that the formula tokens call.
/// </summary>
internal partial class Document2
{
	/// <summary>The name of the sheet at a tab position, or null, for the text of a 3-D reference (ShortValue).</summary>
	internal string b(int index, bool quoted)
	{
		return this.e(index);
	}
}
