/// <summary>The shifts of the names' references under the names the sheet calls them by (see <c>ShiftReferences</c>).</summary>
internal partial class ItemCollection
{
	/// <summary>Columns were inserted on the sheet.</summary>
	internal void a(int index, int count, string sheet) { this.UpdateSlot(index, count, sheet); }

	/// <summary>Rows were inserted on the sheet.</summary>
	internal void b(int index, int count, string sheet) { this.InsertPath(index, count, sheet); }

	/// <summary>Columns were deleted from the sheet.</summary>
	internal void b(int index, string sheet, int count) { this.InsertNamedAt(index, sheet, count); }

	/// <summary>Rows were deleted from the sheet.</summary>
	internal void a(int index, string sheet, int count) { this.UpdateNamedAt(index, sheet, count); }
}

internal partial class ItemCollection
{
	/// <summary>The index of the name, or -1.</summary>
	internal int a(string name) { return this.Find(name); }
}

internal partial class ItemCollection
{
	/// <summary>The workbook name of that name, or null.</summary>
	public CellFormula d(string name) { return this.GetByKey(name); }

	/// <summary>Adds a name; <paramref name="bound"/> tells whether the collection's change events run.</summary>
	internal void a(CellFormula formula, bool bound) { this.AppendItem(formula, bound); }
}
