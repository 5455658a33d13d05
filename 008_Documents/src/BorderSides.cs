/// <summary>
/// One nullable flag per edge; null leaves that edge's border unset rather than off.
/// </summary>
internal class BorderSides
{
	private bool? top;

	private bool? bottom;

	private bool? left;

	private bool? right;

	public bool? Top()
	{
		return this.top;
	}

	public void Top(bool? A_0)
	{
		this.top = A_0;
	}

	public bool? Bottom()
	{
		return this.bottom;
	}

	public void Bottom(bool? A_0)
	{
		this.bottom = A_0;
	}

	public bool? Left()
	{
		return this.left;
	}

	public void Left(bool? A_0)
	{
		this.left = A_0;
	}

	public bool? Right()
	{
		return this.right;
	}

	public void Right(bool? A_0)
	{
		this.right = A_0;
	}
}
