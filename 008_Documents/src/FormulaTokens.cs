using System.Text;

// Formula tokens (ptgs, MS-XLS 2.5.198) that Token2.ParseTokens builds by token id and that no
// existing class covers. The class names follow the names the callers use; the comment of each
// gives the token it reads.

/// <summary>
/// The first byte of an operator token: the 7-bit token id and a reserved bit.
/// </summary>
internal abstract class OperatorTokenBase : Token2
{
  [FieldId(0), FieldPosition(7), FieldOrder(1)]
  public BitFlag Code;
  [FieldId(1), FieldPosition(1)]
  public BitFlag Reserved;

  protected OperatorTokenBase(byte code)
  {
    this.Code = new BitFlag(code);
    this.Reserved = new BitFlag(0);
  }

  protected OperatorTokenBase(RecordReader opReader)
    : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    BitFlag bits = new BitFlag(opReader);
    byte value;
    bits.a(out value, 0, 7);
    this.Code = new BitFlag(value);
    bits.a(out value, 7, 1);
    this.Reserved = new BitFlag(value);
  }

  public override void Render(RecordStreamWriter writer)
  {
    BitFlag bits = new BitFlag((byte)0);
    bits.a(this.Code.a().Value, 0, 7);
    bits.a(this.Reserved.a().Value, 7, 1);
    writer.Write(bits);
  }
}

/// <summary>
/// The first byte of an operand token: the 5-bit token id, the 2-bit class (1 reference, 2 value,
/// 3 array) and a reserved bit.
/// </summary>
internal abstract class OperandTokenBase : Token2
{
  [FieldId(0), FieldPosition(5), FieldOrder(1)]
  public BitFlag Code;
  [FieldId(1), FieldPosition(2)]
  public BitFlag Class;
  [FieldId(2), FieldPosition(1)]
  public BitFlag Reserved;

  protected OperandTokenBase(byte code, byte tokenClass)
  {
    this.Code = new BitFlag(code);
    this.Class = new BitFlag(tokenClass);
    this.Reserved = new BitFlag(0);
  }

  protected OperandTokenBase(RecordReader opReader)
    : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    BitFlag bits = new BitFlag(opReader);
    byte value;
    bits.a(out value, 0, 5);
    this.Code = new BitFlag(value);
    bits.a(out value, 5, 2);
    this.Class = new BitFlag(value);
    bits.a(out value, 7, 1);
    this.Reserved = new BitFlag(value);
    this.ReadOperand(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    BitFlag bits = new BitFlag((byte)0);
    bits.a(this.Code.a().Value, 0, 5);
    bits.a(this.Class.a().Value, 5, 2);
    bits.a(this.Reserved.a().Value, 7, 1);
    writer.Write(bits);
    this.WriteOperand(writer);
  }

  protected abstract void ReadOperand(RecordReader opReader);

  protected abstract void WriteOperand(RecordStreamWriter writer);

  /// <summary>
  /// Reads a column word (ColRelU): the 14-bit column, then the column and row relative flags.
  /// </summary>
  protected static void ReadColumn(RecordReader opReader, out BitField column, out BitFlag columnRelative, out BitFlag rowRelative)
  {
    BitField bits = new BitField(opReader);
    ushort value;
    bits.GetBits(out value, 0, 14);
    column = new BitField(value);
    byte flag;
    bits.GetBits(out flag, 14, 1);
    columnRelative = new BitFlag(flag);
    bits.GetBits(out flag, 15, 1);
    rowRelative = new BitFlag(flag);
  }

  protected static void WriteColumn(RecordStreamWriter writer, BitField column, BitFlag columnRelative, BitFlag rowRelative)
  {
    BitField bits = new BitField(0);
    bits.SetBits((uint)column.Value().Value, 0, 14);
    bits.SetBits(columnRelative.a().Value, 14, 1);
    bits.SetBits(rowRelative.a().Value, 15, 1);
    writer.Write(bits);
  }
}

