/*
 * Exposes the worksheet through IWorksheetPart2 with explicit members that each forward to an
 * existing Worksheet method, so callers can drive it like any other sheet. Read-only state and the
 * owning document both come from the owner workbook.
 */
using System.Drawing;

/// <summary>A worksheet as one of the workbook's sheets (<see cref="IWorksheetPart2"/>), as the chart sheet is one.</summary>
internal partial class Worksheet : IWorksheetPart2
{
	/// <summary>The charts of the sheet's chart shapes.</summary>
	internal IRowCollection GetRowCollection()
	{
		// A new SheetCharts wrapper over the current shapes is built on every call, so nothing is
		// cached between calls.
		return new SheetCharts(this.GetShapes());
	}

	void IWorksheetPart2.Load()
	{
		this.Refresh();
	}

	void IWorksheetPart2.Update()
	{
		this.MarkModified();
	}

	void IWorksheetPart2.Unload()
	{
		this.Invalidate();
	}

	IRowCollection IWorksheetPart2.Rows()
	{
		return this.GetRowCollection();
	}

	bool IWorksheetPart2.IsActive()
	{
		return this.ek();
	}

	void IWorksheetPart2.IsActive(bool value)
	{
		this.i(value);
	}

	bool IWorksheetPart2.IsReadOnly()
	{
		// Read-only is read from the whole workbook, not from this sheet.
		return base.ownerWorkbook.IsReadOnly();
	}

	string IWorksheetPart2.Name()
	{
		return this.gh();
	}

	void IWorksheetPart2.Name(string value)
	{
		this.SetName(value);
	}

	IDocumentCollection2 IWorksheetPart2.Documents()
	{
		return this.GetShapes();
	}

	Alignment2 IWorksheetPart2.Alignment()
	{
		return this.GetBaseBinding();
	}

	void IWorksheetPart2.Alignment(Alignment2 value)
	{
		this.SetBaseBinding(value);
	}

	void IWorksheetPart2.TabColor(Color value)
	{
		this.SetBaseBinding(base.ownerWorkbook.GetColorIndex(value, 8));
	}

	int IWorksheetPart2.Index()
	{
		return this.eo();
	}

	EntryFlag IWorksheetPart2.State()
	{
		return this.bm();
	}

	void IWorksheetPart2.State(EntryFlag value)
	{
		this.a(value);
	}

	Document2 IWorksheetPart2.Document()
	{
		return base.ownerWorkbook;
	}
}
