/// <summary>
/// Holds two optional flags behind paired get and set overloads and compares pairs by value.
/// </summary>
internal class BoolPair
{
	private bool? first;

	private bool? second;

	public bool? First()
	{
		return this.first;
	}

	public void First(bool? A_0)
	{
		this.first = A_0;
	}

	public bool? Second()
	{
		return this.second;
	}

	public void Second(bool? A_0)
	{
		this.second = A_0;
	}

	public override bool Equals(object obj)
	{
		BoolPair other = obj as BoolPair;
		if (other == null)
		{
			return false;
		}
		// Lifted comparison: two nulls match, but null never matches true or false.
		if (this.First() != other.First())
		{
			return false;
		}
		return this.Second() == other.Second();
	}
}
