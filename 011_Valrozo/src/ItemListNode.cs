partial class ItemListNode : SectionBase
{
	public ItemListNode()
	{
		// New nodes start enabled, which is what IsEnabled reports until the field changes.
		this.enabled = true;
		base.SetRecordType(181);
	}

	public override object Clone()
	{
	    ItemListNode node = (ItemListNode)base.Clone();
	    // The clone gets the list built by CloneGenericList instead of the items reference that
	    // base.Clone left it.
	    node.items = DeepCopyHelper.CloneGenericList<ListItem>(this.items);
	    return node;
	}

	internal override int GetSize(SerializationContext context)
	{
		return this.recordLength;
	}

	public override void Prepare(SerializationContext context)
	{
		// Follows the same rule as the other variable-sized records: -1 up to 8224, otherwise
		// 8224.
		this.continueLimit = ((this.recordLength <= 8224) ? (-1) : 8224);
	}

	public override void Restore()
	{
	}

	public void SetCapacity(int capacity)
	{
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	protected override bool IsVariableSized()
	{
		return true;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public global::System.Collections.Generic.List<ListItem> GetItems()
	{
		return this.items;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public void SetItems(global::System.Collections.Generic.List<ListItem> value)
	{
	    if (value == null)
	    {
	        throw new global::System.ArgumentNullException(Module.Decode("", 14));
	    }
	    // The caller's list is stored as is, not copied, so later edits to it show through
	    // GetItems.
	    this.items = value;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal override bool IsEnabled()
	{
		return this.enabled;
	}
}