/// <summary>ptgExp (0x01): the first cell of the shared or array formula the cell belongs to.</summary>
internal class NoOpMarkerToken : OperatorTokenBase
{
  [FieldId(2)]
  public BitField Row;
  [FieldId(3)]
  public BitField Column;

  public NoOpMarkerToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    base.ReadBody(opReader);
    this.Row = new BitField(opReader);
    this.Column = new BitField(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    base.Render(writer);
    writer.Write(this.Row);
    writer.Write(this.Column);
  }
}

/// <summary>ptgTbl (0x02): the first cell of the data table the cell belongs to.</summary>
internal class DataTableToken : NoOpMarkerToken
{
  public DataTableToken(RecordReader opReader)
    : base(opReader)
  {
  }
}

/// <summary>ptgAdd (0x03): binary "+".</summary>
internal class AddOperatorToken : OperatorTokenBase
{
  public AddOperatorToken() : base(3)
  {
  }

  public AddOperatorToken(RecordReader opReader) : base(opReader)
  {
  }

  public override string Text()
  {
    return "+";
  }
}

/// <summary>ptgDiv (0x06): "/".</summary>
internal class SubtractOperatorToken : OperatorTokenBase
{
  public SubtractOperatorToken() : base(6)
  {
  }

  public SubtractOperatorToken(RecordReader opReader) : base(opReader)
  {
  }

  public override string Text()
  {
    return "/";
  }
}

/// <summary>ptgConcat (0x08): "&amp;".</summary>
internal class GreaterOrEqualOperatorToken : OperatorTokenBase
{
  public GreaterOrEqualOperatorToken() : base(8)
  {
  }

  public GreaterOrEqualOperatorToken(RecordReader opReader) : base(opReader)
  {
  }

  public override string Text()
  {
    return "&";
  }
}

/// <summary>ptgEq (0x0B): "=".</summary>
internal class GreaterThanOperatorToken : OperatorTokenBase
{
  public GreaterThanOperatorToken() : base(11)
  {
  }

  public GreaterThanOperatorToken(RecordReader opReader) : base(opReader)
  {
  }

  public override string Text()
  {
    return "=";
  }
}

/// <summary>ptgRange (0x11): ":".</summary>
internal class RangeOperatorToken : OperatorTokenBase
{
  public RangeOperatorToken(RecordReader opReader) : base(opReader)
  {
  }

  public override string Text()
  {
    return ":";
  }
}

/// <summary>
/// ptgStr (0x17): a string constant of up to 255 characters, one byte a character unless the
/// flag says UTF-16.
/// </summary>
internal class StringLiteralToken : OperatorTokenBase
{
  [FieldId(2)]
  public BitFlag Length;
  [FieldId(3)]
  public BitFlag HighByte;
  [FieldId(4)]
  public ByteArrayValue Characters;

  public StringLiteralToken(string text) : base(23)
  {
    bool unicode = TextHelper.d(text);
    this.Length = new BitFlag((byte)text.Length);
    this.HighByte = new BitFlag(unicode ? (byte)1 : (byte)0);
    this.Characters = new ByteArrayValue(unicode ? Encoding.Unicode.GetBytes(text) : Encoding.ASCII.GetBytes(text));
  }

  public StringLiteralToken(RecordReader opReader) : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    base.ReadBody(opReader);
    this.Length = new BitFlag(opReader);
    BitFlag flags = new BitFlag(opReader);
    byte value;
    flags.a(out value, 0, 1);
    this.HighByte = new BitFlag(value);
    ulong count = this.Length.a().Value;
    this.Characters = new ByteArrayValue(opReader, value == 1 ? count * 2 : count);
  }

  public override void Render(RecordStreamWriter writer)
  {
    base.Render(writer);
    writer.Write(this.Length);
    writer.Write(this.HighByte);
    writer.WriteRecord(this.Characters);
  }

  public override string Text()
  {
    byte[] bytes = this.Characters.GetByteArray();
    return this.HighByte.a() == 1 ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(28591).GetString(bytes);
  }
}

/// <summary>
/// ptgBool (0x1D): a logical constant.
/// </summary>
internal class ErrorOperandToken : OperatorTokenBase
{
  [FieldId(2)]
  public BitFlag Boolean;

