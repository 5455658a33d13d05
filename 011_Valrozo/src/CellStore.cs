using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

/// <summary>
/// The cells of one worksheet: the row blocks (<see cref="CellRow"/>) holding the cell records, and the
/// <see cref="CellRange2"/> objects made for single cells, keyed by <see cref="CellRange2.ToLinearIndex"/>
/// (row in the high, column in the low 32 bits; both 1-based).
/// </summary>
internal partial class CellStore : ProxyWrapper
{
	private Worksheet worksheet;
	private CellRow rows;
	private Hashtable ranges;
	private RecordFactory factory;

	internal CellStore(OwnerContext owner, Worksheet worksheet)
		: base(owner, worksheet)
	{
		this.worksheet = worksheet;
		this.rows = new CellRow(worksheet.GetWorkbook().RowCount(), worksheet);
		this.ranges = new Hashtable();
		this.factory = new RecordFactory();
	}

	private static int RowOf(long key)
	{
		return (int)(key >> 32);
	}

	private static int ColumnOf(long key)
	{
		return CellRange2.LowWord(key);
	}

	internal Worksheet GetWorksheet()
	{
		return this.worksheet;
	}

	internal RecordFactory GetRecordFactory()
	{
		return this.factory;
	}

	#region Rows

	/// <summary>The row blocks.</summary>
	internal CellRow GetRows()
	{
		return this.rows;
	}

	internal CellRow DefaultRow() { return this.GetRows(); }
	internal CellRow RowData() { return this.GetRows(); }

	internal bool HasRow(int index)
	{
		return this.rows.HasCell(index);
	}

	internal int GetLastColumn()
	{
		return this.rows.MaxValueInRange(this.rows.FirstIndex, this.rows.LastIndex);
	}

	/// <summary>Removes the cells of a column (1-based); the cells to its right move left.</summary>
	internal void RemoveColumn(int column)
	{
		this.ResetIndex();
		this.rows.ShiftColumns(column - 1);
	}

	/// <summary>Removes the cells of a row (1-based).</summary>
	internal void RemoveRow(int row)
	{
		this.ResetIndex();
		this.rows.TruncateAt(row - 1);
	}

	/// <summary>Writes the pending changes of the row blocks into their buffers.</summary>
	internal void Flush()
	{
		this.rows.ApplyEntries(this.worksheet.GetWorkbook());
	}

	internal void Clear()
	{
		this.ResetIndex();
		this.rows.ClearCells();
	}

	internal CellStore CloneFor(Worksheet target)
	{
		CellStore copy = (CellStore)this.MemberwiseClone();
		copy.worksheet = target;
		copy.rows = (CellRow)this.rows.CloneWithWorkbook(target);
		copy.ranges = new Hashtable();
		return copy;
	}

	#endregion

	#region Cell records

	/// <summary>The record of a cell, or null.</summary>
	internal CellAddress GetCell(int row, int column)
	{
		if (row < 1 || column < 1)
		{
			return null;
		}
		return this.rows[row - 1, column - 1] as CellAddress;
	}

	internal CellAddress GetCell(long key) { return this.GetCell(CellStore.RowOf(key), CellStore.ColumnOf(key)); }
	internal CellAddress b(int row, int column) { return this.GetCell(row, column); }
	internal CellAddress l(long key) { return this.GetCell(key); }
	internal CellAddress GetRecord(long key) { return this.GetCell(key); }

	/// <summary>Sets the record of a cell; null removes it.</summary>
	internal void SetCell(int row, int column, CellAddress record)
	{
		if (record != null)
		{
			record.LeftValue(row - 1);
			record.RightValue(column - 1);
			this.worksheet.SetMinimumRow(row);
			this.worksheet.SetMinimumColumn(column);
		}
		this.rows[row - 1, column - 1] = record;
	}

	internal void SetCell(long key, CellAddress record) { this.SetCell(CellStore.RowOf(key), CellStore.ColumnOf(key), record); }
	internal void b(int row, int column, CellAddress record) { this.SetCell(row, column, record); }
	internal void b(int row, int column, CellBuffer record) { this.SetCell(row, column, (CellAddress)record); }
	internal void c(long key, CellAddress record) { this.SetCell(key, record); }

	internal void RemoveCell(long key)
	{
		this.SetCell(key, null);
	}

	internal void Remove(long key)
	{
		this.RemoveCell(key);
	}

