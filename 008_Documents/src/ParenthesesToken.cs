/// <summary>
/// Token with a leading byte carrying FirstRow, RowSpan and ColumnFlag, followed by a UInt32Field,
/// created by ParseTokens for ids 35, 67 and 99. The parameterless constructor fills every field
/// with fixed defaults, so Render can write a new token without any prior read.
/// </summary>
internal class ParenthesesToken : Token2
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
  public UInt32Field Inner;

  public ParenthesesToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public ParenthesesToken()
  {
    // The defaults 3, 2 and 0 go into fields declared 5, 2 and 1 wide, and each fits: 3 is below
    // 32, 2 is below 4 and 0 is below 2.
    this.FirstRow = new BitFlag(3);
    this.RowSpan = new BitFlag(2);
    this.ColumnFlag = new BitFlag(0);
    this.Inner = new UInt32Field(0u);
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
    this.Inner = new UInt32Field(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.FirstRow.a().Value, 0, 5);
    text.a(this.RowSpan.a().Value, 5, 2);
    text.a(this.ColumnFlag.a().Value, 7, 1);
    writer.Write(text);
    writer.Write(this.Inner);
  }
}
