using System.Collections.Generic;

/// <summary>
/// The rows are the list's own elements; header and footer positions are stored apart from them.
/// </summary>
internal class DataTable2 : List<DataRow>
{
	private uint? headerRow;

	private List<string> headers;

	private uint? footerRow;

	public uint? HeaderRow()
	{
		return this.headerRow;
	}

	public void HeaderRow(uint? A_0)
	{
		this.headerRow = A_0;
	}

	/// <summary>
	/// Returns the stored list itself, so callers edit these headers in place; it stays null until
	/// a list is set.
	/// </summary>
	public List<string> Headers()
	{
		return this.headers;
	}

	public void Headers(List<string> A_0)
	{
		this.headers = A_0;
	}

	public uint? FooterRow()
	{
		return this.footerRow;
	}

	public void FooterRow(uint? A_0)
	{
		this.footerRow = A_0;
	}
}
