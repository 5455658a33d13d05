/// <summary>
/// Represents a cell reference token whose column is stored as a signed 8-bit value and whose row
/// as a signed 16-bit value, so relative offsets can be negative. BuildResult and FormatTextCulture
/// both add a base position to each component whose relative flag is set, then hand the absolute
/// position to CellRef for a new token or for reference text. KindToIndex and IntToKind convert
/// between the token's three kinds and the codes 1 to 3.
/// </summary>
internal class CalendarField : CellRef
{
  internal static CellDescriptor[] CreateKinds()
  {
    return new CellDescriptor[3]{ new CellDescriptor(TokenKind3.CalendarFieldValue), new CellDescriptor(TokenKind3.CalendarFieldReference), new CellDescriptor(TokenKind3.CalendarFieldArray) };
  }

  public CalendarField()
  {
  }

  public CalendarField(BinaryAccessor accessor, int offset, SerializationContext context)
    : base(accessor, offset, context)
  {
  }

  /// <summary>
  /// Any kind outside the three listed throws, and IntToKind below is its exact inverse.
  /// </summary>
  public static int KindToIndex(TokenKind3 kind)
  {
    switch (kind)
    {
      case TokenKind3.CalendarFieldReference:
        return 1;
      case TokenKind3.CalendarFieldValue:
        return 2;
      case TokenKind3.CalendarFieldArray:
        return 3;
      default:
        throw new System.ArgumentOutOfRangeException(Module.Decode("oeg14", 11));
    }
  }

  /// <summary>
  /// The row uses IsColumnRelative and the column uses IsRowRelative; for example, rowOffset 10 and
  /// a stored Row of -2 with that flag set give row 8.
  /// </summary>
  public override FormulaToken BuildResult(Document2 document, int rowOffset, int columnOffset)
  {
    int row = !this.IsColumnRelative ? this.Row : rowOffset + this.Row;
    int column = !this.IsRowRelative ? this.Column : columnOffset + this.Column;
    // When the document format code is 0, only the low 8 bits of the column survive, so 300
    // becomes 44.
    if ((int) document.GetFormat() == 0)
      column = (int) (byte) column;
    FormulaToken token = (FormulaToken) new CellRef(row, column, this.Flags);
    // The kind is carried over through the shared 1 to 3 code, so each CalendarField kind maps to
    // the CellRef kind with the same code.
    token.b(CellRef.IntToKind(CalendarField.KindToIndex(this.w())));
    return token;
  }

  public static TokenKind3 IntToKind(int index)
  {
    switch (index)
    {
      case 1:
        return TokenKind3.CalendarFieldReference;
      case 2:
        return TokenKind3.CalendarFieldValue;
      case 3:
        return TokenKind3.CalendarFieldArray;
      default:
        throw new System.ArgumentOutOfRangeException(Module.Decode("4mn15", 3));
    }
  }

  public override string FormatTextCulture(ExcelReferenceParser parser, int baseRow, int baseColumn, bool flag, System.Globalization.NumberFormatInfo numberFormat, bool alternate)
  {
    // The base position is one-based, hence the -1: baseRow 5 and Row 2 give row 6.
    int num1 = !this.IsColumnRelative ? this.Row : baseRow + this.Row - 1;
    int num2 = !this.IsRowRelative ? this.Column : baseColumn + this.Column - 1;
    return CellRef.FormatReference(baseRow, baseColumn - 1, num1, num2, this.IsColumnRelative, this.IsRowRelative, flag);
  }

  public override int Column
  {
    // The low byte is reinterpreted as signed, so a stored 255 reads as -1; the setter keeps only
    // the low 8 bits.
    get { return (int) (sbyte) (byte) base.Column; }
    set { base.Column = (int) (byte) value; }
  }

  public override int Row
  {
    // The same reinterpretation on 16 bits: a stored 65535 reads as -1.
    get { return (int) (short) (ushort) base.Row; }
    set { base.Row = (int) (ushort) value; }
  }
}
