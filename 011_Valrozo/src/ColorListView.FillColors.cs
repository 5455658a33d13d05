/// <summary>The fill colour values of the cells of a range: the first cell's (the callers compare them).</summary>
internal partial class ColorListView
{
	ColorValue IColorCollection.PaintSurface()
	{
		return this.cells.Count == 0 ? null : ((CellRange)this.cells[0]).LayoutView().HasFlagsCD().ColorList().PaintSurface();
	}

	ColorValue IColorCollection.d()
	{
		return this.cells.Count == 0 ? null : ((CellRange)this.cells[0]).LayoutView().HasFlagsCD().ColorList().d();
	}
}
