internal partial class LayoutNode
{
	/// <summary>Whether the grid has the default colour (fDefaultHdr).</summary>
	internal bool UsesDefaultGridColor() { return this.Get(5); }

	/// <summary>The palette index of the grid colour (icvHdr).</summary>
	internal ushort GetGridColor() { return this.gridColor; }
}
