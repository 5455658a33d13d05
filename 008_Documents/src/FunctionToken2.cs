/// <summary>
/// Function token: a leading byte carrying FirstRow, RowSpan and ColumnFlag, then a FunctionData,
/// an argument count and two further fields. ParseTokens creates it for ids 39, 71 and 103.
/// </summary>
internal class FunctionToken2 : Token2
{
  [FieldOrder(1)]
  [FieldPosition(5)]
  [FieldId(0)]
  public BitFlag FirstRow;
  [FieldId(1)]
  [FieldPosition(2)]
  public BitFlag RowSpan;
  [FieldPosition(1)]
  [FieldId(2)]
  public BitFlag ColumnFlag;
  [FieldId(3)]
  public FunctionData Function;
  [FieldId(4)]
  public BitFlag ArgCount;
  [FieldId(5)]
  public BitField FirstArg;
  [FieldId(6)]
  public BitField LastArg;

  public FunctionToken2(RecordReader opReader)
    : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    var suReader = new BitFlag(opReader);
    byte val;
    suReader.a(out val, 0, 5);
    this.FirstRow = new BitFlag(val);
    suReader.a(out val, 5, 2);
    this.RowSpan = new BitFlag(val);
    suReader.a(out val, 7, 1);
    this.ColumnFlag = new BitFlag(val);
    this.Function = new FunctionData(opReader);
    this.ArgCount = new BitFlag(opReader);
    this.FirstArg = new BitField(opReader);
    this.LastArg = new BitField(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.FirstRow.a().Value, 0, 5);
    text.a(this.RowSpan.a().Value, 5, 2);
    text.a(this.ColumnFlag.a().Value, 7, 1);
    writer.Write(text);
    // The cast selects the BitFlag overload of Write and relies on FunctionData converting to
    // BitFlag. The order Function, ArgCount, FirstArg, LastArg mirrors ReadBody.
    writer.Write((BitFlag)this.Function);
    writer.Write(this.ArgCount);
    writer.Write(this.FirstArg);
    writer.Write(this.LastArg);
  }
}
