/*
 * Keeps an ordered list of CellRange areas, and every member follows one of three patterns: writes
 * loop over the areas in insertion order, single-value reads and derived ranges delegate to First,
 * and collections and addresses are gathered from every area and then concatenated or
 * comma-joined. Add expands a list argument into its areas, so no list is ever stored inside
 * another. With no areas, reads through First throw InvalidOperationException, while writes do
 * nothing, Count is 0 and the address methods return an empty string. The sheet is kept apart from
 * the areas and is read only by GetWorksheet.
 */
using System;
using System.Collections.Generic;
using Valrozo.Documents.Xls;

/// <summary>
/// A range of several areas of one sheet (a union, a reference list such as "A1:B2,D4"), made by
/// <see cref="OwnerContext.GetItemCollection"/>. What a member changes it changes in every area; what it
/// reads it reads from the first area, except the counts and addresses (over all areas) and the
/// searches (the matches of every area).
/// </summary>
[System.Reflection.DefaultMember("Item")]
internal class CellRangeList : IItemCollection
{
	/// <summary>
	/// Set once in the constructor; nothing checks that added areas belong to this sheet.
	/// </summary>
	private readonly Worksheet sheet;
	/// <summary>
	/// Insertion order decides which area First returns and the order of every broadcast and joined
	/// result. Duplicates and overlapping areas are kept as given.
	/// </summary>
	private readonly List<CellRange> areas = new List<CellRange>();

	internal CellRangeList(Worksheet sheet)
	{
		this.sheet = sheet;
	}

	/// <summary>Adds an area; the areas of another list are added one by one.</summary>
	public void Add(CellRange item)
	{
		// A null area is rejected before anything is added.
		if (item == null)
		{
			throw new ArgumentNullException("item");
		}
		// A list is expanded into its own areas rather than stored, so nesting never builds up;
		// adding a list of A1:B2 and D4 adds two areas.
		CellRangeList list = item as CellRangeList;
		if (list == null)
		{
			this.areas.Add(item);
			return;
		}
		for (int i = 0; i < list.AreaCount(); i++)
		{
			this.areas.Add(list.Item(i));
		}
	}

	public void b(CellRange item)
	{
		// Behaves exactly like Add, flattening included.
		this.Add(item);
	}

	public void Remove(CellRange item)
	{
		// List.Remove drops only the first matching area and ignores one that is absent. Since Add
		// never stores a list, passing a CellRangeList removes nothing.
		this.areas.Remove(item);
	}

	public CellRange Item(int index)
	{
		// An index outside 0..AreaCount()-1 throws from the List indexer.
		return this.areas[index];
	}

	public int AreaCount()
	{
		return this.areas.Count;
	}

	private CellRange First()
	{
		// Every read-through member relies on this check, so on an empty list they fail with this
		// message rather than an index error.
		if (this.areas.Count == 0)
		{
			throw new InvalidOperationException("The range has no areas.");
		}
		return this.areas[0];
	}

	/// <summary>The number of cells of all areas.</summary>
	public int Count
	{
		get
		{
			int count = 0;
			// Sums the per-area counts without removing overlap, so a cell in two areas is counted
			// twice; A1:B2 plus B2:C3 gives 8.
			foreach (CellRange area in this.areas)
			{
				count += area.Count;
			}
			return count;
		}
	}

	IContextProvider IContextProvider.GetOwnerProxy()
	{
		// Both proxies come from the first area only.
		return this.First().GetOwnerProxy();
	}

	IContextProvider IContextProvider.GetTargetProxy()
	{
		return this.First().GetTargetProxy();
	}

	public CellRange Copy()
	{
		// Only the first area is copied.
		return this.First().Copy();
	}

	public CommentCore AddComment()
	{
		return this.First().AddComment();
	}

	public void ClearContents()
	{
		// A broadcast write stops at the first area that throws, and areas earlier in the list
		// keep the change.
		foreach (CellRange area in this.areas)
		{
			area.ClearContents();
		}
	}

	public void ClearFormats()
	{
		foreach (CellRange area in this.areas)
		{
			area.ClearFormats();
		}
	}

	public void ClearComments()
	{
		foreach (CellRange area in this.areas)
		{
			area.ClearComments();
		}
	}

