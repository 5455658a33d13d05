using System;
using System.Collections;

/// <summary>
/// The members of <see cref="CellRange2"/> that its pieces call under short or other names: the bounds,
/// the cell record and its format index, the value setters of a single cell, and the <see cref="CellRange"/>
/// and <see cref="CellAddress"/> members that the range implements under other names.
/// </summary>
internal partial class CellRange2
{
	#region Bounds

	public int FirstRow()
	{
		return this.GetFirstRow();
	}

	internal int FirstRowIndex() { return this.TopRow(); }
	internal int GetTopRow() { return this.TopRow(); }
	internal int FirstColumnIndex() { return this.LeftColumn(); }
	internal int GetLeftColumn() { return this.LeftColumn(); }

	/// <summary>Sets the first row.</summary>
	internal void g(int row)
	{
		this.SetRowEnd(row);
	}

	/// <summary>Sets the first column.</summary>
	internal void l(int column)
	{
		this.SetColumnStart(column);
	}

	internal void SetLastRow(int row) { this.g(row); }
	internal int GetRowOrigin() { return this.TopRow(); }
	internal void AttachRecord(CellBuffer record) { this.StoreRecord(record); }

	/// <summary>The validation of the range's first cell, or null.</summary>
	internal CellView2 GetLink()
	{
		return this.engine.GetHitTester().FindSlotByCoords(this.TopRow(), this.LeftColumn());
	}

	internal void AttachLink(CellView2 view) { this.AttachView(view); }

	/// <summary>Copies the hyperlinks of another cell to this one.</summary>
	internal void ApplyStyle(HyperlinkCollection links)
	{
		HyperlinkCollection target = this.engine.GetCellEditor();
		for (int i = 0; i < links.Count; i++)
		{
			Hyperlink copy = (Hyperlink)links[i].Convert(target);
			copy.Range = this;
			target.AddHyperlink(copy);
		}
	}
	internal int GetColumnOrigin() { return this.LeftColumn(); }
	internal Worksheet GetParent() { return this.engine; }
	internal void SetFirstColumn(int column) { this.l(column); }

	/// <summary>Forgets what was read for the old bounds.</summary>
	internal void fb()
	{
		this.ClearCache();
		this.cacheLoaded = false;
		this.cellCache = null;
	}

	internal void CheckDisposed()
	{
		this.CheckValid();
	}

	/// <summary>The workbook.</summary>
	internal Document2 f0()
	{
		return this.sheet;
	}

	#endregion

	#region The cell record

	/// <summary>The record of the range's first cell, or null.</summary>
	internal RecordBase2 ff()
	{
		return this.GetRecord();
	}

	internal RecordBase2 CurrentRecord() { return this.ff(); }

	/// <summary>Stores a record of the range's cell in the sheet.</summary>
	internal void a(RecordBase2 record)
	{
		this.AddRecord(record);
	}

	internal void SetRecord(RecordBase2 record) { this.a(record); }
	internal void StoreRecord(CellBuffer record) { this.a((RecordBase2)record); }

	/// <summary>The cell format (XF) index of the range's first cell.</summary>
	internal ushort fn()
	{
		return this.GetFormatIndex();
	}

	internal int StyleIndex() { return this.fn(); }
	internal int GetStyleIndex() { return this.fn(); }

	/// <summary>Gives the single cell the cell format (XF) at <paramref name="index"/>.</summary>
	internal void a(ushort index)
	{
		this.engine.GridCoreAccess().SetStyle(this.TopRow(), this.LeftColumn(), index);
		if (this.cursor != null)
		{
			this.cursor.c(index);
		}
	}

	/// <summary>Empties the single cell; its cell format stays, on a blank record.</summary>
	internal void ClearCell()
	{
		this.SetProtectedIndex(-1);
		if (this.output != null)
		{
			((IWorksheetPart)this.output).Reset();
		}
	}

	/// <summary>The array formulas and tables whose area meets the range.</summary>
	private Hashtable e8()
	{
		Hashtable records = new Hashtable();
		CellStore store = this.engine.GridCoreAccess();
		int lastRow = this.GetRowStart();
		int lastColumn = this.GetColumnEnd();
		for (int row = this.TopRow(); row <= lastRow; row++)
		{
			int column = this.LeftColumn();
			while (column <= lastColumn)
			{
				column = store.a(RecordKind2.Merged, row, column, lastColumn);
				if (column <= lastColumn)
				{
					StoredRecord record = store.i(row, column);
					if (record != null && !records.Contains(record))
					{
						records.Add(record, null);
					}
				}
				column++;
			}
		}
		return records;
	}

