/// <summary>
/// Exposes a tint through IColored by reading and writing Tint on the ColoredKey from g(); writes
/// happen between c() and d().
/// </summary>
internal class ItemWrapper : IItemBinder, IColored
{
	
	public ItemWrapper(IDisplayTarget A_0, IDisposableResource A_1) : base(A_0, A_1)
	{
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	public System.Drawing.Color ReadTint()
	{
		return GetColoredKey().Tint;
	}
	
	System.Drawing.Color IColored.GetTint()
	{
		return this.ReadTint();
	}

	void IColored.a(System.Drawing.Color value)
	{
		this.WriteTint(value);
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	public void WriteTint(System.Drawing.Color A_0)
	{
		c();
		GetColoredKey().Tint = A_0;
		d();
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	private ColoredKey GetColoredKey()
	{
		// The as cast yields null rather than throwing when g() returns an object of another type.
		return (object)g() as ColoredKey;
	}
}
