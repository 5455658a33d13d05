/// <summary>
/// Layout step built from a LayoutOutput, whose Result is read back as that type.
/// </summary>
internal class ChainedLayoutStep : LayoutStep
{

	public ChainedLayoutStep(LayoutOutput result) : base(result)
	{
	}

	public new LayoutOutput Result
	{
		get
		{
			return base.Result as LayoutOutput;
		}
	}
}
