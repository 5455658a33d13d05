/*
 * Implements the range's interface members and its per-cell value access. Single-cell ranges read
 * and write their own record, layout view or output. Wider ranges recurse into GetCellList when
 * setting, and when getting they compare every cell, returning null or a fixed value when the
 * cells differ. The explicit CellAddress members expose zero-based coordinates over the 1-based
 * bounds. The static constructor fills the type arrays once.
 */
using System;
using System.Collections;
using System.Drawing;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
	/// <summary>
	/// CellAddress.Kind casts these values directly to RecordKind2, so each must match its record
	/// kind.
	/// </summary>
	internal enum CellKind
	{
		Integer = 513,
		Decimal = 517,
		Empty = 6,
		Float = 516,
		Hidden = 253,
		Percent = 515,
		Date = 638,
		Fraction = 214
	}

	/// <summary>
	/// Maps a position to its handle; FindFirstMatchIndex, FindLastMatchIndex and
	/// FindNextMatchIndex walk positions through it.
	/// </summary>
	private delegate CellHandle CellSelector(int A_0);

	public void ApplyName(string A_0)
	{
		this.l();
		if (this.IsSingleCell())
		{
			this.LayoutView().Label(A_0);
			this.ey();
			return;
		}
		ArrayList arrayList = this.GetCellList();
		for (int i = 0; i < arrayList.Count; i++)
		{
			(arrayList[i] as CellRange).ApplyName(A_0);
		}
	}

	public object GetSheetObject()
	{
		return this.engine;
	}

	/// <summary>
	/// A wider range yields an entry only when both corners map to the same one.
	/// </summary>
	private RectangleTable.RectangleEntry GetMergedArea()
	{
		Rectangle rectangle = new Rectangle(this.LeftColumn() - 1, this.TopRow() - 1, 0, 0);
		if (this.IsSingleCell())
		{
			return this.engine.GetRangeMap().b(rectangle);
		}
		Rectangle rectangle2 = new Rectangle(this.GetColumnEnd() - 1, this.GetRowStart() - 1, 0, 0);
		RectangleTable.RectangleEntry qz = this.engine.GetRangeMap().b(rectangle);
		RectangleTable.RectangleEntry qz2 = this.engine.GetRangeMap().b(rectangle2);
		if (qz.Equals(qz2))
		{
			return qz;
		}
		return null;
	}

	internal RecordBase2 GetRecord()
	{
		// The record sits at the top-left cell, and the cast throws if it is not a RecordBase2.
		return (RecordBase2)this.engine.GetCellAt(this.TopRow(), this.LeftColumn());
	}

	internal void AddRecord(RecordBase2 A_0)
	{
		this.engine.GridCoreAccess().a(A_0, false);
	}

	public IWorksheetPart GetOutput()
	{
		this.l();
		// The writer is created lazily on first access.
		if (this.output == null)
		{
			this.InitWriter();
		}
		return this.output;
	}

	internal RunSegment.PackedEntry GetPackedEntry()
	{
		// Only Date cells can be packed. The entry pairs the format index with the record's value
		// encoded as a double.
		if (this.GetCurrentState() != CellRange2.CellKind.Date)
		{
			throw new ArgumentException(Module.Decode("", 12));
		}
		return new RunSegment.PackedEntry(this.GetFormatIndex(), FloatingValue.EncodeDouble(((FloatingValue)this.GetRecord()).ComputeValue()));
	}

	public int GetFirstRow()
	{
		this.l();
		return this.TopRow();
	}

	/// <summary>
	/// For one row, this returns the section index of that row's snapshot, read zero-based, or 0
	/// when there is none. For several rows it returns the column count shared by their
	/// first-column cells, or −1 when they differ.
	/// </summary>
	public int GetCommonIndex()
	{
		this.l();
		int dr = this.TopRow();
		int dq = this.GetRowStart();
		if (dr == dq)
		{
			CellHandle handle = this.engine.GetSnapshot(dr - 1, false);
			if (handle == null)
			{
				return 0;
			}
			return handle.SectionIndex();
		}
		int num = this.LeftColumn();
		int num2 = this.GetCell(dr, num).GetColumnCount();
		for (int i = dr + 1; i <= dq; i++)
		{
			if (num2 != this.GetCell(i, num).GetColumnCount())
			{
				return -1;
			}
		}
		return num2;
	}

	public double GetRowHeight()
	{
		this.l();
		if (this.RowEnd == this.RowStart)
		{
			return this.engine.GetRowHeightPoints(this.GetFirstRow());
		}
		double num2 = this.engine.GetRowHeightPoints(this.RowEnd);
		for (int i = this.RowEnd + 1; i <= this.RowStart; i++)
		{
			if (num2 != this.engine.GetRowHeightPoints(i))
			{
				// double.MinValue marks rows whose heights differ.
				return double.MinValue;
			}
		}
		return num2;
	}

	public void SetRowHeight(double A_0)
	{
		this.l();
		this.a(A_0, true);
	}

	public CellRange[] GetRowRanges()
	{
		this.l();
		// There is one slot per row: rows 3..5 give three entries, each indexed by row − TopRow.
		CellRange[] array = new CellRange[this.GetRowStart() - this.TopRow() + 1];
		int dr = this.TopRow();
		while (dr <= this.GetRowStart())
		{
			array[dr - this.TopRow()] = this.engine.GetRangeAccess().GetCellByBounds(dr, this.LeftColumn(), dr, this.GetColumnEnd());
			dr++;
		}
		return array;
	}

	/// <summary>
	/// Tries in order the sheet default for wider ranges, then the cursor's format, then the
	/// record's ShortValue, and finally the default.
	/// </summary>
	internal ushort GetFormatIndex()
	{
		if (!this.IsSingleCell())
		{
			return (ushort)this.sheet.GetDefaultStyleIndex();
		}
		if (this.cursor != null)
		{
			return (ushort)this.cursor.n().GetIndex();
		}
		if (this.GetRecord() != null)
		{
			return ((CellAddress)this.GetRecord()).ShortValue();
		}
		return (ushort)this.sheet.GetDefaultStyleIndex();
	}

	int CellAddress.RightValue()
	{
		// Zero-based view of the 1-based column. The setter accepts only a single cell and adds
		// one back.
		return this.LeftColumn() - 1;
	}

	void CellAddress.RightValue(int A_0)
	{
		if (!this.IsSingleCell())
		{
			throw new ArgumentException(Module.Decode("", 14));
		}
		int a_ = A_0 + 1;
		this.SetColumnEnd(a_);
		this.l(a_);
	}

	int CellAddress.LeftValue()
	{
		// Zero-based view of the row. The setter calls SetRowStart and then g with the same
		// 1-based value.
		return this.TopRow() - 1;
	}

	void CellAddress.LeftValue(int A_0)
	{
		if (!this.IsSingleCell())
		{
			throw new ArgumentException(Module.Decode("", 18));
		}
		int a_ = A_0 + 1;
		this.SetRowStart(a_);
		this.g(a_);
	}

	RecordKind2 CellAddress.Kind()
	{
		return (RecordKind2)this.GetCurrentState();
	}

	public string GetCommonFormattedText()
	{
		this.l();
		string text = this.engine.GetFormattedText(this.GetFirstRow(), this.FirstColumn());
		// Returns null when the first cell has no text or any cell's text differs.
		if (text == null)
		{
			return null;
		}
		int a_ = this.GetFirstRow();
		int dq = this.GetRowStart();
		for (int i = a_; i <= dq; i++)
		{
			for (int j = this.FirstColumn(); j <= this.GetColumnEnd(); j++)
			{
				if (text != this.engine.GetFormattedText(i, j))
				{
					return null;
				}
			}
		}
		return text;
	}

	public void SetText(string A_0)
	{
		this.l();
		if (A_0 == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
		this.ClearMappedEntries();
		if (!this.IsSingleCell())
		{
			ArrayList arrayList = this.GetCellList();
			for (int i = 0; i < arrayList.Count; i++)
			{
				(arrayList[i] as CellRange).SetNumberFormat(A_0);
			}
			return;
		}
		// An empty string on a single cell goes to SetValueText instead of the output.
		if (A_0.Length == 0)
		{
			this.SetValueText(A_0);
			return;
		}
		A_0 = e(A_0);
		if (this.output == null)
		{
			this.InitWriter();
		}
		// The caption is written between AddRef and Finish, and the name check runs before Finish.
		this.output.AddRef();
		this.output.Caption = A_0;
		if (this.GetDisplayText() != Module.Decode("", 17))
		{
			this.ApplyName(Module.Decode("", 17));
		}
		this.output.Finish();
		this.ey();
	}

	/// <summary>
	/// Every cell must hold the same non-NaN measure, classed as Empty2; otherwise the result is
	/// TimeSpan.MinValue. A value of 0.5 gives 12 hours.
	/// </summary>
	public TimeSpan GetTimeSpan()
	{
		this.l();
		double num = this.engine.GetMeasure(this.GetFirstRow(), this.FirstColumn());
		if (double.IsNaN(num))
		{
			return TimeSpan.MinValue;
		}
		if (this.GetNamedStyle().a(num) != Level.Empty2)
		{
			return TimeSpan.MinValue;
		}
		int a_ = this.GetFirstRow();
		int dq = this.GetRowStart();
		for (int i = a_; i <= dq; i++)
		{
			int num2 = this.FirstColumn();
			int columnEnd = this.GetColumnEnd();
			for (int j = num2; j <= columnEnd; j++)
			{
				double num3 = this.engine.GetMeasure(i, j);
				if (double.IsNaN(num3))
				{
					return TimeSpan.MinValue;
				}
				if (num != num3)
				{
					return TimeSpan.MinValue;
				}
				if (this.GetNamedStyle().a(num3) != Level.Empty2)
				{
					return TimeSpan.MinValue;
				}
			}
		}
		return TimeSpan.FromDays(num);
	}

	public void SetTimeSpan(TimeSpan A_0)
	{
		this.l();
		if (!this.IsSingleCell())
		{
			this.ClearMappedEntries();
			ArrayList arrayList = this.GetCellList();
			int i = 0;
			int count = arrayList.Count;
			while (i < count)
			{
				CellRange aw = (CellRange)arrayList[i];
				aw.SetTimeValue(A_0);
				i++;
			}
			return;
		}
		// The class is set to Empty2 before the span is stored.
		this.a(Level.Empty2);
		this.d(A_0);
		this.ey();
	}

	public string GetValueText()
	{
		this.l();
		if (this.IsSingleCell())
		{
			return this.engine.FormatCellValue(this.GetRecord() as CellAddress);
		}
		// One BoundStub is moved across the cells, and its text is compared with the first cell's.
		// Any difference returns null.
		BoundStub ame = new BoundStub(this.RowStore(), this.engine);
		ame.AssignBounds(this.GetFirstRow(), this.FirstColumn());
		string text = ame.GetValueText();
		int a_ = this.GetFirstRow();
		int dq = this.GetRowStart();
		for (int i = a_; i <= dq; i++)
		{
			int j = this.FirstColumn();
			int columnEnd = this.GetColumnEnd();
			while (j <= columnEnd)
			{
				ame.AssignBounds(i, j);
				if (ame.GetValueText() != text)
				{
					return null;
				}
				j++;
			}
		}
		return text;
	}

	public void SetValueText(string A_0)
	{
		this.l();
		this.ClearMappedEntries();
		if (!this.IsSingleCell())
		{
			ArrayList arrayList = this.GetCellList();
			for (int i = 0; i < arrayList.Count; i++)
			{
				(arrayList[i] as CellRange).SetValueText(A_0);
			}
			return;
		}
		string text = this.GetValueText();
		// Writes only when the text changes, and passes both old and new text to ApplyValue.
		if (A_0 != text)
		{
			this.ApplyValue(text, A_0);
		}
	}

	public object GetValue()
	{
		this.l();
		object obj = this.ResolveCellValue();
		if (obj == null)
		{
			// Falls back to the cell's text when no typed value resolves.
			obj = this.GetValueText();
		}
		return obj;
	}

	public void SetValue(object A_0)
	{
		this.l();
		this.ClearMappedEntries();
		if (this.IsSingleCell())
		{
			this.a(A_0);
			return;
		}
		ArrayList arrayList = this.GetCellList();
		// A string is tested first because it is also IEnumerable. It is given whole to every
		// cell, not split into characters.
		if (A_0 is string)
		{
			for (int i = 0; i < arrayList.Count; i++)
			{
				((CellRange)arrayList[i]).SetValue(A_0);
			}
			return;
		}
		IEnumerable enumerable = A_0 as IEnumerable;
		IEnumerator enumerator = (enumerable != null) ? enumerable.GetEnumerator() : null;
		// Items go to cells in order, and the last item repeats once they run out: [1, 2] into
		// three cells gives 1, 2, 2. An empty or non-enumerable value goes whole to every cell.
		if (enumerator != null && enumerator.MoveNext())
		{
			object current = enumerator.Current;
			for (int i = 0; i < arrayList.Count; i++)
			{
				((CellRange)arrayList[i]).SetValue(current);
				if (enumerator.MoveNext())
				{
					current = enumerator.Current;
				}
			}
			return;
		}
		for (int i = 0; i < arrayList.Count; i++)
		{
			((CellRange)arrayList[i]).SetValue(A_0);
		}
	}

	public Step GetMode()
	{
		this.l();
		if (this.IsSingleCell())
		{
			return this.LayoutView().Mode();
		}
		// Step.c is returned for a range of more than one cell.
		return Step.c;
	}

	public void SetMode(Step A_0)
	{
		this.l();
		if (!this.IsSingleCell())
		{
			ArrayList arrayList = this.GetCellList();
			int i = 0;
			int count = arrayList.Count;
			while (i < count)
			{
				(arrayList[i] as CellRange).SetStep(A_0);
				i++;
			}
			return;
		}
		this.LayoutView().Mode(A_0);
	}

	internal Document2 GetOwnerDocument()
	{
		return this.sheet;
	}

	public Worksheet GetWorksheet()
	{
		this.l();
		return this.engine;
	}

	public bool GetHidden()
	{
		this.l();
		if (this.IsSingleCell())
		{
			return this.IsHidden();
		}
		// A wider range reports what ContainsErrors finds over its cells.
		return ContainsErrors(this.GetCellList());
	}

	public void SetHidden(bool A_0)
	{
		this.l();
		if (!this.IsSingleCell())
		{
			ApplyFlagToItems(this.GetCellList(), A_0);
		}
		else
		{
			this.LayoutView().Hidden(A_0);
		}
		// ey() runs on both paths.
		this.ey();
	}

	IContextProvider IContextProvider.GetOwnerProxy()
	{
		return this.RowStore();
	}

	IContextProvider IContextProvider.GetTargetProxy()
	{
		return (IContextProvider)this.GetSheetObject();
	}

	public string GetFormulaText()
	{
		if (this.IsSingleCell())
		{
			return this.engine.FormatRangeWithFlag(this.GetFirstRow(), this.FirstColumn(), false, false, true);
		}
		// Formula text and tokens come only from a single cell. A wider range gets "" or null.
		return "";
	}

	public FormulaToken[] GetFormulaTokens()
	{
		if (this.IsSingleCell())
		{
			return this.engine.GetValues(this.GetFirstRow(), this.FirstColumn());
		}
		return null;
	}

	/// <summary>
	/// Runs once, before the class is first used, to fill the arrays.
	/// </summary>
	static CellRange2()
	{
		CellRange2.PrimaryTypes = new Rank[]
		{
			Rank.e,
			Rank.f,
			Rank.g,
			Rank.h
		};
		CellRange2.SecondaryTypes = new Rank[]
		{
			Rank.c,
			Rank.d,
			Rank.e,
			Rank.f,
			Rank.g,
			Rank.j,
			Rank.k
		};
		CellRange2.ModeOptions = new CellRange2.CellKind[]
		{
			CellRange2.CellKind.Date,
			CellRange2.CellKind.Percent,
			CellRange2.CellKind.Empty
		};
	}
}