	internal bool Contains(long key)
	{
		return this.rows.IsCellFilled(CellStore.RowOf(key) - 1, CellStore.ColumnOf(key) - 1);
	}

	internal bool i(long key) { return this.Contains(key); }
	internal bool HasValue(long key) { return this.Contains(key); }

	private bool IsKind(long key, RecordKind2 kind)
	{
		CellAddress cell = this.GetCell(key);
		return cell != null && cell.ek() == kind;
	}

	/// <summary>Whether the cell holds a number (NUMBER or RK).</summary>
	internal bool p(long key)
	{
		return this.IsKind(key, RecordKind2.Dirty) || this.IsKind(key, RecordKind2.Ephemeral);
	}

	/// <summary>Whether the cell holds a boolean or an error (BOOLERR).</summary>
	internal bool x(long key)
	{
		return this.IsKind(key, RecordKind2.Linked);
	}

	/// <summary>Whether the cell holds text (LABELSST).</summary>
	internal bool c(long key)
	{
		return this.IsKind(key, RecordKind2.Protected);
	}

	/// <summary>Whether the cell holds a formula.</summary>
	internal bool r(long key)
	{
		return this.IsKind(key, RecordKind2.Merged);
	}

	internal int GetStyleIndex(int row, int column)
	{
		CellAddress cell = this.GetCell(row, column);
		return cell == null ? this.worksheet.GetWorkbook().GetDefaultStyleIndex() : cell.ShortValue();
	}

	internal int GetStyleIndex(long key)
	{
		return this.GetStyleIndex(CellStore.RowOf(key), CellStore.ColumnOf(key));
	}

	internal Worksheet.ExportState GetExportState(int row, int column)
	{
		return this.rows.GetValueKind(row, column, false);
	}

	/// <summary>
	/// The value of a cell as text, as a text file holds it: a string cell's string, a formula's string result, else the
	/// number of a number cell or of a formula's result; null for a cell with none of them.
	/// </summary>
	internal string GetText(long key)
	{
		int row = CellStore.RowOf(key);
		int column = CellStore.ColumnOf(key);
		DisplayOptions2 strings = this.worksheet.GetWorkbook().GetSharedStrings();
		string text = this.rows.GetString(row, column, strings) ?? this.rows.GetDisplayText(row, column, strings);
		if (text != null)
		{
			return text;
		}
		double number = this.p(key) ? this.rows.GetDouble(row, column) : this.rows.GetNumber(row, column);
		return double.IsNaN(number) ? null : number.ToString(CultureInfo.CurrentCulture);
	}

	internal string GetString(long key)
	{
		return this.rows.GetString(CellStore.RowOf(key), CellStore.ColumnOf(key), this.worksheet.GetWorkbook().GetSharedStrings());
	}

	/// <summary>The number of a number cell or a formula's cached number; double.MinValue when the cell holds none.</summary>
	internal double GetNumber(long key)
	{
		int row = CellStore.RowOf(key), column = CellStore.ColumnOf(key);
		double number = this.p(key) ? this.rows.GetDouble(row, column) : this.rows.GetNumber(row, column);
		return double.IsNaN(number) ? double.MinValue : number;
	}

	internal DateTime GetDateTime(long key)
	{
		double value = this.rows.GetDouble(CellStore.RowOf(key), CellStore.ColumnOf(key));
		if (double.IsNaN(value))
		{
			return DateTime.MinValue;
		}
		return InteropHelpers.FromExcelDate(value);
	}

	internal void GetBoolean(long key, out bool value)
	{
		ArrayValue cell = this.GetCell(key) as ArrayValue;
		value = cell != null && !cell.IsError() && cell.GetValue() != 0;
	}

	/// <summary>The text of an error value (BOOLERR), or null.</summary>
	internal string GetError(long key)
	{
		ArrayValue cell = this.GetCell(key) as ArrayValue;
		if (cell == null || !cell.IsError())
		{
			return null;
		}
		foreach (DictionaryEntry entry in ExcelReferenceParser.e())
		{
			if ((int)entry.Value == cell.GetValue())
			{
				return (string)entry.Key;
			}
		}
		return null;
	}

	internal string GetFormula(long key, bool withEquals, NumberFormatInfo numberFormat)
	{
		string text = this.rows.GetFormula(CellStore.RowOf(key), CellStore.ColumnOf(key));
		if (text == null || withEquals)
		{
			return text;
		}
		return text.StartsWith("=") ? text.Substring(1) : text;
	}

