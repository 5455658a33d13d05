/// <summary>
/// One edit of a grid cell: the row and column (1-based) and the text that was entered.
/// </summary>
internal class CellEdit
{
	private int row;
	private int column;
	private string text;

	public CellEdit(int row, int column, string text)
	{
		this.row = row;
		this.column = column;
		this.text = text;
	}

	/// <summary>The column of the edited cell.</summary>
	public int a()
	{
		return this.column;
	}

	/// <summary>The row of the edited cell.</summary>
	public int b()
	{
		return this.row;
	}

	/// <summary>The text entered.</summary>
	public string c()
	{
		return this.text;
	}
}