  public ErrorOperandToken(bool value) : base(29)
  {
    this.Boolean = new BitFlag(value);
  }

  public ErrorOperandToken(RecordReader opReader) : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    base.ReadBody(opReader);
    this.Boolean = new BitFlag(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    base.Render(writer);
    writer.Write(this.Boolean);
  }

  public override string Text()
  {
    return this.Boolean.a() == 1 ? "TRUE" : "FALSE";
  }
}

/// <summary>
/// ptgArray (0x20): an array constant; its values follow the formula (PtgExtraArray).
/// </summary>
internal class ArrayConstantToken : OperandTokenBase
{
  [FieldId(3)]
  public ByteArrayValue Unused;

  public ArrayConstantToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.Unused = new ByteArrayValue(opReader, 7UL);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.WriteRecord(this.Unused);
  }
}

/// <summary>ptgFunc (0x21): a call of a built-in function with a fixed argument count.</summary>
internal class FunctionToken : OperandTokenBase
{
  [FieldId(3)]
  public BitField FunctionIndex;

  public FunctionToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.FunctionIndex = new BitField(opReader);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.FunctionIndex);
  }
}

/// <summary>
/// ptgFuncVar (0x22): a call of a function with a variable argument count: the count (d), the
/// 15-bit function index (e) and the command flag.
/// </summary>
internal class ArrayFunctionToken : OperandTokenBase
{
  [FieldId(3)]
  public BitFlag d;
  [FieldId(4), FieldPosition(15), FieldOrder(2)]
  public BitField e;
  [FieldId(5), FieldPosition(1)]
  public BitFlag IsCommand;

  /// <summary>A value-class call with no arguments yet; the converter fills in d and e.</summary>
  public ArrayFunctionToken() : base(2, 2)
  {
    this.d = new BitFlag(0);
    this.e = new BitField(0);
    this.IsCommand = new BitFlag(0);
  }

  public ArrayFunctionToken(RecordReader opReader) : base(opReader)
  {
  }

  public BitFlag ArgumentCount
  {
    get { return this.d; }
  }

  public BitField FunctionIndex
  {
    get { return this.e; }
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.d = new BitFlag(opReader);
    BitField bits = new BitField(opReader);
    ushort index;
    bits.GetBits(out index, 0, 15);
    this.e = new BitField(index);
    byte flag;
    bits.GetBits(out flag, 15, 1);
    this.IsCommand = new BitFlag(flag);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.d);
    BitField bits = new BitField(0);
    bits.SetBits((uint)this.e.Value().Value, 0, 15);
    bits.SetBits(this.IsCommand.a().Value, 15, 1);
    writer.Write(bits);
  }
}

/// <summary>
/// ptgArea (0x25): a range of the formula's own sheet. d/e are the first and last row, f/i the
/// first and last column, h/k and g/j their row and column relative flags (FormulaConverter sets
/// them so, as PackedHeaderDefaultRecord takes a cell's row first).
/// </summary>
internal class Reference3DToken : OperandTokenBase
{
  [FieldId(3)]
  public BitField d;
  [FieldId(4)]
  public BitField e;
  [FieldId(5)]
  public BitField f;
  [FieldId(6)]
  public BitFlag g;
  [FieldId(7)]
  public BitFlag h;
  [FieldId(8)]
  public BitField i;
  [FieldId(9)]
  public BitFlag j;
  [FieldId(10)]
  public BitFlag k;

  public Reference3DToken() : base(5, 1)
  {
  }

  public Reference3DToken(RecordReader opReader) : base(opReader)
  {
  }

