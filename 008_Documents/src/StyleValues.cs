/// <summary>
/// Base for the border style holders: three nullable values, where null means unset. Write skips an
/// unset value, and Read leaves a value alone when the model has none.
/// </summary>
internal abstract class StyleValues
{
	private bool? flag = null;

	private CellStep? style = null;

	private long? size = null;

	public bool? GetFlag()
	{
		return flag;
	}

	public void SetFlag(bool? A_0)
	{
		flag = A_0;
	}

	public CellStep? GetStyle()
	{
		return style;
	}

	public void SetStyle(CellStep? A_0)
	{
		style = A_0;
	}

	public long? GetSize()
	{
		return size;
	}

	public void SetSize(long? A_0)
	{
		size = A_0;
	}
}