	/// <summary>Brings the sheet's used area over the range after its cells changed.</summary>
	internal void ey()
	{
		this.PushBoundsToGrid();
	}

	internal void NotifyChanged() { this.ey(); }

	#endregion

	#region Values of a single cell

	/// <summary>Writes a Boolean value.</summary>
	internal void i(bool value)
	{
		this.SetLinkedState(value);
	}

	/// <summary>Writes a time span as its fraction of days.</summary>
	internal void d(TimeSpan value)
	{
		this.SetTimeValue(value);
	}

	/// <summary>Prepares the cell for a value of the given display kind.</summary>
	internal void a(Level kind)
	{
		this.ClearMappedEntries();
	}

	/// <summary>Writes any value by its type.</summary>
	internal void a(object value)
	{
		this.SetObjectValue(value);
	}

	/// <summary>Sets the height of the range's rows.</summary>
	internal void a(double height, bool custom)
	{
		this.SetRowHeight(height, custom);
	}

	/// <summary>Text as it is stored: line breaks as a single line feed.</summary>
	internal string e(string text)
	{
		return text.Replace("\r\n", "\n");
	}

	/// <summary>Text typed into a cell: a leading apostrophe only marks it as text.</summary>
	internal string PrepareText(string text)
	{
		if (text.Length > 1 && text[0] == '\'')
		{
			return text.Substring(1);
		}
		return text;
	}

	/// <summary>The range that takes a text value.</summary>
	internal CellRange2 GetContent()
	{
		return this;
	}

	/// <summary>Stores text as it is, without reading a number, date or formula from it.</summary>
	internal void SetRawText(string text)
	{
		this.SetText(text);
	}

	/// <summary>The text of a string cell.</summary>
	internal string GetStoredText()
	{
		return this.engine.GetFormattedText(this.TopRow(), this.LeftColumn());
	}

	/// <summary>Writes an error value given by its name (<c>#N/A</c>, …).</summary>
	internal void SetError(string name)
	{
		this.SetNamedReference(name);
	}

	/// <summary>The value of a number cell, as shown by its format.</summary>
	internal object DisplayValue()
	{
		return this.GetValue();
	}

	/// <summary>The common value of the cells as a date.</summary>
	internal DateTime bx()
	{
		this.l();
		return this.GetDateValue();
	}

	/// <summary>Writes a date to every cell of the range.</summary>
	internal void by(DateTime value)
	{
		this.l();
		this.ClearMappedEntries();
		if (!this.IsSingleCell())
		{
			ArrayList cells = this.GetCellList();
			for (int i = 0; i < cells.Count; i++)
			{
				((CellRange2)cells[i]).by(value);
			}
			return;
		}
		this.SetDateValue(value);
		this.ey();
	}

	#endregion

	#region Text searched and compared

	internal string GetReferenceText() { return this.GetCommonFormattedText(); }
	internal string GetFlaggedText() { return this.GetCommonFormattedText(); }
	internal string GetMergedText() { return this.GetFormula(); }
	internal string GetNumberText() { return this.ReadFormatted(); }
	internal void d8(string text) { this.SetValueText(text); }
	internal void du(double value) { this.FillValue(value); }

	/// <summary>Writes values from the cell whose text is <paramref name="name"/> on.</summary>
	internal void SetValues(string name, double[] values, bool vertical) { this.SetNumericValues(name, values, vertical); }
	internal void SetValues(string name, int[] values, bool vertical) { this.SetIntValues(name, values, vertical); }
	internal void SetValues(string name, string[] values, bool vertical) { this.SetTextValues(name, values, vertical); }
	internal void SetValues(string name, System.Data.DataColumn values, bool vertical) { this.SetColumnValues(name, values, vertical); }
	internal void SetValues(string name, System.Data.DataTable values, bool headers) { this.SetTableValues(name, values, headers); }

	/// <summary>The formula of the cells, when all have the same one.</summary>
	public string GetFormula()
	{
		return this.ReadText();
	}

	/// <summary>The formula of an array formula cell, in braces.</summary>
	internal string ca()
	{
		return this.GetFormulaText();
	}

	#endregion

	#region Formats applied to blocks of cells

