/*
 * Writes cell values, styles and sheet layout for the worksheet. Value setters first check that
 * ComputeSpan reports the CR bit. They then either write through the row store (StoreCellValue,
 * after Refresh) or build a typed record with ApplyCellStyle or CreateStyledCell and attach it
 * with AssignRecord, which takes the column before the row. Numbers use a compact FloatingValue
 * when EncodeDouble succeeds and fall back to a DoubleRecord2 otherwise. Text goes into the
 * shared-string table unless it is parsed. Other members handle visibility and sizes of columns
 * and rows, measuring padding, and the used-cell bounds.
 */
using System;
using System.Collections;
using System.Drawing;

internal partial class Worksheet : SheetBase, ICellSource, IRangeSource, IActivatable, IValueConverter
{
	/// <summary>
	/// Null, empty and '='-prefixed text are all rejected with ArgumentOutOfRangeException, even
	/// null. Formula input goes through SetCellInput instead.
	/// </summary>
	internal void SetCellText(int row, int column, string text, bool parse)
	{
		if (text == null)
		{
			throw new ArgumentOutOfRangeException("text");
		}
		if (text.Length == 0)
		{
			throw new ArgumentOutOfRangeException("text");
		}
		if (text[0] == '=')
		{
			throw new ArgumentOutOfRangeException("text");
		}
		StoreText(row, column, text, parse);
	}

	internal void SetCellFlag(int row, int column, bool flag)
	{
		// A cell whose ComputeSpan lacks the CR bit is not writable; this test guards every value
		// setter below.
		if ((ComputeSpan(row, column, false) & ExportState.CR) != ExportState.CR)
		{
			throw new ArgumentException();
		}
		// The flag is stored as the byte 1 or 0 wrapped by CellBuffer.b with false, while
		// SetCellByKey passes true.
		StoreNumber(row, column, CellBuffer.b(flag ? ((byte)1) : ((byte)0), false));
	}

	internal void SetCellByKey(int row, int column, string key)
	{
		if (key == null)
		{
			throw new ArgumentNullException("key");
		}
		// Only keys present in the parser's e() map are accepted; the mapped value is stored as a
		// byte.
		if (!ExcelReferenceParser.e().Contains(key))
		{
			throw new ArgumentOutOfRangeException("key");
		}
		if ((ComputeSpan(row, column, false) & ExportState.CR) != ExportState.CR)
		{
			throw new ArgumentException();
		}
		StoreNumber(row, column, CellBuffer.b((byte)(int)ExcelReferenceParser.e()[key], true));
	}

	internal void SetCellNumber(int row, int column, double value)
	{
		if ((ComputeSpan(row, column, false) & ExportState.CR) != ExportState.CR)
		{
			throw new ArgumentException();
		}
		StoreNumber(row, column, value);
	}

	internal void SetCellNote(int row, int column, string text)
	{
		if ((ComputeSpan(row, column, false) & ExportState.CR) != ExportState.CR)
		{
			throw new ArgumentException();
		}
		// Item 519 is fetched or created on the sheet chrome, and the note travels with the
		// CellBuffer.bwf value into the row store.
		CellNote note = (CellNote)GetChrome().GetOrCreate(519);
		note.a(text);
		double bwf = CellBuffer.bwf;
		StoreCellValue(row, column, bwf, note);
	}

	private void StoreNumber(int row, int column, double value)
	{
		StoreCellValue(row, column, value, null);
	}

	private void StoreCellValue(int row, int column, double value, CellNote note)
	{
		// Refresh must run before the row store is touched, so every value write goes through this
		// method.
		Refresh();
		cellStore.GetRows().a(row, column, value, note);
	}

	private void StoreText(int row, int column, string text, bool parse)
	{
		// The parsed tokens are built with 0-based coordinates (row - 1, column - 1) and held in a
		// Merged CellBuffer record.
		int cellRecordOffset = ResolveIndex(row, column);
		CellBuffer cellRecord = (CellBuffer)ApplyCellStyle(RecordKind2.Merged, row, column, cellRecordOffset);
		cellRecord.a(ownerWorkbook.GetParser().a(text, this, null, row - 1, column - 1, parse));
		AssignRecord(column, row, cellRecord);
	}

