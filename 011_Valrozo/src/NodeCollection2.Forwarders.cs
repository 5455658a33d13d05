/// <summary>The short names callers use for the worksheet collection's members.</summary>
internal partial class NodeCollection2
{
	/// <summary>
	/// Each forwarder calls one member unchanged, and several names reach the same member. For
	/// example, a, GetItem and GetAt all use the integer indexer, and c(Worksheet) and e(Worksheet)
	/// both call AddClone.
	/// </summary>
	internal Worksheet a(int index) { return this[index]; }
	internal Worksheet GetItem(int index) { return this[index]; }
	internal Worksheet GetAt(int index) { return this[index]; }
	internal Worksheet d(string name) { return this[name]; }
	internal Worksheet FindByName(string name) { return this[name]; }
	internal Worksheet FindSheet(string name) { return this[name]; }
	internal Worksheet c() { return this.AddDefault(); }
	internal Worksheet c(string name) { return this.AddWithName(name); }
	internal Worksheet c(int index) { return this.CloneAt(index); }
	internal Worksheet c(Worksheet source) { return this.AddClone(source); }
	internal Worksheet e(Worksheet source) { return this.AddClone(source); }
	internal void d(int index) { this.RemoveAt(index); }
	internal void e(string name) { this.RemoveByName(name); }
	internal void a(Worksheet sheet) { this.DetachNode(sheet); }

	/// <summary>Inserts a copy of a worksheet before position <paramref name="index"/>.</summary>
	internal void a(int index, Worksheet source)
	{
		// An index at or past the end appends instead. With 3 sheets, index 3 or 7 calls AddClone,
		// while index 1 goes to InsertBefore with the sheet now at 1.
		if (index >= this.Count)
		{
			this.AddClone(source);
			return;
		}
		this.InsertBefore(source, this[index]);
	}
}