	/// <summary>The table preset's fill and borders.</summary>
	private void b(Rank rank)
	{
		this.ApplyRankStyle(rank);
	}

	/// <summary>The table preset's row heights and column widths, fitted to the cells.</summary>
	private void a(Rank rank)
	{
		this.RefreshBlockLayout(rank);
	}

	/// <summary>The bold headers and totals of the first table preset.</summary>
	private void a(bool headers, bool totals)
	{
		this.ApplyFontStyles(headers, totals);
	}

	private void a(Alignment2 fill, int firstRow, int lastRow, int firstColumn, int lastColumn)
	{
		this.ApplyAlignment(fill, firstRow, lastRow, firstColumn, lastColumn);
	}

	private void a(Alignment2 border, int firstRow, int lastRow, int firstColumn, int lastColumn, Alignment2 shadow, CellStyleKey pattern)
	{
		this.ApplyBorders(border, firstRow, lastRow, firstColumn, lastColumn, shadow, pattern);
	}

	private void a(IVisualElement font, int firstRow, int lastRow, int firstColumn, int lastColumn)
	{
		this.ApplyElement(font, firstRow, lastRow, firstColumn, lastColumn);
	}

	/// <summary>Hides or shows the rows or columns from <paramref name="first"/> to <paramref name="last"/>.</summary>
	private void SetRangeState(int first, int last, CellSelector selector, bool hidden)
	{
		this.SetFlagInRange(first, last, selector, hidden);
	}

	/// <summary>Gives the single cell the named style.</summary>
	internal void f(string name)
	{
		CellStyle3 style = (CellStyle3)this.sheet.GetStyles().e(name);
		this.a((ushort)style.Resume().GetIndex());
	}

	/// <summary>The cell format (XF) of the single cell, read without making a view of it.</summary>
	private CellFormat5 FormatSource()
	{
		return this.sheet.GetCellFormats().a((int)this.fn());
	}

	/// <summary>The worksheet.</summary>
	internal Worksheet ed()
	{
		return this.engine;
	}

	/// <summary>A cell address such as <c>B3</c> or <c>$B$3</c>, packed as by <see cref="ToLinearIndex"/>.</summary>
	internal static long ParseCellAddress(string address)
	{
		string text = address.Replace("$", string.Empty);
		int split = 0;
		while (split < text.Length && char.IsLetter(text[split]))
		{
			split++;
		}
		if (split == 0 || split == text.Length)
		{
			throw new InvalidStateException();
		}
		int row;
		if (!int.TryParse(text.Substring(split), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out row))
		{
			throw new InvalidStateException();
		}
		return CellRange2.PackRowCol(row, CellRange2.ToColumnNumber(text.Substring(0, split)));
	}

	#endregion

	#region Members of CellRange and CellAddress under the range's own names

	public TimeSpan GetTimeValue()
	{
		return this.GetTimeSpan();
	}

	void CellRange.SetTimeValue(TimeSpan value)
	{
		this.SetTimeSpan(value);
	}

	public Step GetStep()
	{
		return this.GetMode();
	}

	public void SetStep(Step value)
	{
		this.SetMode(value);
	}

	bool CellRange.IsHidden()
	{
		return this.GetHidden();
	}

	public CellRange[] GetRows()
	{
		return this.GetRowRanges();
	}

	public IWorksheetPart GetWorksheetPart()
	{
		return this.GetOutput();
	}

	public int GetColumnCount()
	{
		return this.GetCommonIndex();
	}

	public string GetNumberFormat()
	{
		return this.GetCommonFormattedText();
	}

	public void SetNumberFormat(string value)
	{
		this.SetText(value);
	}

	public DateTime DateValue()
	{
		return this.bx();
	}

	public void DateValue(DateTime value)
	{
		this.by(value);
	}

	public DateTime GetDateTimeValue()
	{
		return this.bx();
	}

	public void SetDateTimeValue(DateTime value)
	{
		this.by(value);
	}

	ushort CellAddress.ShortValue()
	{
		return this.GetFormatIndex();
	}

	void CellAddress.ShortValue(ushort value)
	{
		this.a(value);
	}

	void CellAddress.SetChecksum(ushort value)
	{
		this.a(value);
	}

	RecordKind2 CellAddress.ek()
	{
		return (RecordKind2)this.GetCurrentState();
	}

	RecordKind2 CellAddress.GetKind()
	{
		return (RecordKind2)this.GetCurrentState();
	}

	#endregion
}