  public BitField FirstRow { get { return this.d; } }
  public BitField LastRow { get { return this.e; } }
  public BitField FirstColumn { get { return this.f; } }
  public BitField LastColumn { get { return this.i; } }
  public BitFlag FirstColumnRelative { get { return this.g; } }
  public BitFlag FirstRowRelative { get { return this.h; } }
  public BitFlag LastColumnRelative { get { return this.j; } }
  public BitFlag LastRowRelative { get { return this.k; } }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.d = new BitField(opReader);
    this.e = new BitField(opReader);
    ReadColumn(opReader, out this.f, out this.g, out this.h);
    ReadColumn(opReader, out this.i, out this.j, out this.k);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.d);
    writer.Write(this.e);
    WriteColumn(writer, this.f, this.g, this.h);
    WriteColumn(writer, this.i, this.j, this.k);
  }
}

/// <summary>
/// ptgAreaN (0x2D): a range relative to the cell of a shared formula; the layout is ptgArea's.
/// </summary>
internal class Area3DToken : Reference3DToken
{
  public Area3DToken(RecordReader opReader) : base(opReader)
  {
  }
}

/// <summary>
/// ptgMemArea (0x26): the areas a following subexpression of cce bytes evaluates to.
/// </summary>
internal class MemAreaToken : OperandTokenBase
{
  [FieldId(3)]
  public UInt32Field Unused;
  [FieldId(4)]
  public BitField SubexpressionSize;

  public MemAreaToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.Unused = new UInt32Field(opReader);
    this.SubexpressionSize = new BitField(opReader);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.Unused);
    writer.Write(this.SubexpressionSize);
  }
}

/// <summary>ptgMemNoMem (0x28): as ptgMemArea, when the areas were not cached.</summary>
internal class MemNoMemToken : MemAreaToken
{
  public MemNoMemToken(RecordReader opReader) : base(opReader)
  {
  }
}

/// <summary>ptgAreaErr (0x2B): a range that no longer exists.</summary>
internal class AreaErrToken : OperandTokenBase
{
  [FieldId(3)]
  public ByteArrayValue Unused;

  public AreaErrToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.Unused = new ByteArrayValue(opReader, 8UL);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.WriteRecord(this.Unused);
  }

  public override string Text()
  {
    return "#REF!";
  }
}

/// <summary>
/// ptgRef3d (0x3A): a cell of another sheet: the XTI index of the sheet, the row and the column
/// word.
/// </summary>
internal class ExternalReference3DToken : OperandTokenBase
{
  [FieldId(3)]
  public BitField SheetIndex;
  [FieldId(4)]
  public BitField Row;
  [FieldId(5)]
  public BitField Column;
  [FieldId(6)]
  public BitFlag ColumnRelative;
  [FieldId(7)]
  public BitFlag RowRelative;

  /// <summary>The row comes before the column, as FormulaConverter passes them.</summary>
  public ExternalReference3DToken(ushort sheetIndex, ushort row, ushort column, bool rowRelative, bool columnRelative) : base(0x1A, 1)
  {
    this.SheetIndex = new BitField(sheetIndex);
    this.Row = new BitField(row);
    this.Column = new BitField(column);
    this.ColumnRelative = new BitFlag(columnRelative);
    this.RowRelative = new BitFlag(rowRelative);
  }

  public ExternalReference3DToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.SheetIndex = new BitField(opReader);
    this.Row = new BitField(opReader);
    ReadColumn(opReader, out this.Column, out this.ColumnRelative, out this.RowRelative);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.SheetIndex);
    writer.Write(this.Row);
    WriteColumn(writer, this.Column, this.ColumnRelative, this.RowRelative);
  }
}

/// <summary>
/// ptgArea3d (0x3B): a range of another sheet: d is the XTI index of the sheet, e/f the first
/// and last row, g/j the first and last column, i/l and h/k their row and column relative flags
/// (as FormulaConverter sets them).
/// </summary>
internal class ExternalArea3DToken : OperandTokenBase
{
  [FieldId(3)]
  public BitField d;
  [FieldId(4)]
  public BitField e;
  [FieldId(5)]
  public BitField f;
  [FieldId(6)]
  public BitField g;
  [FieldId(7)]
  public BitFlag h;
  [FieldId(8)]
  public BitFlag i;
  [FieldId(9)]
  public BitField j;
  [FieldId(10)]
  public BitFlag k;
  [FieldId(11)]
  public BitFlag l;