	internal void ApplyCellEdit(long key, int index)
	{
		Refresh();
		// The packed key is split into a row part and a low-word column.
		int row = CellRange2.GetRowPart(key);
		int column = CellRange2.LowWord(key);
		CellAddress cell = cellStore.b(row, column);
		// An index of -1 turns the cell into kind g, reusing an existing g record; any other index
		// must point into the shared-string table.
		if (index == -1)
		{
			if (cell == null || cell.ek() != RecordKind2.g)
			{
				cellStore.b(row, column, (CellAddress)CreateStyledCell(RecordKind2.g, row, column));
			}
			return;
		}
		// The valid range is 0 up to, but not including, g().
		if (index < 0 || index >= ownerWorkbook.GetSharedStrings().g())
		{
			throw new ArgumentOutOfRangeException("AccessViolationException");
		}
		// An existing Protected record is reused; any other cell gets a new styled one before its
		// shared-string index is set.
		if (cell == null || cell.ek() != RecordKind2.Protected)
		{
			cell = (CellAddress)CreateStyledCell(RecordKind2.Protected, row, column);
		}
		((CellRecord2)cell).a(index);
		cellStore.b(row, column, cell);
	}

	internal void UpdateNumber(int row, int column, double value)
	{
		int cellRecordOffset = ResolveIndex(row, column);
		// When EncodeDouble cannot represent the value, FindOrCreateNumber returns null and a
		// Dirty DoubleRecord2 holding the full double is created instead.
		FloatingValue number = FindOrCreateNumber(row, column, value, cellRecordOffset);
		if (number != null)
		{
			AssignRecord(column, row, number);
		}
		else
		{
			CreateNumberCell(row, column, value, cellRecordOffset);
		}
	}

	private void CreateNumberCell(int row, int column, double value, int offset)
	{
		DoubleRecord2 record = (DoubleRecord2)ApplyCellStyle(RecordKind2.Dirty, row, column, offset);
		record.Value = value;
		AssignRecord(column, row, record);
	}

	private void CreateCell(int row, int column, double value)
	{
		FloatingValue number = (FloatingValue)CreateStyledCell(RecordKind2.Ephemeral, row, column);
		number.SetValue(value);
		AssignRecord(column, row, number);
	}

	internal void SetColumnWidth(int index, double width)
	{
		// No range check is made here; ApplyWidth receives the value in MeasureUnit.g.
		ApplyWidth(index, width, true, MeasureUnit.g, true);
	}

	internal void SetRowHeight(int rowIndex, double height)
	{
		if (rowIndex < 1 || rowIndex > ownerWorkbook.RowCount())
		{
			throw new ArgumentOutOfRangeException("rowIndex", rowIndex, "Specified row is out of range!");
		}
		// A height of zero is allowed; only negative heights are rejected.
		if (height < 0.0)
		{
			throw new ArgumentOutOfRangeException("height");
		}
		ApplyWidth(rowIndex, height, true, MeasureUnit.Pixels, true);
	}

	private void StoreTextCell(int row, int column, string text)
	{
		int cellRecordOffset = ResolveIndex(row, column);
		// Adds the text to the shared strings (or gets its existing index) and stores that index
		// in a Protected record.
		int num = ownerWorkbook.GetSharedStrings().c(text);
		CellRecord2 record = (CellRecord2)ApplyCellStyle(RecordKind2.Protected, row, column, cellRecordOffset);
		record.a(num);
		AssignRecord(column, row, record);
	}

	internal void ApplyOptions(IWorkbookReader reader, bool? enabled)
	{
		filters.a(reader, enabled);
	}

	internal void SetTextCell(int row, int column, string text)
	{
		if (text == null)
		{
			throw new ArgumentOutOfRangeException("text");
		}
		if (text.Length == 0)
		{
			throw new ArgumentOutOfRangeException("text");
		}
		StoreTextCell(row, column, text);
	}

	internal void SetCellInput(int row, int column, string text)
	{
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		if (text.Length == 0)
		{
			// Empty input goes to a(). A leading '=' passes the text without the '=' to b(). A
			// leading '#' passes the whole text to c(). Anything else becomes shared-string text.
			a(row, column);
		}
		else if (text[0] == '=')
		{
			b(row, column, text.Substring(1));
		}
		else if (text[0] == '#')
		{
			c(row, column, text, true);
		}
		else
		{
			StoreTextCell(row, column, text);
		}
	}

