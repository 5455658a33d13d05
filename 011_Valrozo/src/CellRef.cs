/*
 * Represents a single-cell reference inside a formula as a zero-based row and column plus a flags
 * byte whose bits 64 and 128 mark the two axes as relative. Text enters through the string
 * constructors or ParseAndAssign/AssignAxes, which fill the fields and flags, and leaves through
 * FormatReference in A1 or bracketed R1C1 form. Read and Serialize move the same three fields to
 * and from a binary record whose width depends on the SerializationContext. The moving methods
 * (OffsetBy, MoveClamped, ResizeWithin) shift only the axes whose relative bit is set, and turn
 * references that fall outside the document's row and column counts into other tokens.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

internal class CellRef : FormulaToken, IRectangleCloneable, ICellFactory
{
	internal const byte RowRelativeBit = 64;
	internal const char CloseBracket = ']';
	internal const char OpenBracket = '[';
	internal const string ColumnPrefix = "C";
	internal const string RowPrefix = "R";
	internal const byte ColumnRelativeBit = 128;

	/// <summary>
	/// Zero-based: Resolve and the formatters add 1 before showing or looking up a cell.
	/// </summary>
	private int _column;
	private int _row;
	private byte _flags;

	internal static CellDescriptor[] CreateKinds()
	{
		// Three descriptors, in the order Composite, by, b0.
		CellDescriptor[] kinds = new CellDescriptor[3];
		kinds[0] = new CellDescriptor(TokenKind3.Composite);
		kinds[1] = new CellDescriptor(TokenKind3.by);
		kinds[2] = new CellDescriptor(TokenKind3.b0);
		return kinds;
	}

	#region Constructors

	public CellRef()
	{
	}

	public CellRef(CellRef value)
	{
		_row = value.Row;
		_column = value._column;
		_flags = value._flags;
	}

	public CellRef(string text)
	{
		Match match = ExcelReferenceParser.LongPattern.Match(text);
		string columns = match.Groups[Module.Decode("", 13)].Value;
		string rows = match.Groups[Module.Decode("", 13)].Value;
		ParseAndAssign(columns, rows);
		b(TokenKind3.Composite);
	}

	public CellRef(BinaryAccessor accessor, int offset, SerializationContext context)
		: base(accessor, offset, context)
	{
	}

	public CellRef(int row, int column, byte flags)
	{
		_row = row;
		_column = column;
		_flags = flags;
	}

	public CellRef(int baseRow, int baseColumn, string rows, string columns, bool useR1C1)
	{
		AssignParsed(baseRow, baseColumn, rows, columns, useR1C1);
	}

	#endregion

	#region Kinds

	public virtual int KindIndex()
	{
		return KindToIndex(w());
	}

	public static int KindToIndex(TokenKind3 kind)
	{
		// Index mapping by=1, Composite=2, b0=3; IntToKind below is its inverse, and any other
		// kind or index throws.
		switch (kind)
		{
			case TokenKind3.by:
				return 1;
			case TokenKind3.Composite:
				return 2;
			case TokenKind3.b0:
				return 3;
			default:
				throw new ArgumentOutOfRangeException(Module.Decode("", 15));
		}
	}

	public static TokenKind3 IntToKind(int index)
	{
		switch (index)
		{
			case 1:
				return TokenKind3.by;
			case 2:
				return TokenKind3.Composite;
			case 3:
				return TokenKind3.b0;
			default:
				throw new ArgumentOutOfRangeException(Module.Decode("", 13));
		}
	}

	public virtual TokenKind3 Kind()
	{
		// Converts this token's index back to a kind through ErrorToken.IntToKind rather than this
		// class's own IntToKind.
		return ErrorToken.IntToKind(KindIndex());
	}

	#endregion

	#region Token creation

	public override FormulaToken OffsetBy(Document2 document, int rowOffset, int columnOffset)
	{
		// The column follows IsRowRelative and the row follows IsColumnRelative; this same pairing
		// is used by the parsers, formatters and movers throughout the class. Offsets are
		// subtracted here, while MoveClamped adds them.
		int column = IsRowRelative ? Column - columnOffset : Column;
		int row = IsColumnRelative ? Row - rowOffset : Row;

		CalendarField field = (CalendarField)ExcelReferenceParser.CreateFromToken(CalendarField.IntToKind(KindIndex()));
		field.Row = row;
		field.Column = column;
		((CellRef)field).Flags = Flags;
		return field;
	}

	public virtual FormulaToken CreateBoundToken()
	{
		return TokenRegistry.Instance.CreateFromRef(Kind(), this);
	}

	FormulaToken IRectangleCloneable.a()
	{
		return CreateBoundToken();
	}

	public FormulaToken CreateExtendedRef(int sheetIndex)
	{
		TokenKind3 kind = ExtendedRef.a(KindToIndex(w()));
		// Copies row, column and flags unchanged; only the sheet index and the kind derived from
		// this token's index are new.
		FormulaToken token = new ExtendedRef(sheetIndex, Row, Column, Flags);
		token.b(kind);
		return token;
	}

	FormulaToken ICellFactory.IntToKind(int sheetIndex)
	{
		return CreateExtendedRef(sheetIndex);
	}

	#endregion

	#region Reference text

	private static string FormatA1(int column, int row, bool columnRelative, bool rowRelative)
	{
		// Both axes are converted to one-based before formatting; a missing relative flag adds a
		// "$" before that part, so row 4 absolute becomes "$5".
		string columnName = CellRange2.ToColumnLetters(column + 1);
		int rowNumber = row + 1;
		string rowName = rowNumber.ToString();
		if (!rowRelative)
			rowName = "$" + rowName;
		if (!columnRelative)
			columnName = "$" + columnName;
		return columnName + rowName;
	}

	public static int ParseColumnLetters(string columns, out bool flag)
	{
		if (columns == null)
			throw new ArgumentNullException("columns");
		if (columns.Length == 0)
			throw new ArgumentException("columns cannot be empty.");
		// A leading "$" marks the axis as absolute (flag false) and is stripped; the one-based
		// column number is returned zero-based.
		flag = !(columns[0] == '$');
		if (!flag)
			columns = columns.Substring(1);
		return CellRange2.ToColumnNumber(columns) - 1;
	}

	public static int ParseRowNumber(string rows, out bool flag)
	{
		if (rows == null)
			throw new ArgumentNullException("rows");
		if (rows.Length == 0)
			throw new ArgumentException("rows cannot be empty.");
		// "$5" gives flag false and returns 4; "5" gives flag true and returns 4. int.Parse throws
		// on text that is not a number.
		flag = !(rows[0] == '$');
		if (!flag)
			rows = rows.Substring(1);
		return int.Parse(rows) - 1;
	}

	public static string FormatReference(int baseRow, int baseColumn, int row, int column, bool rowRelative, bool columnRelative, bool useR1C1)
	{
		if (!useR1C1)
			return FormatA1(column, row, columnRelative, rowRelative);
		return FormatRange(baseRow, baseColumn, row, column, rowRelative, columnRelative);
	}

	public static int ParseAxisWithFlag(int baseValue, string text, bool useR1C1, out bool relative)
	{
		if (!useR1C1)
			return ParseColumnLetters(text, out relative);
		return ParseAxis(baseValue, text, out relative);
	}

	public static string FormatRange(int baseRow, int baseColumn, int row, int column, bool rowRelative, bool columnRelative)
	{
		return FormatBracketed(baseRow, Module.Decode("", 1), row, rowRelative) + FormatBracketed(baseColumn, Module.Decode("", 1), column, columnRelative);
	}

	/// <summary>
	/// Parses one R1C1 axis whose first character is the prefix. Null returns -1 with relative
	/// false; a bare prefix such as "R" is relative with offset 0 and returns baseValue. With
	/// baseValue 3, "R[2]" strips to "2" and returns 5, "R[-1]" returns 2, and "R4" is absolute and
	/// returns 3. "R[]" leaves empty text and int.Parse throws.
	/// </summary>
	public static int ParseAxis(int baseValue, string text, out bool relative)
	{
		relative = false;
		if (text == null)
			return -1;

		int length = text.Length;
		if (length < 2)
		{
			relative = true;
			return baseValue;
		}

		text = text.Substring(1);
		length = length - 1;
		if (text[0] == OpenBracket && text[length - 1] == CloseBracket)
		{
			length = length - 2;
			text = text.Substring(1, length);
			relative = true;
		}

		int value = int.Parse(text);
		if (relative)
			return baseValue + value;
		return value - 1;
	}

	public static string FormatBracketed(int baseValue, string prefix, int value, bool relative)
	{
		// Inverse of ParseAxis: relative values become an offset from baseValue and absolute ones
		// become one-based. With baseValue 3 and prefix "R", relative 5 gives "R[2]", relative 3
		// gives "R", and absolute 4 gives "R5".
		if (prefix == null)
			throw new ArgumentNullException(Module.Decode("", 6));

		if (relative)
		{
			value -= baseValue;
			if (value == 0)
				return prefix;
		}

		string text = prefix;
		if (relative)
			text = text + OpenBracket;
		else
			value++;
		text += value.ToString();
		if (relative)
			text = text + CloseBracket;
		return text;
	}

	public static string FormatAddress(int row, int column)
	{
		// A zero part contributes nothing between its "$" markers: row 0, column 0 gives "$$", and
		// row 2, column 3 gives "$$3$$$$2$".
		return "$" + ((column == 0) ? "" : ("$" + column + "$")) + "$" + ((row == 0) ? "" : ("$" + row + "$"));
	}

	public static int ParseAxisOrNull(int baseValue, string text, bool useR1C1, out bool relative)
	{
		if (!useR1C1)
			return ParseRowNumber(text, out relative);
		return ParseAxis(baseValue, text, out relative);
	}

	protected void AssignParsed(int baseRow, int baseColumn, string rows, string columns, bool useR1C1)
	{
		// Both paths take columns before rows; useR1C1 chooses between bracketed R1C1 parsing
		// relative to the base cell and A1 parsing with base 0.
		if (useR1C1)
		{
			AssignAxes(baseRow, baseColumn, columns, rows);
			return;
		}
		ParseAndAssign(columns, rows);
	}

	protected void ParseAndAssign(string columns, string rows)
	{
		// Both inputs are checked before any field is written, so a null or empty argument leaves
		// the reference unchanged.
		if (rows == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (rows.Length == 0)
			throw new ArgumentException(Module.Decode("", 10));
		if (columns == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		if (columns.Length == 0)
			throw new ArgumentException(Module.Decode("", 10));

		bool flag;
		// The flag from the column text is stored through IsRowRelative and the flag from the row
		// text through IsColumnRelative, matching the order in which the formatters read them
		// back.
		_column = ParseAxisWithFlag(0, columns, false, out flag);
		IsRowRelative = flag;
		_row = ParseAxisOrNull(0, rows, false, out flag);
		IsColumnRelative = flag;
	}

	protected void AssignAxes(int baseRow, int baseColumn, string columns, string rows)
	{
		bool flag;
		// Each axis is resolved against its own base: columns against baseColumn and rows against
		// baseRow.
		_column = ParseAxis(baseColumn, columns, out flag);
		IsRowRelative = flag;
		_row = ParseAxis(baseRow, rows, out flag);
		IsColumnRelative = flag;
	}

	public override string ToString2()
	{
		// Always A1 text with base cell 0,0, so the R1C1 base is irrelevant here.
		return FormatReference(0, 0, _row, _column, IsColumnRelative, IsRowRelative, false);
	}

	public override string FormatText(ExcelReferenceParser parser, int baseRow, int baseColumn, bool useR1C1)
	{
		return FormatReference(baseRow, baseColumn, Row, Column, IsColumnRelative, IsRowRelative, useR1C1);
	}

	public override string FormatTextCulture(ExcelReferenceParser parser, int baseRow, int baseColumn, bool useR1C1, NumberFormatInfo numberFormat, bool localized)
	{
		// The number format and localized arguments do not affect the result; the output is the
		// same as FormatText.
		return FormatReference(baseRow, baseColumn, Row, Column, IsColumnRelative, IsRowRelative, useR1C1);
	}

	#endregion

	#region Resolving

	public CellRange Resolve(Document2 document, Worksheet sheet)
	{
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 13));
		// GetCell is passed one-based coordinates, so stored row 0 reaches row 1 on the sheet.
		return sheet.GetRangeAccess().GetCell(_row + 1, _column + 1);
	}

	public Rectangle GetBounds()
	{
		// A zero-size rectangle: left equals right and top equals bottom, so it marks a point
		// rather than covering an area.
		return Rectangle.FromLTRB(Column, Row, Column, Row);
	}

	Rectangle IBoundable.b()
	{
		return GetBounds();
	}

	#endregion

	#region Serialization

	public override int GetSize(SerializationContext context)
	{
		// Sizes include one leading kind byte and one trailing flags byte: Long is 1+4+4+1 = 10,
		// and any other context is 1+2+1+1 = 5.
		switch (context)
		{
			case SerializationContext.Long:
				return 10;
			default:
				return 5;
		}
	}

	public override void Read(BinaryAccessor accessor, ref int offset, SerializationContext context)
	{
		// Advances offset past the bytes it reads: 4 for Default2 and 9 for Long. Any other
		// context throws before reading.
		switch (context)
		{
			case SerializationContext.Default2:
				_row = accessor.ReadUInt16(offset);
				offset += 2;
				_column = accessor.ReadByte(offset++);
				_flags = accessor.ReadByte(offset++);
				return;
			case SerializationContext.Long:
				_row = accessor.ReadInt32(offset);
				offset += 4;
				_column = accessor.ReadInt32(offset);
				offset += 4;
				_flags = accessor.ReadByte(offset++);
				return;
			default:
				throw new ArgumentOutOfRangeException("context");
		}
	}

	public override byte[] Serialize(SerializationContext context)
	{
		byte[] buf = base.Serialize(context);
		// Byte 0 comes from base.Serialize, so the fields are written from offset 1 onward.
		int offset = 1;

		switch (context)
		{
			case SerializationContext.Default2:
				// When the row or column exceeds the 16-bit/8-bit fields, byte 0 is overwritten
				// with Kind(). The casts below keep only the low bits; row 70000, for example, is
				// written as 4464.
				if (_row > 65535 || _column > 255)
				{
					TokenKind3 kind = Kind();
					buf[0] = (byte)kind;
				}
				// BitConverter writes in the machine's byte order.
				BitConverter.GetBytes((ushort)_row).CopyTo(buf, offset);
				offset += 2;
				buf[offset] = (byte)_column;
				offset++;
				break;
			case SerializationContext.Long:
				BitConverter.GetBytes(_row).CopyTo(buf, offset);
				offset += 4;
				BitConverter.GetBytes(_column).CopyTo(buf, offset);
				offset += 4;
				break;
			default:
				throw new ArgumentOutOfRangeException(Module.Decode("", 12));
		}

		buf[offset] = _flags;
		return buf;
	}

	#endregion

	#region Flags

	public static bool HasFlag(byte flags, byte flag)
	{
		// True when any bit of flag is set in flags.
		return ((flags & flag) != 0);
	}

	public static byte SetFlagBit(byte flags, byte flag, bool value)
	{
		// Clears the bit and then adds it back when value is true, which for a single-bit flag
		// equals a bitwise OR; flags 192 with flag 64 and value false gives 128.
		flags = (byte)(flags & ~flag);
		if (value)
			flags += flag;
		return flags;
	}

	#endregion

	#region Moving

	protected virtual FormulaToken ShiftWithin(CellRef source, int sheet, Rectangle bounds, int targetSheet, int rowShift, int columnShift, Document2 document)
	{
		int sheetIndex = sheet;
		// The containment test uses this token's own position, while the row and column to shift
		// come from source; the shift and the target sheet apply only when this position lies
		// inside bounds.
		bool within = IsWithin(bounds);
		int row = source.Row;
		int column = source.Column;
		if (within)
		{
			sheetIndex = targetSheet;
			row += rowShift;
			column += columnShift;
		}
		return RangeFactory.Instance.CreateWithKind(ExtendedRef.a(KindIndex()), sheetIndex, row, column, _flags);
	}

	public override FormulaToken MoveClamped(int rowOffset, int columnOffset, Document2 document)
	{
		CellRef result = (CellRef)base.MoveClamped(rowOffset, columnOffset, document);

		// Only relative axes move. A result outside 0..RowCount-1 or 0..ColumnCount-1 is replaced
		// by a token built from this token's kind and the document's parser, instead of being
		// clamped.
		int row = IsColumnRelative ? Row + rowOffset : Row;
		int column = IsRowRelative ? Column + columnOffset : Column;

		if (row < 0 || row > document.RowCount() - 1 || column < 0 || column > document.ColumnCount() - 1)
			return ExcelReferenceParser.CreateWithContext(Kind(), b(document.GetParser()), document);

		result.Row = row;
		result.Column = column;
		return result;
	}

	public override FormulaToken ResizeWithin(int sheetIndex, int row, int column, int sourceSheet, Rectangle source, int targetSheet, Rectangle target, out bool changed, Document2 document)
	{
		changed = false;
		CellRef result = (CellRef)base.ResizeWithin(sheetIndex, row, column, sourceSheet, source, targetSheet, target, out changed, document);
		// The shift is the offset between the top-left corners of source and target.
		int rowShift = target.Top - source.Top;
		int columnShift = target.Left - source.Left;
		int newRow = Row;
		int newColumn = Column;

		if (sheetIndex == sourceSheet)
		{
			// On the source sheet, a cell inside source moves with it, a cell inside target but
			// not source becomes an ErrorToken, and any other cell is returned unchanged.
			if (FormulaToken.a(source, newRow, newColumn))
			{
				newRow += rowShift;
				newColumn += columnShift;
				return result.MoveTo(sheetIndex, targetSheet, newRow, newColumn, ref changed, document);
			}
			if (FormulaToken.a(target, newRow, newColumn))
				return new ErrorToken(this);
			return result;
		}

		// On a different target sheet, the passed row and column decide whether ShiftWithin
		// rebuilds the reference; changed is set to true before that call.
		if (sheetIndex == targetSheet && sourceSheet != targetSheet && FormulaToken.a(target, row, column))
		{
			changed = true;
			return ShiftWithin(result, sourceSheet, source, targetSheet, rowShift, columnShift, document);
		}
		return result;
	}

	private bool IsWithin(Rectangle bounds)
	{
		int row = Row;
		int column = Column;
		return FormulaToken.a(bounds, row, column);
	}

	public FormulaToken Translate(Rectangle bounds)
	{
		// Works on a clone, so this token keeps its position; only the row and column are
		// replaced, by the rectangle's top-left, and the flags carry over.
		CellRef copy = (CellRef)Clone();
		copy.Column = bounds.Left;
		copy.Row = bounds.Top;
		return copy;
	}

	FormulaToken IRectangleCloneable.a(Rectangle bounds)
	{
		return Translate(bounds);
	}

	private FormulaToken MoveTo(int sheet, int targetSheet, int row, int column, ref bool changed, Document2 document)
	{
		// A destination outside the document yields a token built from this reference's text
		// instead of a moved reference.
		if (row < 0 || row > document.RowCount() - 1 || column < 0 || column > document.ColumnCount() - 1)
			return ExcelReferenceParser.CreateFromText(Kind(), ToString());

		// On the same sheet this instance itself is updated and returned; on another sheet a new
		// sheet-qualified reference is created with the same flags.
		if (sheet == targetSheet)
		{
			Row = row;
			Column = column;
			changed = true;
			return this;
		}

		changed = true;
		return RangeFactory.Instance.CreateWithKind(ExtendedRef.a(KindIndex()), targetSheet, row, column, _flags);
	}

	#endregion

	#region Properties

	public virtual int Column
	{
		get { return _column; }
		set { _column = value; }
	}

	public virtual bool IsRowRelative
	{
		get { return HasFlag(_flags, RowRelativeBit); }
		set { _flags = SetFlagBit(_flags, RowRelativeBit, value); }
	}

	public virtual bool IsColumnRelative
	{
		get { return HasFlag(_flags, ColumnRelativeBit); }
		set { _flags = SetFlagBit(_flags, ColumnRelativeBit, value); }
	}

	/// <summary>
	/// Raw access to both relative bits at once, used when copying a reference's flags into another
	/// token.
	/// </summary>
	protected byte Flags
	{
		get { return _flags; }
		set { _flags = value; }
	}

	public virtual int Row
	{
		get { return _row; }
		set { _row = value; }
	}

	#endregion
}
