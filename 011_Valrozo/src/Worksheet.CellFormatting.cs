/*
 * Reads cell values, formulas, styles and display text for the worksheet. Almost every public read
 * calls Refresh first and then hands its 1-based row and column to the row store from
 * cellStore.GetRows(). The formatting methods fetch a cell's formula tokens using 1-based
 * coordinates. They then convert those coordinates to 0-based and pass them to the workbook's
 * ExcelReferenceParser, which builds the string. Style and view lookups fall back to the
 * workbook's default style index when no column, row or cell record exists. ParseExpression turns
 * reference text into one CellRange or a combined collection of ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data;

using System.Windows.Forms;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter {
	#region Field3.2.0
	/// <summary>
	/// Finds the list stored under a header equal to A_1, or adds a new empty list under
	/// A_1.Clone() and returns it, so the caller always gets a list it can append to.
	/// </summary>
	private ArrayList FindOrAddBucket(System.Collections.IDictionary A_0, RecordHeader A_1) {
		if (A_0 == null) throw new ArgumentNullException(Module.Decode("pt_276", 13));
		if (A_1 == null) throw new ArgumentNullException(Module.Decode("pt_278", 13));
		// Matching uses Equals against every key rather than a hash lookup, so the cost grows with
		// the number of keys; the first equal key wins.
		foreach (RecordHeader bp in A_0.Keys) if (A_1.Equals(bp)) return (ArrayList)A_0[bp];
		System.Collections.ArrayList br = new ArrayList(); A_0.Add(A_1.Clone(), br); return br;
	}
	/// <summary>
	/// Returns the cell at the record's stored coordinates plus one, but only when b() equals A_1
	/// and a() equals A_2; otherwise returns null.
	/// </summary>
	private CellRange ResolveNeighbor(ArrayValue A_0, byte A_1, bool A_2) { int bp = 1; if (A_0 == null) throw new ArgumentNullException(Module.Decode("pt_280", bp)); if (A_0.b() == A_1) { if (A_2 == A_0.a()) return this.GetRangeAccess().GetCell(A_0.LeftValue() + 1, A_0.RightValue() + 1); } return null; }
	/// <summary>
	/// bp starts at double.MinValue and stays there when no enabled record type matches, so such a
	/// record only matches an A_1 of double.MinValue. Example: a DoubleRecord2 with Value 5, A_1 =
	/// 5 and A_2 true returns the cell at (LeftValue()+1, RightValue()+1).
	/// </summary>
	private CellRange ResolveCellRef(RecordBase2 A_0, double A_1, bool A_2, bool A_3) {
		double bp = double.MinValue;
		if (A_0 == null) throw new ArgumentNullException(Module.Decode("pt_279", 12));
		// The cast runs before the type tests, so A_0 must also be a CellAddress or an
		// InvalidCastException is thrown.
		CellAddress br = (CellAddress)A_0;
		if (A_2) {
			if (A_0 is DoubleRecord2) bp = ((DoubleRecord2)A_0).Value;
			if (A_0 is FloatingValue) bp = ((FloatingValue)A_0).ComputeValue();
		}
		if (A_3 && A_0 is CellBuffer) bp = ((CellBuffer)A_0).f();
		if (bp == A_1) return this.GetRangeAccess().GetCell(br.LeftValue() + 1, br.RightValue() + 1);
		return null;
	}
	/// <summary>
	/// Scans the sheets from index A_0 up to ey() and returns gt() of the first Worksheet found; if
	/// there is none, it returns the last worksheet index (Count - 1).
	/// </summary>
	private int FindLastVisibleIndex(int A_0) {
		Worksheet bu = null;
		for (int bp = A_0, br = base.ownerWorkbook.ey(); bp < br; bp++) { if ((bu = base.ownerWorkbook.GetSheets().b(bp) as Worksheet) != null) return bu.gt(); } return base.ownerWorkbook.GetWorksheets().Count - 1;
	}

	#endregion
	#region Field3.2.5
	/// <summary>
	/// Calls SelectCell for every cell of the range, row by row, with inclusive bounds;
	/// GetRowStart() serves as the last row. Each call refreshes the sheet again.
	/// </summary>
	internal void RenderRange(CellRange A_0) { int bu = 0, bw; for (int bp = A_0.FirstRow(), br = A_0.GetRowStart(); bp <= br; bp++) for (bw = A_0.FirstColumn(), bu = A_0.GetColumnEnd(); bw <= bu; bw += 1) SelectCell(bp, bw); }
	internal void SelectCell(int A_0, int A_1) { this.Refresh(); this.GridCoreAccess().e(A_0, A_1); }
	internal bool HasValue(int A_0, int A_1) { this.Refresh(); return cellStore.GetRows().l(A_0, A_1) > 0; }
	internal ExportState ComputeSpan(int A_0, int A_1, bool A_2) { this.Refresh(); return cellStore.GetRows().a(A_0, A_1, A_2); }
	internal double GetColumnWidth(int A_0) { if (A_0 < 1 || A_0 > base.ownerWorkbook.ColumnCount()) throw new ArgumentOutOfRangeException(Module.Decode("pt_281", 18)); return this.GetScale(A_0); }
	/// <summary>
	/// Checks the same 1..ColumnCount range as GetColumnWidth, then turns the scale value into an
	/// int through ScaleToInt.
	/// </summary>
	internal int GetRowIndex(int A_0) { if (A_0 < 1 || A_0 > base.ownerWorkbook.ColumnCount()) throw new ArgumentOutOfRangeException(Module.Decode("pt_282", 6)); double bp = this.GetScale(A_0); return this.ScaleToInt(bp); }
	internal CellView GetRowView(int A_0) {
		this.Refresh();
		if (A_0 < 1 || A_0 > base.ownerWorkbook.ColumnCount()) throw new System.ArgumentOutOfRangeException(Module.Decode("pt_283", 5), A_0, Module.Decode("pt_283", 5));
		// cells is indexed directly by the 1-based index; a missing entry falls back to the
		// workbook default style.
		CellHandle bp = cells[A_0];
		return new ItemEditor(base.ownerWorkbook, bp != null ? bp.Level() : base.ownerWorkbook.GetDefaultStyleIndex());
	}
	private CellView LookupView(System.Collections.IDictionary A_0, int A_1) { if (null == A_0) throw new ArgumentNullException(Module.Decode("pt_284", 8)); CellHandle bp = (CellHandle)A_0[A_1]; return new ItemEditor(base.ownerWorkbook, bp != null ? bp.Level() : base.ownerWorkbook.GetDefaultStyleIndex()); }
	internal CellView GetViewAt(int A_0) {
		// The 1-based index becomes 0-based for GetSnapshot. The snapshot's section index is used
		// only if the workbook has that style; otherwise the default style applies.
		if (A_0 >= 1 && A_0 <= base.ownerWorkbook.RowCount()) { BinaryTableReader bp = GetSnapshot(A_0 - 1, false); return new ItemEditor(base.ownerWorkbook, (bp != null && base.ownerWorkbook.HasStyle(bp.GetSectionIndex())) ? (bp.GetSectionIndex()) : (base.ownerWorkbook.GetDefaultStyleIndex())); }
		throw new System.ArgumentOutOfRangeException(Module.Decode("pt_285", 14), A_0, Module.Decode("pt_285", 14));
	}
	internal string GetText(int A_0, int A_1)
	{
		this.Refresh();
		return this.cellStore.GetRows().n(A_0, A_1);
	}
	/// <summary>
	/// Searches column A_2 for the first cell at or below row A_1, stopping once the row counter
	/// passes A_1 + A_3. If no cell is found, the result is Weekday.Formula. Example: A_1 = 3, A_3
	/// = 2 gives bu = 5.
	/// </summary>
	private Weekday ClassifyCell(Level A_0, int A_1, int A_2, int A_3, CellFlags A_4) {
		ArrayValue bw = null;
		this.Refresh(); CellAddress bp = cellStore.b(A_1, A_2); Weekday br = Weekday.Formula; int bu = A_1 + A_3;
		while (A_1 <= bu && bp == null) bp = cellStore.b(++A_1, A_2);
		if (bp == null) return br;
		RecordKind2 bz = bp.ek();
		// Only record kinds above 253 reach the switch. The Dirty and Ephemeral number kinds map
		// to Number or Missing depending on A_0, and Linked depends on the ArrayValue flag a().
		if ((int)bz > 253) {
			switch (bz) {
				case RecordKind2.Dirty: case RecordKind2.Ephemeral: if (A_0 == Level.Empty2) return Weekday.Number; return Weekday.Missing;
				case RecordKind2.Linked: bw = (ArrayValue)bp; if (bw.a()) return Weekday.Invalid; return Weekday.Text2;
				default: return Weekday.Formula;
			}
		}
		// A Merged record is Hidden unless A_4 carries the Spilled flag.
		if (bz == RecordKind2.Merged) { if ((A_4 & CellFlags.Spilled) == 0) return Weekday.Hidden; if (A_0 == Level.Empty2) return Weekday.Number; return Weekday.Missing; }
		return Weekday.Formula;
	}
	/// <summary>
	/// The offset is a packed cell key; the record's ShortValue() is the index into the workbook's
	/// cell formats.
	/// </summary>
	internal CellFormat5 GetCellByOffset(long A_0) { this.Refresh(); CellAddress bp = cellStore.l(A_0); if (bp == null)
{		return null; } int br = bp.ShortValue(); return base.ownerWorkbook.GetCellFormats().a(br); }
	/// <summary>
	/// Throws if the cell's format index is past the end of the format list. On success it returns
	/// the format's font and puts the format's Order() in A_1.
	/// </summary>
	private FontItem ResolveOwner(CellAddress A_0, out int A_1) { VertexList bp = base.ownerWorkbook.GetCellFormats(); if (bp.Count <= A_0.ShortValue()) throw new ArgumentException(Module.Decode("pt_286", 3)); CellFormat5 br = bp.a((int)A_0.ShortValue()); A_1 = br.Order(); return (FontItem)base.ownerWorkbook.GetFonts().a(br.GetFontIndex()); }
	/// <summary>
	/// When A_2 is true, the style comes from the column record cells[A_1], and a missing column
	/// gives Level.Blank. Otherwise it comes from the cell at (A_0, A_1), or the default style if
	/// there is no cell. The style then leads to a number format, which is asked about the value 1.
	/// </summary>
	private Level GetCellKind(int A_0, int A_1, bool A_2) {
		int bp;
		if (A_2) { CellData br = cells[A_1]; if (br == null) return Level.Blank; bp = br.d(); }
		else { CellAddress bu = cellStore.b(A_0, A_1); bp = (bu == null) ? base.ownerWorkbook.GetDefaultStyleIndex() : bu.ShortValue(); }
		CellFormat5 bw = base.ownerWorkbook.GetCellFormats().a(bp); int bz = bw.Level(); SymbolEntry cc = base.ownerWorkbook.GetNumberFormats().a(bz); return cc.GetValue(1d);
	}
	internal string FormatCell(int A_0, int A_1, bool A_2) { return this.FormatWithFormatter(A_0, A_1, A_2, base.ownerWorkbook.GetParser()); }
	public string FormatRange(int A_0, int A_1, bool A_2, bool A_3) { return this.FormatRangeUsing(A_0, A_1, A_2, base.ownerWorkbook.GetParser(), A_3); }
	/// <summary>
	/// Tokens are fetched with 1-based coordinates; the pre-decrements then make them 0-based for
	/// the parser.
	/// </summary>
	public string FormatRangeWithFlag(int A_0, int A_1, bool A_2, bool A_3, bool A_4) { this.Refresh(); FormulaToken[] bp = cellStore.GetRows().h(A_0, A_1); return this.FormatValuesFull(--A_0, --A_1, bp, A_2, base.ownerWorkbook.GetParser(), A_3, A_4); }
	internal string FormatWithFormatter(int A_0, int A_1, bool A_2, ExcelReferenceParser A_3) { this.Refresh(); FormulaToken[] bp = cellStore.GetRows().h(A_0, A_1); return this.FormatValues(--A_0, --A_1, bp, A_2, A_3); }
	private string FormatValues(int A_0, int A_1, FormulaToken[] A_2, bool A_3, ExcelReferenceParser A_4)
	{
		if (A_2 == null)
			return null;
		// A cell with no tokens gives null rather than an empty string; otherwise the decoded
		// prefix is prepended to the parser output.
		return Module.Decode("pt_287", 3) + A_4.a(A_2, A_0, A_1, A_3);
	}
	private string FormatValuesFull(int A_0, int A_1, FormulaToken[] A_2, bool A_3, ExcelReferenceParser A_4, bool A_5, bool A_6) { if (A_2 == null) return null; return Module.Decode("pt_288", 6) + A_4.b(A_2, A_0, A_1, A_3, null, false, false, null); }
	public string FormatRangeUsing(int A_0, int A_1, bool A_2, ExcelReferenceParser A_3, bool A_4) { this.Refresh(); FormulaToken[] bp = cellStore.GetRows().h(A_0, A_1); return this.FormatDisplay(--A_0, --A_1, bp, A_2, A_3, A_4); }
	public FormulaToken[] GetValues(int A_0, int A_1)
	{
		this.Refresh();
		return cellStore.GetRows().h(A_0, A_1);
	}
	private string FormatDisplay(int A_0, int A_1, FormulaToken[] A_2, bool A_3, ExcelReferenceParser A_4, bool A_5) { if (A_2 == null) return null; return Module.Decode("pt_289", 16) + A_4.a(A_2, A_0, A_1, A_3, null, false, A_5, this); }
	/// <summary>
	/// Record coordinates are 0-based, so each is increased by one before the grid lookup.
	/// </summary>
	private string GetCellText(CellBuffer A_0) { StoredRecord bp = this.GridCoreAccess().i(((DataRecordBase)A_0).LeftValue() + 1, A_0.RightValue() + 1); if (bp == null) return null; return base.ownerWorkbook.GetParser().a(bp.Entries2(), bp.Depth(), bp.Top(), false); }
	internal bool HasAnnotation(int A_0, int A_1) { this.Refresh(); return cellStore.GetRows().b(A_0, A_1) > 0; }
	internal string GetFormula(int A_0, int A_1) { this.Refresh(); return cellStore.GetRows().k(A_0, A_1); }
	internal double GetNumber(int A_0, int A_1) { this.Refresh(); return cellStore.GetRows().d(A_0, A_1); }
	internal string GetDisplayText(int A_0, int A_1) { this.Refresh(); return cellStore.GetRows().a(A_0, A_1, base.ownerWorkbook.GetSharedStrings()); }
	/// <summary>
	/// Backward gives A_0 - 1, Forward gives A_0 + A_1 (for example 4 and 3 give 7), and any other
	/// tier gives -1.
	/// </summary>
	private int AdjustIndex(int A_0, int A_1, Tier A_2) { switch (A_2) { case Tier.Backward: A_0--; return A_0; case Tier.Forward: A_0 += A_1; return A_0; } A_0 = -1; return A_0; }
	/// <summary>
	/// Maps A_0 to a workbook entry, then uses that entry's an() as the key into A_1. A missing key
	/// yields null, and unboxing null to int throws.
	/// </summary>
	private int ResolveIndex(int A_0, System.Collections.Hashtable A_1) { if (null == A_1) throw new ArgumentNullException(Module.Decode("pt_290", 12)); BoolTarget bp = (BoolTarget)base.ownerWorkbook.ft()[A_0]; int br = bp.an(); return (int)A_1[br]; }
	/// <summary>
	/// A negative index throws. The result is null when aqx is absent or the item there is not a
	/// TextRecord.
	/// </summary>
	internal TextRecord GetFrame(int A_0) { if (A_0 >= 0) { this.Refresh(); if (aqx != null)
				return aqx.b(A_0) as TextRecord; return null; }
		throw new ArgumentOutOfRangeException(Module.Decode("pt_291", 4)); }
	internal double GetMeasure(int A_0, int A_1) { this.Refresh(); return cellStore.GetRows().m(A_0, A_1); }
	/// <summary>
	/// A_0 is a 0-based row. The result is null when the sheet has no cell store.
	/// </summary>
	internal BinaryTableReader GetSnapshot(int A_0, bool A_1) { this.Refresh(); if (null == cellStore) return null; return cellStore.GetRows().a(A_0, this.h9().l(), A_1, base.ownerWorkbook.GetFormat()); }
	#endregion
	#region Field3.5.6
	internal CellRange ParseExpression(string A_0) {
		if (A_0 == null || A_0.Length == 0) return null;
		// When @as() is true, a dedicated parser with invariant number formatting and ',' and ';'
		// as separators replaces the workbook's own parser.
		ExcelReferenceParser cs = (base.ownerWorkbook.@as()) ? new ExcelReferenceParser(this.h7(), (object)base.ownerWorkbook, System.Globalization.NumberFormatInfo.InvariantInfo, ',', ';') : base.ownerWorkbook.GetParser(); FormulaToken[] bp = cs.d(A_0);
		Stack br = new System.Collections.Stack();
		// Works as a stack machine. Each range token resolves to a CellRange and pushes a list
		// holding it. Each Reference token pops the top list and merges it into the list below.
		// Example: tokens R1, R2, Reference give the single list [R1, R2].
		List<CellRange> bu = new System.Collections.Generic.List<CellRange>(); int bw = 0, bz = bp.Length;
		for (; bw < bz; bw++) {
			if (bp[bw] is IRowFormatter) { List<CellRange> cq = (bu == null) ? (new System.Collections.Generic.List<CellRange>()) : (bu); CellRange ce = ((IRowFormatter)bp[bw]).Resolve(this.GetWorkbook(), this); cq.Add(ce); br.Push(cq); bu = null; }
			else if (bp[bw].w() == TokenKind3.Reference) { bu = (List<CellRange>)br.Pop(); ((List<CellRange>)br.Peek()).AddRange(bu); bu.Clear(); }
		}
		// An unbalanced expression, or one with no range tokens, leaves a stack count other than
		// one and yields null.
		if (br.Count != 1) return null;
		bu = (List<CellRange>)br.Pop(); int ci = bu.Count;
		if (ci == 1) return bu[0];
		// Two or more ranges are gathered into the render-settings collection of the first range's
		// worksheet.
		IItemCollection ck = bu[0].GetWorksheet().GetRenderSettings(); for (int cm = 0; cm < ci; cm++) ck.b(bu[cm]); return ck;
	}
	#endregion
}