	/// <summary>Shows (<paramref name="visible"/>) or hides a column: its COLINFO record takes the hidden bit; a column shown again with no width gets the default width.</summary>
	internal void SetColumnHidden(int index, bool visible)
	{
		Refresh();
		if (index < 0 || index > ownerWorkbook.ColumnCount())
		{
			throw new ArgumentOutOfRangeException("index", index, "SheetIndex can not be < 0");
		}
		CellData column = cells[index];
		if (column == null)
		{
			// A column with no record gets a new one whose first and last fields both hold the
			// 0-based index, styled with the default style index.
			column = (CellData)RecordFactory2.Create(RecordKind2.bz);
			column.b((ushort)(index - 1));
			column.d((ushort)(index - 1));
			column.e((ushort)ownerWorkbook.GetDefaultStyleIndex());
			cells[index] = column;
		}
		else if (visible && column.k() == 0)
		{
			// Only an existing record that is being shown and has k() equal to 0 is relinked
			// through LinkRows.
			LinkRows(index, bo());
		}
		column.a(!visible);
	}

	/// <summary>Shows (<paramref name="locked"/> true) or hides a row: the ROW record's zero-height bit (fDyZero).</summary>
	internal void SetColumnLocked(int index, bool locked)
	{
		// The row is 1-based and converted to 0-based for GetSnapshot.
		if (index < 1 || index > ownerWorkbook.RowCount())
		{
			throw new ArgumentOutOfRangeException("rowIndex");
		}
		((CellHandle)GetSnapshot(index - 1, true)).SetHidden(!locked);
	}

	internal FloatingValue GetOrCreateNumber(int row, int column, double value)
	{
		Refresh();
		int num = FloatingValue.EncodeDouble(value);
		// EncodeDouble returns int.MaxValue when the value cannot be encoded compactly; the method
		// then returns null and the caller must store the number another way.
		if (num != int.MaxValue)
		{
			FloatingValue obj = (FloatingValue)CreateStyledCell(RecordKind2.Ephemeral, row, column);
			obj.RightValue(num);
			return obj;
		}
		return null;
	}

	internal FloatingValue FindOrCreateNumber(int row, int column, double value, int offset)
	{
		Refresh();
		int num = FloatingValue.EncodeDouble(value);
		if (num != int.MaxValue)
		{
			// Unlike GetOrCreateNumber, this goes through ApplyCellStyle with the caller's record
			// offset.
			FloatingValue obj = (FloatingValue)ApplyCellStyle(RecordKind2.Ephemeral, row, column, offset);
			obj.RightValue(num);
			return obj;
		}
		return null;
	}

	private void AttachRenderer(StoredRecord record, Worksheet sheet, int row, int column)
	{
		if (record == null)
		{
			throw new ArgumentNullException("destTable");
		}
		if (sheet == null)
		{
			throw new ArgumentNullException("sourceTable");
		}
		Document2 document = sheet.GetWorkbook();
		// The record's entries are rewritten by the parser of the sheet's workbook, using the
		// given row and column.
		record.Entries(document.GetParser().a(record.Entries2(), row, column));
	}

	private SizeF MeasureWidth(SizeF size, int angle, CellStore store, long key)
	{
		if (store == null)
		{
			throw new ArgumentNullException("flags");
		}
		// Padding rules: cells marked by p or x get 32. Angles strictly between 0 and 90, or 180
		// and above, get 16. Cells marked by c or r, or with any other nonzero angle, get none.
		// The remaining cells get 16. Example: angle 45 gives +16, and angle 90 gives nothing.
		if (cellStore.p(key) || cellStore.x(key))
		{
			size.Width += 32f;
			return size;
		}
		if (angle > 0 && angle < 90)
		{
			size.Width += 16f;
			return size;
		}
		if (angle >= 180)
		{
			size.Width += 16f;
			return size;
		}
		if (cellStore.c(key) || cellStore.r(key) || angle != 0)
		{
			return size;
		}
		size.Width += 16f;
		return size;
	}

