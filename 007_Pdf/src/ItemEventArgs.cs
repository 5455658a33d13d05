using System.Web;

/// <summary>
/// Provides data for item change notifications.
/// </summary>
internal class ItemEventArgs
{
	private ItemContainer source;
	private HostContext item;

	/// <summary>
	/// The first argument is exposed as Source and the second as Item; neither is checked for null.
	/// </summary>
	internal ItemEventArgs(ItemContainer figureWriter, HostContext context)
	{
		this.source = figureWriter;
		this.item = context;
	}

	public ItemContainer Source()
	{
		return this.source;
	}

	public HostContext Item()
	{
		return this.item;
	}
}
