/// <summary>
/// Представляет значения padding.
/// </summary>
internal class Thickness
{
	private int right;
	private int left;
	private int top;
	private int bottom;

	/// <summary>
	/// Создает новый экземпляр Thickness.
	/// </summary>
	public Thickness()
	{
	}

	/// <summary>
	/// Создает экземпляр Thickness класса с указанными значениями для верхнего, правого, нижнего, левого padding.
	/// </summary>
	/// <param name="top">Значение верхнего padding.</param>
	/// <param name="right">Значение правого padding.</param>
	/// <param name="bottom">Значение нижнего padding.</param>
	/// <param name="left">Значение левого padding.</param>
	public Thickness(int top, int right, int bottom, int left)
	{
		this.top = top;
		this.right = right;
		this.bottom = bottom;
		this.left = left;
	}

	/// <summary>
	/// Write-only shortcut that sets every side to the same value, overwriting any per-side
	/// settings.
	/// </summary>
	public int All
	{
		set { top = right = bottom = left = value; }
	}

	public int Top { get { return top; } set { top = value; } }
	/// <summary>
	/// True only when all four sides are equal; a freshly constructed instance (all zero) counts as
	/// uniform.
	/// </summary>
	internal bool IsUniform { get { return top == right && top == bottom && top == left; } }
	public int Left { get { return left; } set { left = value; } }
	public int Right { get { return right; } set { right = value; } }
	public int Bottom { get { return bottom; } set { bottom = value; } }
}