	/// <summary>The formatting view of the cell.</summary>
	internal CellView GetView(long key)
	{
		return new ItemEditor(this.worksheet.GetWorkbook(), this.GetStyleIndex(key));
	}

	internal IVisualElement GetFont(long key)
	{
		CellFormat5 format = this.worksheet.GetWorkbook().GetCellFormats().a(this.GetStyleIndex(key));
		return this.worksheet.GetWorkbook().GetFonts()[format.GetFontIndex()];
	}

	/// <summary>The shared or array formula that a formula cell refers to.</summary>
	internal StoredRecord i(int row, int column)
	{
		CellAddress cell = this.GetCell(row, column);
		if (cell == null)
		{
			return null;
		}
		return this.rows.ResolveReference(cell);
	}

	#endregion

	#region Typed setters

	/// <summary>A number in a cell, with a cell format.</summary>
	internal void a(int row, int column, double value, int style)
	{
		this.worksheet.UpdateNumber(row, column, value);
		this.SetStyle(row, column, style);
	}

	internal void a(int row, int column, bool value, int style)
	{
		this.worksheet.SetBoolean(row, column, value);
		this.SetStyle(row, column, style);
	}

	/// <summary>Text in a cell, added to the shared string table.</summary>
	internal void b(int row, int column, string text, int style)
	{
		int index = this.worksheet.GetWorkbook().GetSharedStrings().FindOrAddIndex(text, true);
		this.b(row, column, style, index);
	}

	/// <summary>A cell that shows shared string <paramref name="index"/>.</summary>
	internal void b(int row, int column, int style, int index)
	{
		this.worksheet.ApplyCellEdit(CellRange2.ToLinearIndex(column, row), index);
		this.SetStyle(row, column, style);
	}

	/// <summary>Rich text in a cell: the runs with their fonts.</summary>
	internal void a(int row, int column, int style, SortedIntMap runs)
	{
		int index = this.worksheet.GetWorkbook().GetSharedStrings().FindOrAddIndex(runs, true);
		this.b(row, column, style, index);
	}

	/// <summary>A blank cell with a cell format.</summary>
	internal void a(int row, int column, int style)
	{
		this.SetStyle(row, column, style);
	}

	/// <summary>Sets the cell format of a cell; a cell that holds nothing becomes a blank cell.</summary>
	internal void SetStyle(int row, int column, int style)
	{
		CellAddress cell = this.GetCell(row, column);
		if (cell == null)
		{
			this.worksheet.SetBlank(row, column);
			cell = this.GetCell(row, column);
		}
		cell.ShortValue((ushort)style);
		this.SetCell(row, column, cell);
	}

	internal void ApplyStyleIndex(int row, int column, int style)
	{
		this.SetStyle(row, column, style);
	}

	/// <summary>Removes a cell that holds nothing but its format.</summary>
	internal void c(int row, int column)
	{
		CellAddress cell = this.GetCell(row, column);
		if (cell != null && cell.ek() == RecordKind2.g)
		{
			this.SetCell(row, column, null);
		}
	}

	/// <summary>A formula in a cell, from its text.</summary>
	internal void SetFormula(int row, int column, string formula, int style, bool parse, bool array, NumberFormatInfo numberFormat)
	{
		if (formula.StartsWith("="))
		{
			formula = formula.Substring(1);
		}
		this.worksheet.SetCellText(row, column, formula, parse);
		this.SetStyle(row, column, style);
	}

	#endregion

	#region Cell ranges

	/// <summary>The range object made for a cell, or null.</summary>
	internal CellRange2 f(int row, int column)
	{
		return (CellRange2)this.ranges[CellRange2.ToLinearIndex(column, row)];
	}

	internal void a(int row, int column, CellRange2 range)
	{
		this.ranges[CellRange2.ToLinearIndex(column, row)] = range;
	}

	internal void Add(long key, CellRange2 range)
	{
		this.ranges[key] = range;
	}

	internal CellRange2 Find(long key)
	{
		return (CellRange2)this.ranges[key];
	}

	internal CellRange2 FindRange(long key) { return this.Find(key); }
	internal CellRange GetRange(long key) { return this.Find(key); }

	/// <summary>Whether range objects have been made for cells.</summary>
	internal bool aa()
	{
		return this.ranges.Count > 0;
	}

	/// <summary>Forgets the range objects made for cells.</summary>
	internal void ResetIndex()
	{
		this.ranges.Clear();
	}


	#endregion
}
