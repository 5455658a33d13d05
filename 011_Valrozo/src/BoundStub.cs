/// <summary>
/// Stands for a single cell: AssignBounds sets start and end row and column to one position, clears
/// format and output, and notifies cursor if set; IPairHandler.Handle forwards to it.
/// </summary>
internal class BoundStub : CellRange2, IPairHandler {
	IContextProvider IContextProvider.GetOwnerProxy() {
		return RowStore();
	}

	IContextProvider IContextProvider.GetTargetProxy() {
		return (IContextProvider)GetSheetObject();
	}

	public BoundStub(OwnerContext owner, Worksheet sheet)
		: base(owner, sheet) {
	}

	public void AssignBounds(int row, int column) {
		format = null;
		output = null;
		RowStart = (RowEnd = row);
		ColumnEnd = (ColumnStart = column);
		if (cursor != null)
			cursor.c(fn());
	}

	internal CellView bl() {
		return this.LayoutView();
	}

	void IPairHandler.Handle(int row, int column) {
		AssignBounds(row, column);
	}
}