  public ExternalArea3DToken() : base(0x1B, 1)
  {
  }

  public ExternalArea3DToken(RecordReader opReader) : base(opReader)
  {
  }

  public BitField SheetIndex { get { return this.d; } }
  public BitField FirstRow { get { return this.e; } }
  public BitField LastRow { get { return this.f; } }
  public BitField FirstColumn { get { return this.g; } }
  public BitField LastColumn { get { return this.j; } }
  public BitFlag FirstColumnRelative { get { return this.h; } }
  public BitFlag FirstRowRelative { get { return this.i; } }
  public BitFlag LastColumnRelative { get { return this.k; } }
  public BitFlag LastRowRelative { get { return this.l; } }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.d = new BitField(opReader);
    this.e = new BitField(opReader);
    this.f = new BitField(opReader);
    ReadColumn(opReader, out this.g, out this.h, out this.i);
    ReadColumn(opReader, out this.j, out this.k, out this.l);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.d);
    writer.Write(this.e);
    writer.Write(this.f);
    WriteColumn(writer, this.g, this.h, this.i);
    WriteColumn(writer, this.j, this.k, this.l);
  }
}

/// <summary>ptgAreaErr3d (0x3D): a range of another sheet that no longer exists.</summary>
internal class ExternalNameLookupToken : OperandTokenBase
{
  [FieldId(3)]
  public BitField SheetIndex;
  [FieldId(4)]
  public ByteArrayValue Unused;

  public ExternalNameLookupToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override void ReadOperand(RecordReader opReader)
  {
    this.SheetIndex = new BitField(opReader);
    this.Unused = new ByteArrayValue(opReader, 8UL);
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.SheetIndex);
    writer.WriteRecord(this.Unused);
  }

  public override string Text()
  {
    return "#REF!";
  }
}

/// <summary>ptgErr (0x1C): an error constant.</summary>
internal class NameOperandToken : OperatorTokenBase
{
  [FieldId(2)]
  public BitFlag Error;

  public NameOperandToken(RecordReader opReader) : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    base.ReadBody(opReader);
    this.Error = new BitFlag(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    base.Render(writer);
    writer.Write(this.Error);
  }

  public override string Text()
  {
    switch (this.Error.a().GetValueOrDefault())
    {
      case 0x00: return "#NULL!";
      case 0x07: return "#DIV/0!";
      case 0x0F: return "#VALUE!";
      case 0x17: return "#REF!";
      case 0x1D: return "#NAME?";
      case 0x24: return "#NUM!";
      default: return "#N/A";
    }
  }
}

/// <summary>
/// ptgAttr (0x19): the flag byte that tells the kind of attribute, then a 16-bit value.
/// </summary>
internal abstract class AttributeTokenBase : OperatorTokenBase
{
  [FieldId(2)]
  public BitFlag Flags;
  [FieldId(3)]
  public BitField Data;

  protected AttributeTokenBase(RecordReader opReader) : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    base.ReadBody(opReader);
    this.Flags = new BitFlag(opReader);
    this.Data = new BitField(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    base.Render(writer);
    writer.Write(this.Flags);
    writer.Write(this.Data);
  }
}

/// <summary>PtgAttrSemi: the formula is volatile.</summary>
internal class NoOpToken : AttributeTokenBase
{
  public NoOpToken(RecordReader opReader) : base(opReader)
  {
  }
}

/// <summary>PtgAttrIf: the jump of an IF to its false branch.</summary>
internal class AttributeToken : AttributeTokenBase
{
  public AttributeToken(RecordReader opReader) : base(opReader)
  {
  }
}

/// <summary>PtgAttrGoto: the jump past the rest of an IF or CHOOSE.</summary>
internal class MissingTokenMarker : AttributeTokenBase
{
  public MissingTokenMarker(RecordReader opReader) : base(opReader)
  {
  }
}

/// <summary>PtgAttrSum: SUM of one argument.</summary>
internal class NamedFunctionToken : AttributeTokenBase
{
  public NamedFunctionToken(RecordReader opReader) : base(opReader)
  {
  }

