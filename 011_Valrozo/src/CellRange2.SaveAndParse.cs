/*
 * Copies this range's top-left cell outward, stores typed text as the right kind of cell record,
 * rebuilds a cell's position and content from stored records, and turns range text into bounds.
 * ApplyValue is the entry point for entered text. It tries, in order: clearing, raw text, formula,
 * flag, number or date, and finally plain text. ReadBuffer places the cell from a record's
 * zero-based address and then dispatches on the record kind. ParseRange starts from the whole
 * sheet and passes each ':'-separated part to ParseBounds: the first part fixes the anchor and the
 * second part fixes the far corner.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

internal partial class CellRange2 : CellBase, IWorkbookReader, CellAddress, IColumnProvider, IDisposable
{
	/// <summary>
	/// Copies the top-left cell into the columns right of this range, over the range's own rows.
	/// Example: range columns 2..3 and a used range ending at column 6 give target columns 4..6.
	/// </summary>
	private void WriteRange(PrintFlags A_0)
	{
		int top = GetTopRow();
		// The target block starts one column past this range's last column.
		int left = GetColumnEnd() + 1;
		int bottom = GetRowStart();
		// The target's right edge is the last used column of the sheet, not of this range.
		int right = engine.GetUsedRange().GetColumnEnd();
		// Nothing is copied when the range already reaches or passes the last used column.
		if (left > right)
		{
			return;
		}
		CellRange aw = engine.GetRangeAccess().GetCell(GetTopRow(), GetLeftColumn());
		CellRange aw2 = engine.GetRangeAccess().GetCellByBounds(top, left, bottom, right);
		engine.CopyRange(aw, aw2, A_0, false);
	}

	/// <summary>
	/// Mirror of WriteRange for rows. It copies the top-left cell into the rows below this range,
	/// from the range's first to last column, down to the used range's GetRowStart. The final
	/// CopyRange argument is true here and false in WriteRange.
	/// </summary>
	private void WriteRangeReverse(PrintFlags A_0)
	{
		int top = GetRowStart() + 1;
		int left = GetLeftColumn();
		int bottom = engine.GetUsedRange().GetRowStart();
		int right = GetColumnEnd();
		// Nothing is copied when no used row lies below the range.
		if (top > bottom)
		{
			return;
		}
		CellRange aw = engine.GetRangeAccess().GetCell(GetTopRow(), GetLeftColumn());
		CellRange aw2 = engine.GetRangeAccess().GetCellByBounds(top, left, bottom, right);
		engine.CopyRange(aw, aw2, A_0, true);
	}

	/// <summary>
	/// Copies with PrintFlags.None.
	/// </summary>
	public void SaveDefault(CellRange A_0)
	{
		EnsureValid();
		SaveTo(A_0, PrintFlags.None);
	}

	public void SaveTo(CellRange A_0, PrintFlags A_1)
	{
		EnsureValid();
		// The object casts force a reference comparison, so copying a range onto itself does
		// nothing.
		if ((object)this == (object)A_0)
		{
			return;
		}
		// A_0 takes the same argument position as the anchor cell in WriteRange, so content flows
		// from A_0 into this range.
		engine.CopyRange(A_0, this, A_1, false);
	}

	/// <summary>
	/// Negative values are sentinels. -4 and -3 are resolved by the grid core using A_1 and A_2, -2
	/// gives the sheet's max column and -1 gives 1. Any other value, such as 5, is returned
	/// unchanged.
	/// </summary>
	private int ResolveMin(int A_0, int A_1, int A_2)
	{
		switch (A_0)
		{
		case -4:
			return engine.GridCoreAccess().LowerBound(A_1, A_2);
		case -3:
			return engine.GridCoreAccess().LowerLimit(A_1, A_2);
		case -2:
			return sheet.MaxColumn();
		case -1:
			return 1;
		default:
			return A_0;
		}
	}

	/// <summary>
	/// Same sentinel scheme as ResolveMin, using the upper grid-core lookups and the sheet's max
	/// row for -2.
	/// </summary>
	private int ResolveMax(int A_0, int A_1, int A_2)
	{
		switch (A_0)
		{
		case -4:
			return engine.GridCoreAccess().UpperBound(A_1, A_2);
		case -3:
			return engine.GridCoreAccess().UpperLimit(A_1, A_2);
		case -2:
			return sheet.MaxRow();
		case -1:
			return 1;
		default:
			return A_0;
		}
	}

	/// <summary>
	/// Boxed doubles and ints are unboxed directly. Any other value goes through ToString and
	/// double.Parse with the current culture, so a null value throws NullReferenceException and
	/// unparsable text throws FormatException.
	/// </summary>
	internal double ConvertToDouble(object A_0)
	{
		if (A_0 is double)
		{
			return (double)A_0;
		}
		if (A_0 is int)
		{
			return Convert.ToDouble((int)A_0);
		}
		return double.Parse(A_0.ToString());
	}

	internal void OnBeforeSave()
	{
	}

	internal void OnAfterSave()
	{
	}

	internal void OnCleared()
	{
	}

	private void OnIdle()
	{
	}

	/// <summary>
	/// Subscribes OnContentChanged first, so every object passed in must implement IRangeEvents or
	/// the cast throws. CellFormula is checked before ChangeNotifier. Objects of any other type
	/// only get the subscription.
	/// </summary>
	private void DispatchEvent(object A_0, TileEventArgs A_1)
	{
		((IRangeEvents)A_0).AddChanged(new CellFormula.ChangeHandler(OnContentChanged));
		if (A_0 is CellFormula)
		{
			ApplyStyle((CellFormula)A_0, A_1);
			return;
		}
		if (A_0 is ChangeNotifier)
		{
			ProcessNodes((ChangeNotifier)A_0, A_1);
		}
	}

	/// <summary>
	/// A_0 is the state captured before a change. The output part is reset only when the cell
	/// leaves the Hidden state while holding non-empty stored text. NotifyChanged always runs.
	/// </summary>
	internal void RefreshState(CellKind A_0)
	{
		if (A_0 == CellKind.Hidden && GetCurrentState() != CellKind.Hidden)
		{
			string key = GetStoredText();
			if (key != null && key.Length != 0)
			{
				((IWorksheetPart)output).Reset();
			}
		}
		NotifyChanged();
	}

	/// <summary>
	/// A_0 is the previous text and A_1 the new text. Empty new text switches the record to a
	/// label, unless it already is a LabelNode. Unchanged text stops right after the change
	/// notification.
	/// </summary>
	internal void ApplyValue(string A_0, string A_1)
	{
		NotifyChanged();
		int length = (A_1 == null) ? 0 : A_1.Length;
		if (length == 0)
		{
			if (!(CurrentRecord() is LabelNode))
			{
				SetRecord(Lookup(RecordKind2.Label));
			}
			return;
		}
		if (A_1 == A_0)
		{
			return;
		}
		bool? flag = GetFlag();
		if (!flag.HasValue)
		{
			// The cell's own flag wins, and the engine setting applies only when the cell has
			// none.
			flag = engine.IsEnabled();
		}
		if (flag.GetValueOrDefault())
		{
			SetRawText(A_1);
			return;
		}
		// A lone "=" is not treated as a formula and continues to the later checks.
		if (A_1[0] == '=' && length > 1)
		{
			SetFormula(A_1);
			return;
		}
		if (ParseFlag(A_1))
		{
			return;
		}
		int index = sheet.GetCellFormats().a(GetStyleIndex()).Level();
		SymbolEntry akk = sheet.GetNumberFormats().a(index);
		DateTime result = DateTime.FromOADate(0d);
		double value;
		// Numbers are parsed with NumberStyles.Any and the current culture. A date parse is tried
		// only when the number parse fails.
		bool isNumber = double.TryParse(A_1, NumberStyles.Any, null, out value);
		bool isDate = !isNumber && TryParseDate(A_1, out result);
		if (isDate)
		{
			long ticks = result.Ticks;
			// A parsed date counts only from the tick threshold onward or at exactly zero ticks.
			// Earlier dates fall back to being stored as text.
			if (ticks >= 31241376000000000L || ticks == 0L)
			{
				value = result.ToOADate();
			}
			else
			{
				isDate = false;
			}
		}
		string key = akk.Key();
		// When the cell's number format key equals this decoded string, the text is stored raw
		// even if it would parse as a number or date.
		if (key != null && key == Module.Decode("", 14))
		{
			SetRawText(A_1);
			return;
		}
		if (isNumber || isDate)
		{
			SetNumberValue(value);
			return;
		}
		A_1 = PrepareText(A_1);
		GetContent().SetText(A_1);
	}

	public void ReadItems(RecordBase2[] A_0, ref int A_1)
	{
		ReadBuffer(A_0, ref A_1, false);
	}

	/// <summary>
	/// The record at A_0[A_1] must implement CellAddress. Its zero-based RightValue and LeftValue
	/// become one-based bounds: RightValue 0 and LeftValue 4 give column 1, row 5.
	/// </summary>
	public void ReadBuffer(IList A_0, ref int A_1, bool A_2)
	{
		RecordBase2 a10 = (RecordBase2)A_0[A_1];
		CellAddress ae = (CellAddress)a10;
		int column = ae.RightValue() + 1;
		SetColumnEnd(column);
		SetFirstColumn(column);
		int row = ae.LeftValue() + 1;
		SetRowStart(row);
		SetLastRow(row);
		RecordKind2 aey = a10.GetKind();
		// Kinds are split by their integer value. Protected records only set the position.
		// Unsupported kinds, and kinds that match no case, reach the ArgumentException.
		if ((int)aey > 214)
		{
			if (aey == RecordKind2.Protected)
			{
				return;
			}
			switch (aey)
			{
			case RecordKind2.Label:
				FormatLabel((LabelNode)a10);
				return;
			case RecordKind2.Unsupported:
				break;
			case RecordKind2.Dirty:
				FormatNumber((IMeasurable)a10);
				return;
			case RecordKind2.Locked:
				SetRawText(((NullSpan)a10).GetText());
				return;
			case RecordKind2.Linked:
				FormatKey((ArrayValue)a10);
				return;
			default:
				if (aey == RecordKind2.Ephemeral)
				{
					FormatNumber((IMeasurable)a10);
					return;
				}
				break;
			}
		}
		else
		{
			if (aey == RecordKind2.Merged)
			{
				ReadRecord((CellBuffer)a10, A_0, ref A_1);
				return;
			}
			if (aey == RecordKind2.e2)
			{
				FormatBlank((RecordBlock)a10);
				return;
			}
		}
		throw new ArgumentException(Module.Decode("", 9));
	}

	internal string FormatLabel(LabelNode A_0)
	{
		return string.Empty;
	}

	/// <summary>
	/// A non-error value becomes "TRUE" when its code is 1 and "FALSE" otherwise, from
	/// bool.ToString in upper case. Error codes are looked up in ErrorNames, and unknown codes get
	/// the decoded fallback text.
	/// </summary>
	internal static string FormatKey(ArrayValue A_0)
	{
		if (!A_0.IsError())
		{
			return (A_0.Code() == 1).ToString().ToUpper();
		}
		if (ExcelReferenceParser.ErrorNames().Contains((int)A_0.Code()))
		{
			return (string)ExcelReferenceParser.ErrorNames()[(int)A_0.Code()];
		}
		return Module.Decode("", 19);
	}

	/// <summary>
	/// When the named style classifies the number as Level.Empty2, the text comes from
	/// DisplayValue. Otherwise the double is formatted with the current culture.
	/// </summary>
	internal string FormatNumber(IMeasurable A_0)
	{
		double num = A_0.IsFraction();
		if (GetNamedStyle().GetValue(num) == Level.Empty2)
		{
			return DisplayValue().ToString();
		}
		return num.ToString();
	}

	private string FormatRecord(CellBuffer A_0)
	{
		return FormatRecordText(A_0, false);
	}

	/// <summary>
	/// Looks up a stored record at the buffer's one-based position. Without one, the buffer's own
	/// tokens are formatted relative to this cell's zero-based row and column. With one, the stored
	/// entries are formatted using its Depth and Top.
	/// </summary>
	private string FormatRecordText(CellBuffer A_0, bool A_1)
	{
		try
		{
			ExcelReferenceParser agi = sheet.ReferenceParser();
			StoredRecord hd = engine.GridCoreAccess().FindStored(((DataRecordBase)A_0).LeftValue() + 1, A_0.RightValue() + 1);
			string text;
			if (hd == null)
			{
				A_0.SetExpanded(true);
				A_0.SetResolved(true);
				text = agi.FormatTokens(A_0.Tokens(), FirstRow() - 1, FirstColumn() - 1, A_1);
			}
			else
			{
				text = agi.FormatTokens(hd.Entries2(), hd.Depth(), hd.Top(), A_1);
			}
			return Module.Decode("", 9) + text;
		}
		catch (InvalidStateException)
		{
			// InvalidStateException is rethrown unless the sheet ignores errors. In that case this
			// cell is reported and null is returned.
			if (!sheet.IgnoreErrors())
			{
				throw;
			}
			sheet.ReportError(this);
		}
		return null;
	}

	internal void ReadRecord(CellBuffer A_0, IList A_1, ref int A_2)
	{
	}

	private string FormatReference(CellRecord2 A_0)
	{
		return SortedIntMap.ToLabel(sheet.GetReferences().Find(A_0.Index()));
	}

	/// <summary>
	/// Accepts "R3C5", "R3" or "C5". The text must start with 'R' or contain 'C'.
	/// </summary>
	private Rectangle ParseBounds(string A_0, Rectangle A_1, bool A_2)
	{
		if (A_0 == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
		if (A_0.Length == 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 8));
		}
		int num4 = A_0.IndexOf('C');
		bool flag = A_0[0] == 'R';
		bool hasColumn = num4 != -1;
		if (!flag && !hasColumn)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 8), Module.Decode("", 8));
		}
		// For "R3C5" the first 'C' is at index 2. Column text is "5", num3 is 1, and row text is
		// Substring(1, 1), which is "3".
		string columnText = hasColumn ? A_0.Substring(num4 + 1) : null;
		int num3 = (hasColumn ? num4 : A_0.Length) - 1;
		string rowText = flag ? A_0.Substring(1, num3) : null;
		int num2 = ParseInt(rowText, true);
		int num8 = ParseInt(columnText, false);
		if (flag)
		{
			// When A_2 is true the part sets the anchor with zero height and width. When it is
			// false it sets height and width as distances from the existing anchor. Rectangle is a
			// struct, so the modified copy has to be returned.
			if (A_2)
			{
				A_1.Y = num2;
				A_1.Height = 0;
			}
			else
			{
				A_1.Height = num2 - A_1.Y;
			}
		}
		if (hasColumn)
		{
			if (A_2)
			{
				A_1.X = num8;
				A_1.Width = 0;
				return A_1;
			}
			A_1.Width = num8 - A_1.X;
		}
		return A_1;
	}

	/// <summary>
	/// More than one ':' throws. Example "R2C3:R4C6": the first part gives X=3, Y=2, W=0, H=0, and
	/// the second gives H=2, W=3, so Bottom is 4 and Right is 6.
	/// </summary>
	private CellRange ParseRange(string A_0)
	{
		if (A_0 == null)
		{
			throw new ArgumentNullException(Module.Decode("", 4));
		}
		if (A_0.Length == 0)
		{
			throw new ArgumentException(Module.Decode("", 4));
		}
		string[] array = A_0.Split(':');
		int count = array.Length;
		if (count > 2)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 4));
		}
		// Starting from the whole sheet lets a bare "R2" keep X=1 and the full width, so it covers
		// the entire row.
		Rectangle active_viewport = Rectangle.FromLTRB(1, 1, sheet.MaxColumn(), sheet.MaxRow());
		active_viewport = ParseBounds(array[0], active_viewport, true);
		if (count == 2)
		{
			active_viewport = ParseBounds(array[1], active_viewport, false);
		}
		return GetCellByBounds(active_viewport.Top, active_viewport.Left, active_viewport.Bottom, active_viewport.Right);
	}

	/// <summary>
	/// The out values are first row, first column, last row and last column. All four are -1 until
	/// set. The return value is the number of ':'-separated parts.
	/// </summary>
	internal static int ParseAddress(string A_0, Document2 A_1, out int A_2, out int A_3, out int A_4, out int A_5)
	{
		A_2 = A_3 = A_4 = A_5 = -1;
		string[] array = A_0.Split(':');
		int count = array.Length;
		Match match = ExcelReferenceParser.RootPattern.Match(A_0);
		// A full match of RootPattern gives a row span over all columns. A full match of
		// BooleanPattern below gives a column span over all rows.
		if (match.Success && match.Index == 0 && match.Length == A_0.Length)
		{
			A_3 = 1;
			A_5 = A_1.MaxColumn();
			string value = InteropHelpers.TrimFirstCharacter(match.Groups[Module.Decode("", 7)].Value);
			string value2 = InteropHelpers.TrimFirstCharacter(match.Groups[Module.Decode("", 7)].Value);
			A_2 = Convert.ToInt32(value);
			A_4 = Convert.ToInt32(value2);
			return count;
		}
		match = ExcelReferenceParser.BooleanPattern.Match(A_0);
		if (match.Success && match.Index == 0 && match.Length == A_0.Length)
		{
			string value3 = InteropHelpers.TrimFirstCharacter(match.Groups[Module.Decode("", 7)].Value);
			string value4 = InteropHelpers.TrimFirstCharacter(match.Groups[Module.Decode("", 7)].Value);
			A_3 = ToColumnNumber(value3);
			A_5 = ToColumnNumber(value4);
			A_2 = 1;
			A_4 = A_1.MaxRow();
			return count;
		}
		// Each remaining part is parsed into a long that GetRowPart and LowWord split into row and
		// column. A single part makes both corners the same cell.
		long first = -1L;
		if (count >= 1)
		{
			first = ParseCellAddress(array[0]);
			A_2 = A_4 = GetRowPart(first);
			A_3 = A_5 = LowWord(first);
		}
		if (count == 2)
		{
			long last = ParseCellAddress(array[1]);
			if (first != last)
			{
				A_4 = GetRowPart(last);
				A_5 = LowWord(last);
			}
			return count;
		}
		if (count > 2)
		{
			// More than two parts fail, but only after the first part has already been parsed.
			throw new ArgumentException();
		}
		return count;
	}

	internal string FormatBlank(RecordBlock A_0)
	{
		return string.Empty;
	}

	/// <summary>
	/// Clears the cached cell list, cursor, format and output. With cellCache null and cacheLoaded
	/// false, GetCellList rebuilds the list on its next call.
	/// </summary>
	public void Reset3()
	{
		cellCache = null;
		cursor = null;
		cacheLoaded = false;
		format = null;
		output = null;
	}

	/// <summary>
	/// The cast assumes the current record is a CellBuffer whenever the state is Empty.
	/// </summary>
	public void CommitIfEditing()
	{
		if (GetCurrentState() == CellKind.Empty)
		{
			StoreRecord((CellBuffer)CurrentRecord());
		}
	}

	void CellBase.Refresh()
	{
		CommitIfEditing();
	}

	/// <summary>
	/// Re-applies the cell's formula text through SetFormula, with the same ignore-or-rethrow error
	/// policy as FormatRecordText.
	/// </summary>
	public void SaveCurrent()
	{
		if (IsSingleCell() && GetCurrentState() == CellKind.Empty)
		{
			try
			{
				SetFormula(GetFormula());
			}
			catch (InvalidStateException)
			{
				if (!sheet.IgnoreErrors())
				{
					throw;
				}
				sheet.ReportError(this);
			}
		}
	}

	/// <summary>
	/// Writes the value only for a single cell whose reference text equals A_0 exactly. Any other
	/// call does nothing.
	/// </summary>
	public void SetDate(string A_0, DateTime A_1)
	{
		EnsureValid();
		if (IsSingleCell() && GetReferenceText() == A_0)
		{
			SetDateValue(A_1);
		}
	}

	/// <summary>
	/// Same exact-reference guard as SetDate, writing through FillValue.
	/// </summary>
	public void SetNumber(string A_0, double A_1)
	{
		EnsureValid();
		if (IsSingleCell() && GetReferenceText() == A_0)
		{
			FillValue(A_1);
		}
	}
}
