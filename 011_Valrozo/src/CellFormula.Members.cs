/// <summary>
/// The members of a defined name under the names its callers use.
/// </summary>
internal partial class CellFormula
{
	internal string GetDisplayName() { return GetName(); }
	internal int e6() { return Index; }
	internal int GetIndex() { return Index; }
	internal void a(MetadataRecord value) { SetRecord(value); }
	internal void a(SerializationContext context) { PrepareTokens(context); }
	internal void a(FormulaToken[] tokens) { SetTokens(tokens); }
	internal void a(ItemCollection2 items) { ApplyOptions(items); }
	/// <summary>The sheet of the names of a worksheet moved to another position.</summary>
	internal void a(int sheetIndex) { SetSheetIndex(sheetIndex); }
	internal void c(int index) { SetIndex(index); }
	internal void a(int index, bool notify) { SetIndex(index, notify); }
	internal Worksheet GetSheet() { return GetWorksheet(); }
	internal Document2 GetWorkbook() { return GetDocument(); }
	internal bool IsVisible() { return IsShown(); }
	internal CellRange GetRange() { return GetReferencedRange(); }
	internal void SetRefersTo(CellRange range) { SetRange(range); }
	internal string GetReference() { return GetFormula(); }
}
