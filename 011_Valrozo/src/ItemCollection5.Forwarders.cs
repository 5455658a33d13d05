/// <summary>The short names callers use for the members of the collection of all sheets.</summary>
internal partial class ItemCollection5
{
	internal IRangeSource GetAt(int index) { return this.GetItemAt(index); }
	internal IRangeSource b(int index) { return this.GetItemAt(index); }
	internal Worksheet GetItem(int index) { return this.GetItemAt(index) as Worksheet; }
	internal INameProvider FindByName(string name) { return this.GetByName(name); }
	internal void a(IRangeSource sheet) { this.Register(sheet); }
	internal void a(Worksheet sheet) { this.Register(sheet); }

	internal void b(ItemChangedHandler handler)
	{
		this.Changed += handler;
	}

	/// <summary>A new worksheet of that name, at the end.</summary>
	internal Worksheet Add(string name)
	{
		return this.document.GetWorksheets().AddWithName(name);
	}
}
