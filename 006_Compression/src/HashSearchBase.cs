/// <summary>
/// Default search settings: Accepts runs the Matcher delegate on a candidate with Mode, and
/// MaxIterations defaults to 4000.
/// </summary>
internal abstract class HashSearchBase
{
	public virtual r8 Mode
	{
		get
		{
			return r8.c;
		}
	}

	public virtual arv Matcher
	{
		get
		{
			return new arv(ayk.b);
		}
	}

	public abstract lq Create(int bits);

	public virtual int MaxIterations
	{
		get
		{
			return 4000;
		}
	}

	protected bool Accepts(lq candidate)
	{
		return Matcher(candidate, Mode);
	}
}