  public override string Text()
  {
    return "SUM";
  }
}

/// <summary>PtgAttrSpace: white space in the formula text.</summary>
internal class FillerToken : AttributeTokenBase
{
  public FillerToken(RecordReader opReader) : base(opReader)
  {
  }
}

/// <summary>
/// PtgAttrChoose: the jump table of a CHOOSE; Data is the number of choices, followed by one
/// more offset than that.
/// </summary>
internal class SpacesToken : AttributeTokenBase
{
  [FieldId(4)]
  public ByteArrayValue Offsets;

  public SpacesToken(RecordReader opReader) : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    base.ReadBody(opReader);
    this.Offsets = new ByteArrayValue(opReader, (ulong)(this.Data.Value().Value + 1) * 2UL);
  }

  public override void Render(RecordStreamWriter writer)
  {
    base.Render(writer);
    writer.WriteRecord(this.Offsets);
  }
}

/// <summary>
/// ptgExtend (0x18): the token byte, the extended token id (eptg), then a payload of a size
/// fixed by that id.
/// </summary>
internal abstract class ExtendedTokenBase : OperandTokenBase
{
  [FieldId(3)]
  public BitFlag ExtendedCode;
  [FieldId(4)]
  public ByteArrayValue Payload;

  protected ExtendedTokenBase(RecordReader opReader) : base(opReader)
  {
  }

  /// <summary>4 bytes, or 13 reserved bytes for the ids 0x0B, 0x0D and 0x0F.</summary>
  protected abstract ulong GetPayloadSize();

  protected override void ReadOperand(RecordReader opReader)
  {
    this.ExtendedCode = new BitFlag(opReader);
    this.Payload = new ByteArrayValue(opReader, this.GetPayloadSize());
  }

  protected override void WriteOperand(RecordStreamWriter writer)
  {
    writer.Write(this.ExtendedCode);
    writer.WriteRecord(this.Payload);
  }
}

/// <summary>PtgElfLel (eptg 0x01).</summary>
internal class ElfLelToken : ExtendedTokenBase
{
  public ElfLelToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgElfRw (eptg 0x02).</summary>
internal class ElfRwToken : ExtendedTokenBase
{
  public ElfRwToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgElfCol (eptg 0x03).</summary>
internal class ElfColToken : ExtendedTokenBase
{
  public ElfColToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgElfRwV (eptg 0x06).</summary>
internal class ElfRwVToken : ExtendedTokenBase
{
  public ElfRwVToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgElfColV (eptg 0x07).</summary>
internal class ElfColVToken : ExtendedTokenBase
{
  public ElfColVToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgElfRadical (eptg 0x0A).</summary>
internal class ElfRadicalToken : ExtendedTokenBase
{
  public ElfRadicalToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgElfRadicalS (eptg 0x0B).</summary>
internal class ElfRadicalSToken : ExtendedTokenBase
{
  public ElfRadicalSToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 13UL;
  }
}

/// <summary>PtgElfColS (eptg 0x0D).</summary>
internal class ElfColSToken : ExtendedTokenBase
{
  public ElfColSToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 13UL;
  }
}

/// <summary>PtgElfColSV (eptg 0x0F).</summary>
internal class ElfColSVToken : ExtendedTokenBase
{
  public ElfColSVToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 13UL;
  }
}

/// <summary>PtgElfRadicalLel (eptg 0x10).</summary>
internal class ElfRadicalLelToken : ExtendedTokenBase
{
  public ElfRadicalLelToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>PtgSxName (eptg 0x1D).</summary>
internal class SxNameToken : ExtendedTokenBase
{
  public SxNameToken(RecordReader opReader) : base(opReader)
  {
  }

  protected override ulong GetPayloadSize()
  {
    return 4UL;
  }
}

/// <summary>The error byte of ptgMemErr (FunctionToken2), read as a plain 8-bit value.</summary>
internal class FunctionData : BitFlag
{
  public FunctionData(RecordReader reader) : base(reader)
  {
  }
}