	/// <summary>
	/// Each overload passes its arguments unchanged to every area.
	/// </summary>
	public void ApplyBorder(BorderStyle style)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyBorder(style);
		}
	}

	public void ApplyBorder(BorderStyle style, Alignment2 alignment)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyBorder(style, alignment);
		}
	}

	public void ApplyBorder(BorderStyle style, System.Drawing.Color color)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyBorder(style, color);
		}
	}

	public void ClearBorders()
	{
		foreach (CellRange area in this.areas)
		{
			area.ClearBorders();
		}
	}

	public void ApplyOutline(BorderStyle style)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyOutline(style);
		}
	}

	public void ApplyOutline(BorderStyle style, Alignment2 alignment)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyOutline(style, alignment);
		}
	}

	public void ApplyOutline(BorderStyle style, System.Drawing.Color color)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyOutline(style, color);
		}
	}

	public void ClearOutline()
	{
		foreach (CellRange area in this.areas)
		{
			area.ClearOutline();
		}
	}

	public void Clear()
	{
		foreach (CellRange area in this.areas)
		{
			area.Clear();
		}
	}

	public void ApplyMode(DisplayMode mode)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyMode(mode);
		}
	}

	public void ResetItems(bool value)
	{
		foreach (CellRange area in this.areas)
		{
			area.ResetItems(value);
		}
	}

	public void ApplyStyle(DisplayMode mode, PrintFlags flags)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyStyle(mode, flags);
		}
	}

	public void ApplyDefault(ValueKind kind)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyDefault(kind);
		}
	}

	public CellRange Merge(CellRange range)
	{
		// Merge, MergeWith and UnionWith combine only the first area with range; the other areas
		// take no part in the result.
		return this.First().Merge(range);
	}

	public CellRange MergeWith(CellRange range, PrintFlags flags)
	{
		return this.First().MergeWith(range, flags);
	}

	public void ApplyPlain(ValueKind kind)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyPlain(kind);
		}
	}

	public void ApplyWithFlags(ValueKind kind, Options options)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyWithFlags(kind, options);
		}
	}

	public CellRange[] CollectSelf(bool value)
	{
		// Matches are appended in area order, so overlapping areas can return the same cell more
		// than once, and an empty list returns an empty array.
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.CollectSelf(value));
		}
		return found.ToArray();
	}

	public CellRange[] ByDate(DateTime value)
	{
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.ByDate(value));
		}
		return found.ToArray();
	}

	public CellRange[] ByDuration(TimeSpan value)
	{
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.ByDuration(value));
		}
		return found.ToArray();
	}

	public CellRange[] FindByOaDate(double value, EntryFlags flags)
	{
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.FindByOaDate(value, flags));
		}
		return found.ToArray();
	}

	public CellRange[] FindByText(string text, EntryFlags flags)
	{
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.FindByText(text, flags));
		}
		return found.ToArray();
	}

	public CellRange GetSingleCellOrNull(bool value)
	{
		// Single-cell lookups like this one search the first area only, unlike the array searches
		// above, which cover every area.
		return this.First().GetSingleCellOrNull(value);
	}

	public CellRange GetCellByDate(DateTime value)
	{
		return this.First().GetCellByDate(value);
	}

	public CellRange GetCellByTimeSpan(TimeSpan value)
	{
		return this.First().GetCellByTimeSpan(value);
	}

	public CellRange GetCellByOADate(double value, EntryFlags flags)
	{
		return this.First().GetCellByOADate(value, flags);
	}

	public CellRange GetCellByName(string name, EntryFlags flags)
	{
		return this.First().GetCellByName(name, flags);
	}

	public void Detach()
	{
		foreach (CellRange area in this.areas)
		{
			area.Detach();
		}
	}

	public CellRange GetCell(ValueKind kind)
	{
		return this.First().GetCell(kind);
	}

	public CellRange GetCellIn(ValueKind kind, bool value)
	{
		return this.First().GetCellIn(kind, value);
	}

	public CellRange MergeWith(CellRange range)
	{
		return this.First().MergeWith(range);
	}

	public void Refresh()
	{
		foreach (CellRange area in this.areas)
		{
			area.Refresh();
		}
	}

	public void RefreshCore(bool value)
	{
		foreach (CellRange area in this.areas)
		{
			area.RefreshCore(value);
		}
	}

	public CellRange UnionWith(CellRange range)
	{
		return this.First().UnionWith(range);
	}

	public void SaveDefault(CellRange range)
	{
		foreach (CellRange area in this.areas)
		{
			area.SaveDefault(range);
		}
	}

	public CellRange GetCellAt(ValueKind kind)
	{
		return this.First().GetCellAt(kind);
	}

	public void InvalidateRegion()
	{
		foreach (CellRange area in this.areas)
		{
			area.InvalidateRegion();
		}
	}

	public string SheetQualifiedAddress()
	{
		// Each area formats its own address and the parts are joined with commas, so "A1:B2" and
		// "D4" give "A1:B2,D4"; with no areas the result is an empty string.
		string[] parts = new string[this.areas.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = this.areas[i].SheetQualifiedAddress();
		}
		return string.Join(",", parts);
	}

	public string SheetQualifiedRange()
	{
		string[] parts = new string[this.areas.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = this.areas[i].SheetQualifiedRange();
		}
		return string.Join(",", parts);
	}

	public string FormatAddress()
	{
		string[] parts = new string[this.areas.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = this.areas[i].FormatAddress();
		}
		return string.Join(",", parts);
	}

	public string SheetQualifiedCorner()
	{
		string[] parts = new string[this.areas.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = this.areas[i].SheetQualifiedCorner();
		}
		return string.Join(",", parts);
	}

	public string CornerAddress()
	{
		string[] parts = new string[this.areas.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = this.areas[i].CornerAddress();
		}
		return string.Join(",", parts);
	}

	public bool AllCellsSatisfy()
	{
		// Checks the first area only, so the result says nothing about the other areas.
		return this.First().AllCellsSatisfy();
	}

	public void SetVisible(bool value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetVisible(value);
		}
	}

	public BorderSetCore Format()
	{
		return this.First().Format();
	}

	public ChartElement? AlignmentIndex()
	{
		return this.First().AlignmentIndex();
	}

	public void AlignmentIndex(ChartElement? value)
	{
		// The same nullable value, null included, is passed to every area.
		foreach (CellRange area in this.areas)
		{
			area.AlignmentIndex(value);
		}
	}

	public CellRange[] GetCells()
	{
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			// Each area's cells are appended after those of the areas before it.
			found.AddRange(area.GetCells());
		}
		return found.ToArray();
	}

	public CellView LayoutView()
	{
		return this.First().LayoutView();
	}

	public void ApplyLayout(CellView value)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyLayout(value);
		}
	}

	public string GetItemName()
	{
		return this.First().GetItemName();
	}

	public void SetItemName(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetItemName(value);
		}
	}

	public int FirstColumn()
	{
		// Bounds like this one come from the first area, not from a box around all areas; for
		// areas C3:D4 and A1 this reports C3:D4's first column.
		return this.First().FirstColumn();
	}

	public int FindFirstMatchIndex()
	{
		return this.First().FindFirstMatchIndex();
	}

	public CellRange[] GetColumnRanges()
	{
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.GetColumnRanges());
		}
		return found.ToArray();
	}

	public double GetMinimumValue()
	{
		return this.First().GetMinimumValue();
	}

	public void SetMinimumValue(double value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetMinimumValue(value);
		}
	}

	public CommentCore Comment()
	{
		return this.First().Comment();
	}

	public ElementList Elements()
	{
		return this.First().Elements();
	}

	public IWorksheetProperties Properties()
	{
		return this.First().Properties();
	}

	public DateTime DateValue()
	{
		return this.First().DateValue();
	}

	public void DateValue(DateTime value)
	{
		foreach (CellRange area in this.areas)
		{
			area.DateValue(value);
		}
	}

	public string GetAddress()
	{
		// Joined in the same way as SheetQualifiedAddress.
		string[] parts = new string[this.areas.Count];
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i] = this.areas[i].GetAddress();
		}
		return string.Join(",", parts);
	}

	public CellRange GetEntireRow()
	{
		return this.First().GetEntireRow();
	}

	public CellRange GetEntireColumn()
	{
		return this.First().GetEntireColumn();
	}

	public CellRange GetCurrentRegion()
	{
		return this.First().GetCurrentRegion();
	}

	public string GetFormula()
	{
		return this.First().GetFormula();
	}

	public void SetFormula(string value)
	{
		// The same formula text is written into every area as given.
		foreach (CellRange area in this.areas)
		{
			area.SetFormula(value);
		}
	}

	public string GetFormulaR1C1()
	{
		return this.First().GetFormulaR1C1();
	}

	public void SetFormulaR1C1(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetFormulaR1C1(value);
		}
	}

	public string ToFormulaString()
	{
		return this.First().ToFormulaString();
	}

	public string GetFormulaArray()
	{
		return this.First().GetFormulaArray();
	}

	public void SetFormulaArray(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetFormulaArray(value);
		}
	}

	public string GetHtmlText()
	{
		return this.First().GetHtmlText();
	}

	public void SetHtmlText(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetHtmlText(value);
		}
	}

	public bool IsFormulaHidden()
	{
		return this.First().IsFormulaHidden();
	}

	public void SetFormulaHidden(bool value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetFormulaHidden(value);
		}
	}

	public DateTime GetDateTimeValue()
	{
		return this.First().GetDateTimeValue();
	}

	public void SetDateTimeValue(DateTime value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetDateTimeValue(value);
		}
	}

	public string ReadText()
	{
		return this.First().ReadText();
	}

	public void ApplyText(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyText(value);
		}
	}

	public bool ValidateAll()
	{
		return this.First().ValidateAll();
	}

	public void SetFlagRecursive(bool value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetFlagRecursive(value);
		}
	}

	public double ReadNumber()
	{
		return this.First().ReadNumber();
	}

	public void ApplyNumber(double value)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyNumber(value);
		}
	}

	public string ReadFormatted()
	{
		return this.First().ReadFormatted();
	}

	public void ParseInput(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.ParseInput(value);
		}
	}

	public string ReadLabel()
	{
		return this.First().ReadLabel();
	}

	public void SetNameRecursive(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetNameRecursive(value);
		}
	}

	public bool CheckFlagB()
	{
		// These flag checks all answer for the first area alone.
		return this.First().CheckFlagB();
	}

	public bool IsUnassigned()
	{
		return this.First().IsUnassigned();
	}

	public bool HasNumericValue()
	{
		return this.First().HasNumericValue();
	}

	public bool HasContent()
	{
		return this.First().HasContent();
	}

	public bool CheckFlagD()
	{
		return this.First().CheckFlagD();
	}

	public bool HasMark()
	{
		return this.First().HasMark();
	}

	public bool HasFlags()
	{
		return this.First().HasFlags();
	}

	public bool HasNumber()
	{
		return this.First().HasNumber();
	}

	public bool HasFlagsCD()
	{
		return this.First().HasFlagsCD();
	}

	public bool HasValidValues()
	{
		return this.First().HasValidValues();
	}

	public bool IsUniform()
	{
		return this.First().IsUniform();
	}

	public bool HasFlaggedCells()
	{
		return this.First().HasFlaggedCells();
	}

	public bool IsLocked()
	{
		return this.First().IsLocked();
	}

	public Stage GetAlignment()
	{
		return this.First().GetAlignment();
	}

	public void SetAlignment(Stage value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetAlignment(value);
		}
	}

	public HyperlinkCollection GetStyle()
	{
		return this.First().GetStyle();
	}

	public CellFormat3 GetFormat()
	{
		return this.First().GetFormat();
	}

	public void GetRectangles(CellFormat3 value)
	{
		foreach (CellRange area in this.areas)
		{
			area.GetRectangles(value);
		}
	}

	public int GetLineWidth()
	{
		return this.First().GetLineWidth();
	}

	public void SetLineWidth(int value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetLineWidth(value);
		}
	}

	public bool HasUnsetCells()
	{
		return this.First().HasUnsetCells();
	}

	public bool AllBordered()
	{
		return this.First().AllBordered();
	}

	public bool HasMergedCells()
	{
		return this.First().HasMergedCells();
	}

	public bool HasUsedStyles()
	{
		return this.First().HasUsedStyles();
	}

	public bool HasShadedItems()
	{
		return this.First().HasShadedItems();
	}

	public bool IsEditable()
	{
		return this.First().IsEditable();
	}

	public bool IsSameRange()
	{
		return this.First().IsSameRange();
	}

	public bool? GetFlag()
	{
		return this.First().GetFlag();
	}

	public void SetFlag(bool? value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetFlag(value);
		}
	}

	public CellRange GetCellByBounds(int firstRow, int firstColumn, int lastRow, int lastColumn)
	{
		// The four bounds are passed to the first area as they are.
		return this.First().GetCellByBounds(firstRow, firstColumn, lastRow, lastColumn);
	}

	public CellRange GetCellByName(string name)
	{
		return this.First().GetCellByName(name);
	}

	public CellRange GetCell(int row, int column)
	{
		return this.First().GetCell(row, column);
	}

	public void SetCell(int row, int column, CellRange value)
	{
		// Every area receives the same row, column and value.
		foreach (CellRange area in this.areas)
		{
			area.SetCell(row, column, value);
		}
	}

	public CellRange ResolveRange(string name, bool value)
	{
		return this.First().ResolveRange(name, value);
	}

	public int GetColumnEnd()
	{
		return this.First().GetColumnEnd();
	}

	public int GetColumnStart()
	{
		return this.First().GetColumnStart();
	}

	public int GetRowStart()
	{
		return this.First().GetRowStart();
	}

	public int GetRowEnd()
	{
		return this.First().GetRowEnd();
	}

	public CellRange GetActiveCell()
	{
		return this.First().GetActiveCell();
	}

	public double GetAverageValue()
	{
		// Returns the first area's result, not a figure computed over all areas.
		return this.First().GetAverageValue();
	}

	public void FillValue(double value)
	{
		foreach (CellRange area in this.areas)
		{
			area.FillValue(value);
		}
	}

	public string GetDisplayText()
	{
		return this.First().GetDisplayText();
	}

	public void ApplyName(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.ApplyName(value);
		}
	}

	public IWorksheetPart GetWorksheetPart()
	{
		return this.First().GetWorksheetPart();
	}

	public int FirstRow()
	{
		return this.First().FirstRow();
	}

	public int GetColumnCount()
	{
		return this.First().GetColumnCount();
	}

	public double GetRowHeight()
	{
		return this.First().GetRowHeight();
	}

	public void SetRowHeight(double value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetRowHeight(value);
		}
	}

	public CellRange[] GetRows()
	{
		// Rows are gathered from every area in list order, not only from the first area.
		List<CellRange> found = new List<CellRange>();
		foreach (CellRange area in this.areas)
		{
			found.AddRange(area.GetRows());
		}
		return found.ToArray();
	}

	public string GetNumberFormat()
	{
		return this.First().GetNumberFormat();
	}

	public void SetNumberFormat(string value)
	{
		// Every area gets the same format string.
		foreach (CellRange area in this.areas)
		{
			area.SetNumberFormat(value);
		}
	}

	public TimeSpan GetTimeValue()
	{
		return this.First().GetTimeValue();
	}

	public void SetTimeValue(TimeSpan value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetTimeValue(value);
		}
	}

	public string GetValueText()
	{
		return this.First().GetValueText();
	}

	public void SetValueText(string value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetValueText(value);
		}
	}

	public object GetValue()
	{
		return this.First().GetValue();
	}

	public void SetValue(object value)
	{
		// The same object reference is passed to every area.
		foreach (CellRange area in this.areas)
		{
			area.SetValue(value);
		}
	}

	public Step GetStep()
	{
		return this.First().GetStep();
	}

	public void SetStep(Step value)
	{
		foreach (CellRange area in this.areas)
		{
			area.SetStep(value);
		}
	}

	public Worksheet GetWorksheet()
	{
		// Works even with no areas, because it reads the field instead of calling First.
		return this.sheet;
	}

	public bool IsHidden()
	{
		return this.First().IsHidden();
	}

	public void SetHidden(bool value)
	{
		// Every area is set, even though IsHidden reports only the first area.
		foreach (CellRange area in this.areas)
		{
			area.SetHidden(value);
		}
	}
}
