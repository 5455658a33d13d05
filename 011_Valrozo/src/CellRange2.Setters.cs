/*
 * Writes values, formulas, table records and border, shading and font styling into the cell block
 * this object covers, working from the block's first and last row and column. Value setters build
 * or look up a record, store it with a(...) and then reset the attached output part when one is
 * present. Formula setters strip a leading '=' (or a wrapper for array formulas), parse at
 * zero-based coordinates and store the tokens in a record. The styling helpers pick row and column
 * bands from a Rank and paint them through ApplyBorders or the a(...) overloads. AttachWorksheet
 * or AttachOwner sets engine and sheet, which the parsing, formatting and row methods read.
 */
using System;
using System.Collections;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
	#region Приватные и внутренние методы

	/// <summary>
	/// Visits every cell of the inclusive rectangle row by row, moving one BoundStub to each
	/// position and setting alignment, border and shadow on the view it returns; if firstRow &gt;
	/// lastRow or firstColumn &gt; lastColumn nothing is touched.
	/// </summary>
	private void ApplyBorders(Alignment2 border, int firstRow, int lastRow, int firstColumn, int lastColumn, Alignment2 shadow, CellStyleKey alignment)
	{
		BoundStub stub = new BoundStub(RowStore(), ed());
		for (int row = firstRow; row <= lastRow; row++)
		{
			for (int column = firstColumn; column <= lastColumn; column++)
			{
				stub.AssignBounds(row, column);
				CellView view = stub.bl();
				view.Alignment(alignment);
				view.BorderStyle(border);
				view.ShadowStyle(shadow);
			}
		}
	}

	/// <summary>
	/// Most ranks split the block into a header row, a body and sometimes a last row or first
	/// column, each styled separately; ranks not listed fall to the default, which styles the whole
	/// block with the shared border and shadow.
	/// </summary>
	private void ApplyRankStyle(Rank rank)
	{
		int firstRow = TopRow();
		int lastRow = GetRowStart();
		int firstColumn = LeftColumn();
		int lastColumn = GetColumnEnd();

		// Shared border and shadow used by the plain-style cases and passed to the banded helper.
		Alignment2 border = (Alignment2)65;
		Alignment2 shadow = Alignment2.c;

		switch (rank)
		{
			case Rank.k:
				a(Alignment2.b, firstRow, lastRow, firstColumn, lastColumn);
				return;

			case Rank.l:
				ApplyBandedBorders(true, border, shadow);
				return;

			case Rank.m:
				ApplyBandedBorders(false, border, shadow);
				return;

			case Rank.d:
				// The inner rows run from firstRow+1 to lastRow-1, so a block of two rows or fewer
				// styles only its first and last rows.
				ApplyBorders(border, lastRow, lastRow, firstColumn, lastColumn, shadow, CellStyleKey.n);
				a(Alignment2.o, firstRow + 1, lastRow - 1, firstColumn, lastColumn);
				a(Alignment2.k, firstRow, firstRow, firstColumn, lastColumn);
				return;

			case Rank.c:
				ApplyBorders(border, firstRow + 1, lastRow, firstColumn + 1, lastColumn, shadow, CellStyleKey.n);
				a(Alignment2.o, firstRow + 1, lastRow, firstColumn, firstColumn);
				a(Alignment2.m, firstRow, firstRow, firstColumn, lastColumn);
				return;

			case Rank.p:
			case Rank.o:
				a(Alignment2.o, firstRow, lastRow, firstColumn, lastColumn);
				return;

			case Rank.i:
				// The second call repaints the same rows from the second column on, after the
				// first covered every column.
				a(Alignment2.k, firstRow + 1, lastRow, firstColumn, lastColumn);
				a(Alignment2.n, firstRow + 1, lastRow, firstColumn + 1, lastColumn);
				a(Alignment2.b, firstRow, firstRow, firstColumn, lastColumn);
				return;

			case Rank.j:
				{
					int lastBodyColumn;
					// A one-column block keeps lastBodyColumn at that column, so the body call
					// below repaints the column the last-column call painted.
					if (firstColumn == lastColumn)
						lastBodyColumn = lastColumn;
					else
						lastBodyColumn = lastColumn - 1;
					a(Alignment2.o, firstRow + 1, lastRow, lastColumn, lastColumn);
					ApplyBorders(Alignment2.a1, firstRow + 1, lastRow, firstColumn, lastBodyColumn, Alignment2.j, CellStyleKey.x);
					a(Alignment2.bb, firstRow, firstRow, firstColumn, lastColumn);
				}
				return;
			case Rank.q:
			case Rank.n:
			case Rank.f:
			case Rank.h:
			case Rank.e:
			case Rank.g:
			default:
				ApplyBorders(border, firstRow, lastRow, firstColumn, lastColumn, shadow, CellStyleKey.n);
				return;
		}
	}

	/// <summary>
	/// Does nothing unless headers is set. Example, rows 1..4 and columns 1..3: the font copy goes
	/// to rows 2..4 columns 2..3 and to column 1 rows 1..3; the enabled copy goes to row 1 columns
	/// 2..3 and to cell (4,1).
	/// </summary>
	private void ApplyFontStyles(bool headers, bool totals)
	{
		if (!headers && !totals)
			return;

		int firstRow = TopRow();
		int lastRow = GetRowStart();
		int firstColumn = LeftColumn();
		int lastColumn = GetColumnEnd();
		bool singleRow = firstRow == lastRow;

		if (!headers)
			return;

		FontItem font = (FontItem)sheet.GetFonts().a(0);
		font = font.CreateCopy(sheet.GetFonts());
		a(font, firstRow + 1, lastRow, firstColumn + 1, lastColumn);

		int lastLabelRow;
		if (singleRow)
			lastLabelRow = lastRow;
		else
			lastLabelRow = lastRow - 1;
		a(font, firstRow, lastLabelRow, firstColumn, firstColumn);

		font = font.CreateCopy(sheet.GetFonts());
		font.Enabled(true);
		a(font, firstRow, firstRow, firstColumn + 1, lastColumn);

		if (!singleRow)
			a(font, lastRow, lastRow, firstColumn, firstColumn);
	}

	/// <summary>
	/// Rank.q skips the refresh; otherwise every row and every column of the block is processed,
	/// using the same bounds as the style methods.
	/// </summary>
	private void RefreshBlockLayout(Rank rank)
	{
		if (rank == Rank.q)
			return;

		int firstRow = TopRow();
		int lastRow = GetRowStart();
		for (int row = firstRow; row <= lastRow; row++)
			ed().ae(row);

		int firstColumn = LeftColumn();
		int lastColumn = GetColumnEnd();
		for (int column = firstColumn; column <= lastColumn; column++)
			ed().ApplyFrameWidth(column);
	}
	#endregion

	/// <summary>
	/// Uses the same Linked record that SetNamedReference fills with a(true) and a name index, here
	/// storing 1 or 0 as the byte.
	/// </summary>
	internal void SetLinkedState(bool enabled)
	{
		ArrayValue linked = (ArrayValue)this.Lookup(RecordKind2.Linked);
		linked.a(false);

		byte flag;
		if (enabled)
			flag = 1;
		else
			flag = 0;
		linked.a(flag);
		this.a((RecordBase2)linked);

		if (output != null)
		{
			((IWorksheetPart)output).Reset();
		}
	}

	/// <summary>
	/// Only a single cell is supported; a multi-cell block throws NotSupportedException before any
	/// setting changes.
	/// </summary>
	internal void SetStyleBorder(Style style, BorderStyle border, Alignment2 value)
	{
		int key = 17;
		if (IsSingleCell())
		{
			ICommentSettings settings = Format().a(style);
			settings.SetOwner(border);
			settings.SetValue(value);
		}
		else
			throw new System.NotSupportedException(Module.Decode("组鹋觫輯詭箳", key));
	}

	internal void RefreshEngine()
	{
		engine.go();
	}

	/// <summary>
	/// A null view throws; otherwise the view registers this block.
	/// </summary>
	public void AttachView(CellView2 view)
	{
		int key = 7;
		if (view == null)
		{
			throw new System.ArgumentNullException(Module.Decode("佻", key));
		}
		view.AddBlock(this);
	}

	/// <summary>
	/// Записывает в ячейку значение даты и времени.
	/// </summary>
	/// <param name="dateTime">Дата и время.</param>
	internal void SetDateValue(DateTime dateTime)
	{
		// The date is converted to a number by InteropHelpers.ToExcelDate and stored through
		// SetNumberValue.
		double value = InteropHelpers.ToExcelDate(dateTime);
		SetNumberValue(value);
		if (output != null)
		{
			((IWorksheetPart)output).Reset();
		}
	}

	/// <summary>
	/// Null or empty names throw, as does a name that ResolveNameIndex maps to -1. The byte cast
	/// keeps only the low eight bits of the index.
	/// </summary>
	internal void SetNamedReference(string name)
	{
		int key = 17;

		if (name == null)
			throw new ArgumentNullException(Module.Decode("填輚", key));
		if (name.Length == 0)
			throw new ArgumentException(Module.Decode("細伸", key));

		int index = this.ResolveNameIndex(name);
		if (index != -1)
		{
			ArrayValue linked = (ArrayValue)this.Lookup(RecordKind2.Linked);
			linked.a(true);
			linked.a((byte)index);
			this.a((RecordBase2)linked);
		}
		else
			throw new ArgumentOutOfRangeException(Module.Decode("细个停佪偀优", key));
		if (output != null)
		{
			((IWorksheetPart)output).Reset();
		}
	}

	internal void AddBuffer(CellBuffer buffer)
	{
		int key = 4;
		if (buffer == null)
			throw new ArgumentNullException(Module.Decode("仾", key));
		this.a((RecordBase2)buffer);
	}

	public void SetFormula(string formula)
	{
		this.SetFormula(formula, null, false);
	}

	/// <summary>
	/// The formula must be non-empty, since its first character is read. The tokens go into the
	/// Merged buffer with e and d set, and a DataChangedEventArgs carrying them is passed to
	/// ExcelReferenceParser.a.
	/// </summary>
	internal void SetFormula(string formula, Hashtable context, bool shared)
	{
		if (formula[0] == '=')
		{
			formula = formula.Substring(1, formula.Length - 1);
		}
		int row = GetFirstRow() - 1;
		int column = FirstColumn() - 1;
		FormulaToken[] tokens = sheet.GetParser().a(formula, engine, context, row, column, shared);
		CellBuffer buffer = (CellBuffer)Lookup(RecordKind2.Merged);
		buffer.a(tokens);
		buffer.e(true);
		buffer.d(true);
		this.a((RecordBase2)buffer);
		ExcelReferenceParser.a(this, new DataChangedEventArgs(this, tokens));
	}

	/// <summary>
	/// If the text starts with the decoded prefix and ends in '}', Substring(2, length-3) drops two
	/// leading characters and the last one; otherwise only a leading '='. strict adds FontFlags.g,
	/// and the table record gets the block's edges minus one before AddTable anchors it.
	/// </summary>
	private void SetArrayFormula(string formula, bool strict)
	{
		int key = 4;
		if (formula == null)
			throw new ArgumentNullException(Module.Decode("侀低", key));
		int length = formula.Length;
		if (length == 0)
			throw new ArgumentException(Module.Decode("依", key));
		if (formula.StartsWith(Module.Decode("仩优侁侀保", key)) && formula[length - 1] == '}')
		{
			formula = formula.Substring(2, length - 3);
			length -= 3;
		}
		else if (formula[0] == '=')
			formula = formula.Substring(1, length - 1);
		this.ClearMappedEntries();
		FontFlags flags = FontFlags.a | FontFlags.f;
		if (strict)
			flags |= FontFlags.g;
		FormulaToken[] tokens = sheet.GetParser().b(formula, engine, null, 0, null, flags, GetFirstRow() - 1, FirstColumn() - 1);
		StoredRecord table = (StoredRecord)RecordFactory2.Create(RecordKind2.a);
		table.Entries(tokens);
		table.Height(TopRow() - 1);
		table.Left(LeftColumn() - 1);
		table.Top(GetRowStart() - 1);
		table.Width(GetColumnEnd() - 1);
		this.AddTable(table);
	}

	public void AddTable(StoredRecord table)
	{
		this.AddTable(table, -1);
	}

	/// <summary>
	/// One numeric token built from Depth and Top goes into a Merged buffer, with index stored as
	/// its short value unless it is -1. A multi-cell block puts the buffer in the first cell and a
	/// re-anchored clone in each later cell; the table is then registered with the grid.
	/// </summary>
	public void AddTable(StoredRecord table, int index)
	{
		FormulaToken token = CellRecordFactory.Instance.CreateWithKind(TokenKind3.Numeric, table.Depth(), table.Top());
		FormulaToken[] tokens = new FormulaToken[] { token };
		CellBuffer buffer = (CellBuffer)RecordFactory2.Create(RecordKind2.Merged);
		buffer.a(tokens);
		if (index != -1)
			((DataRecordBase)buffer).ShortValue((ushort)index);

		if (IsSingleCell())
		{
			this.CopyAnchorTo(buffer, this, index);
			this.a((RecordBase2)buffer);
		}
		else
		{
			ArrayList cells = this.GetCellList();
			CellRange2 first = (CellRange2)cells[0];
			this.CopyAnchorTo(buffer, first, index);
			first.a((RecordBase2)buffer);
			for (int i = 1; i < cells.Count; i++)
			{
				CellRange2 cell = (CellRange2)cells[i];
				buffer = (CellBuffer)buffer.Clone();
				this.CopyAnchorTo(buffer, cell, index);
				cell.AddBuffer(buffer);
			}
		}

		engine.GridCoreAccess().a(table);
	}

	/// <summary>
	/// Inclusive of both ends; nothing happens when first &gt; last.
	/// </summary>
	private void SetFlagInRange(int first, int last, CellSelector selector, bool value)
	{
		for (int i = first; i <= last; i++)
			selector.Invoke(i).SetHidden(value);
	}

	/// <summary>
	/// -1 clears the value: unless the state is already Integer, the g record is looked up and
	/// stored. Other indexes must be at least 0 and below sheet.GetSharedStrings().g(), or
	/// ArgumentOutOfRangeException is thrown.
	/// </summary>
	internal void SetProtectedIndex(int index)
	{
		int key = 3;

		if (index == -1)
		{
			if (GetCurrentState() != CellKind.Integer)
				this.a(this.Lookup(RecordKind2.g));
			return;
		}
		if (index < 0 || index >= sheet.GetSharedStrings().g())
			throw new System.ArgumentOutOfRangeException(Module.Decode("几偑偯", key));
		CellRecord2 record = (CellRecord2)Lookup(RecordKind2.Protected);
		record.a(index);
		this.a((RecordBase2)record);
	}

	/// <summary>
	/// Rows strictly between first and last alternate in runs of period/2. Example: rows 1..7 with
	/// period 4 give count 5, so rows 2-3 are banded, rows 4-5 plain and row 6 banded. The header
	/// row is banded when narrow, otherwise it gets its own border.
	/// </summary>
	private void ApplyBandedBorders(bool narrow, Alignment2 border, Alignment2 shadow)
	{
		int firstRow = TopRow();
		int lastRow = GetRowStart();
		int firstColumn = LeftColumn();
		int lastColumn = GetColumnEnd();
		ApplyBorders(border, lastRow, lastRow, firstColumn, lastColumn, shadow, CellStyleKey.n);

		Alignment2 band;
		int period;
		if (narrow)
		{
			band = (Alignment2)22;
			period = 2;
		}
		else
		{
			band = (Alignment2)42;
			period = 4;
		}

		// Zero or negative for blocks of two rows or fewer, so the loop does not run.
		int count = lastRow - firstRow - 1;
		for (int i = 0; i < count; i++)
		{
			int row = i + firstRow + 1;
			if (i % period >= period / 2)
				ApplyBorders(border, row, row, firstColumn, lastColumn, shadow, CellStyleKey.n);
			else
				a(band, row, row, firstColumn, lastColumn);
		}

		if (narrow)
			a(band, firstRow, firstRow, firstColumn, lastColumn);
		else
			ApplyBorders(Alignment2.bc, firstRow, firstRow, firstColumn, lastColumn, Alignment2.n, CellStyleKey.x);
	}

	internal void SetNumberValue(double value)
	{
		this.ClearMappedEntries();
		RecordBase2 record = this.BuildAt(value);
		this.a(record);

		if (output != null)
		{
			((IWorksheetPart)output).Reset();
		}
	}

	/// <summary>
	/// The number format behind the record's style is replaced by the decoded format only if it
	/// differs from it and its GetValue result for this value is neither Level.d nor Blank. The
	/// cell format is then cloned, canonicalized and its index written into the record.
	/// </summary>
	private void SetNumberWithFormat(double value)
	{
		int key = 15;

		this.ClearMappedEntries();
		RecordBase2 record = this.BuildAt(value);
		CellAddress address = record as CellAddress;
		int styleIndex = address.ShortValue();
		CellFormat5 cellFormat = sheet.GetCellFormats().a(styleIndex);
		int formatIndex = cellFormat.Level();
		SymbolEntry entry = sheet.GetNumberFormats().a(formatIndex);

		if (entry.Key() != Module.Decode("偺侐健", key))
		{
			Level level = entry.GetValue(value);
			if (level != Level.d && level != Level.Blank)
			{
				formatIndex = sheet.GetNumberFormats().IndexOf(Module.Decode("偺侐健", key));
				cellFormat = cellFormat.Clone() as CellFormat5;
				cellFormat.Level(formatIndex);
				cellFormat = sheet.GetCellFormats().Canonicalize(cellFormat);
				address.SetChecksum((ushort)cellFormat.GetIndex());
			}
		}

		this.a(record);
		if (output != null)
		{
			((IWorksheetPart)output).Reset();
		}
	}

	/// <summary>
	/// A null worksheet throws, and the object already returned by GetSheetObject changes nothing.
	/// Otherwise engine and the owning workbook are replaced together.
	/// </summary>
	internal void AttachWorksheet(Worksheet worksheet)
	{
		int key = 2;
		if (worksheet == null)
			throw new System.ArgumentNullException(Module.Decode("观褑樧", key));
		if (this.GetSheetObject() == (object)worksheet)
			return;
		engine = worksheet;
		sheet = worksheet.GetOwnerWorkbook();
	}

	private void AttachOwner(object owner)
	{
		engine = owner as Worksheet;
		sheet = engine.GetOwnerWorkbook();
	}

	/// <summary>
	/// Heights outside 0..409.5 inclusive throw before any row changes; otherwise each row of the
	/// block gets the height with MeasureUnit.g.
	/// </summary>
	public void SetRowHeight(double height, bool custom)
	{
		if (height < 0.0 || height > 409.5)
			throw new System.ArgumentOutOfRangeException(Module.Decode("付低偢偘倰個僀伸俲", 2), height, Module.Decode("付低偢偘倰", 2));

		int firstRow = this.TopRow();
		int lastRow = GetRowStart();
		for (int row = firstRow; row <= lastRow; row++)
			engine.ApplyWidth(row, height, custom, MeasureUnit.g, true);
	}

	/// <summary>
	/// Null writes empty text. Only a GetFlag result of false dispatches on the runtime type
	/// (DateTime, TimeSpan, Double, Int32). A true or absent flag, or any other type, stores
	/// value.ToString() through d8.
	/// </summary>
	private void SetObjectValue(object value)
	{
		if (value == null)
		{
			this.SetText("");
			return;
		}

		bool? flag = this.GetFlag();
		if (!flag.HasValue)
			flag = engine.IsEnabled();

		bool? current = this.GetFlag();
		if (current.HasValue && !current.GetValueOrDefault())
		{
			if (value is System.DateTime)
				this.by((System.DateTime)value);
			else if (value is System.TimeSpan)
				this.SetTimeSpan((System.TimeSpan)value);
			else if (value is System.Double)
				this.FillValue((Double)value);
			else if (value is System.Int32)
				this.du((Int32)value);
			else
				this.d8(value.ToString());
		}
		else
			this.d8(value.ToString());
	}

	/// <summary>
	/// The span is stored as a fraction of a day: 6 hours is 216000000000 ticks / 864000000000 =
	/// 0.25, and negative spans give negative values.
	/// </summary>
	internal void SetTimeValue(System.TimeSpan value)
	{
		int key = 15;
		this.ApplyName(Module.Decode("慯理偮", key));
		SetNumberValue(value.Ticks / (double)TimeSpan.TicksPerDay);
		if (output != null)
		{
			((IWorksheetPart)output).Reset();
		}
	}
}
