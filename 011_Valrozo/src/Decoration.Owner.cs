/// <summary>The owner and target of a border's settings: a border made apart from a cell format has none.</summary>
internal partial class Decoration
{
	private IContextProvider source;
	private object target;

	private IContextProvider GetSource() { return this.source; }

	private object GetValue() { return this.target; }
}