	private SizeF MeasureCell(SizeF size, CellFormat5 format, CellStore store, long key)
	{
		if (format == null)
		{
			throw new ArgumentNullException("sourceTable");
		}
		if (store == null)
		{
			throw new ArgumentNullException("sourceTable");
		}
		Stage stage = format.e8();
		int angle = format.f7();
		switch (stage)
		{
		case Stage.b:
		case Stage.c:
			// Stage b adds 16 and stage c adds 32. Stages d, e and g add nothing. Stages f and h
			// add 16 only for angles strictly between 0 and 90. All other stages use MeasureWidth.
			size.Width += (stage == Stage.b) ? 16f : 32f;
			return size;
		case Stage.d:
		case Stage.e:
		case Stage.g:
			return size;
		case Stage.f:
		case Stage.h:
			if (angle > 0 && angle < 90)
			{
				size.Width += 16f;
			}
			return size;
		default:
			return MeasureWidth(size, angle, store, key);
		}
	}

	private SizeF MeasureBorder(SizeF size, CellFormat5 format)
	{
		if (format == null)
		{
			throw new ArgumentNullException("excelFile");
		}
		// Any nonzero fm() passes this test, so the result is always the width plus fm() * 12; for
		// example, fm() = 2 adds 24.
		if (format.e8() == Stage.b || format.e8() == Stage.d || format.f7() == 0 || format.fm() != 0)
		{
			size.Width += format.fm() * 12;
		}
		return size;
	}

	private void ApplyStyles(CellBuffer buffer)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer");
		}
		FormulaToken[] tokens = buffer.j();
		for (int i = 0; i < tokens.Length; i++)
		{
			FormulaToken token = tokens[i];
			// Only tokens whose kind is one of the parser's suffix operators are remapped.
			if (ExcelReferenceParser.IndexOfSegment(ExcelReferenceParser.SuffixOperators, token.w()) == -1)
			{
				continue;
			}
			Segment segment = (Segment)token;
			int sheetIndex = segment.gf();
			int itemIndex = segment.d();
			if (ownerWorkbook.q(sheetIndex))
			{
				continue;
			}
			CacheNode node = ownerWorkbook.GetSupBooks().a(sheetIndex);
			// The stored item index is 1-based and the lookup is 0-based: item 3 queries a(2), and
			// a result of 5 is stored as 6.
			segment.b((ushort)(node.a(itemIndex - 1) + 1));
		}
	}

	internal override void SaveToDictionary(IDictionary properties)
	{
		// Writes in a fixed order: the base sheet properties first, then the cell store, then the
		// column records.
		Refresh();
		base.SaveToDictionary(properties);
		cellStore.d(properties);
		CopyMappedValues((ICollection)cells, properties);
	}

	internal void ApplyColumnWidth(int width)
	{
		Refresh();
		if (width <= 0)
		{
			throw new ArgumentOutOfRangeException("defaultWidth");
		}
		// After the store takes the new width, every column record whose d() is at least that
		// width has its e() reset to the workbook default style index.
		cellStore.c(width);
		int defaultWidth = ownerWorkbook.GetDefaultStyleIndex();
		int num = 0;
		int num2 = cells.Length;
		while (true)
		{
			if (num >= num2)
			{
				break;
			}
			CellData column = cells[num];
			if (column != null && column.d() >= width)
			{
				column.e((ushort)defaultWidth);
			}
			num++;
		}
	}

	internal void ExpandBounds(int row, int column)
	{
		Refresh();
		// int.MaxValue for columns and a negative value for rows mean "no cells yet", so the first
		// call sets both minimum and maximum. Example: (5,3) then (2,7) gives columns 3..7 and
		// rows 2..5.
		minUsedColumn = ((minUsedColumn > column || minUsedColumn == int.MaxValue) ? ((ushort)column) : minUsedColumn);
		maxUsedColumn = ((maxUsedColumn < column || maxUsedColumn == int.MaxValue) ? ((ushort)column) : maxUsedColumn);
		minUsedRow = ((minUsedRow > row || minUsedRow < 0) ? row : minUsedRow);
		base.maxUsedRow = ((base.maxUsedRow < row || base.maxUsedRow < 0) ? row : base.maxUsedRow);
	}
}
