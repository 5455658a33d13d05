/// <summary>
/// The base of a wrapper around one item of a list that another list mirrors (<see cref="ItemWrapper"/> in
/// <see cref="SyncedItemList"/>): it holds the item it stands for and brackets each change between
/// <c>c()</c> and <c>d()</c>, which begin and end the change on the owning list.
/// </summary>
internal abstract class IItemBinder
{
	private IDisplayTarget target;

	private readonly IDisposableResource owner;

	protected IItemBinder(IDisplayTarget target, IDisposableResource owner)
	{
		this.target = target;
		this.owner = owner;
	}

	/// <summary>Binds the wrapper to another item.</summary>
	internal void a(IDisplayTarget value)
	{
		this.target = value;
	}

	/// <summary>Begins a change of the item.</summary>
	protected void c()
	{
		this.owner.AddRef();
	}

	/// <summary>Ends a change of the item.</summary>
	protected void d()
	{
		this.owner.Resume();
	}

	/// <summary>The item the wrapper stands for.</summary>
	protected IDisplayTarget g()
	{
		return this.target;
	}
}
