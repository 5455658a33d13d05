using System.Collections;

/// <summary>A conditional format block as the list of its rules (what the SpreadsheetML 2003 writer writes).</summary>
internal partial class Cursor : ElementList
{
	ICellProperties ElementList.AddChild() { return this.c1(); }

	int ElementList.Count { get { return this.Count; } }

	ICellProperties ElementList.GetItem(int index) { return (ICellProperties)this.e(index); }

	IEnumerator IEnumerable.GetEnumerator() { return this.rules.GetEnumerator(); }

	void IDisposableResource.AddRef() { this.AddRef(); }

	void IDisposableResource.Resume() { this.Release(); }
}
