/// <summary>The short names callers use for the owner accessors.</summary>
internal partial class ProxyWrapper
{
	[System.Diagnostics.DebuggerStepThrough]
	public OwnerContext h7()
	{
		return this.Owner();
	}

	public OwnerContext h9()
	{
		return this.GetOwner2();
	}
}
