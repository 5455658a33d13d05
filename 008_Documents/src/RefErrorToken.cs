/// <summary>
/// Token displayed as "#REF!" and created for ids 60, 92 and 124: a leading byte carrying FirstRow,
/// RowSpan and ColumnFlag, then RangeHeader and a UInt32Field RangeBody.
/// </summary>
internal class RefErrorToken : Token2
{
  [FieldId(0)]
  [FieldOrder(1)]
  [FieldPosition(5)]
  public BitFlag FirstRow;
  [FieldId(1)]
  [FieldPosition(2)]
  public BitFlag RowSpan;
  [FieldId(2)]
  [FieldPosition(1)]
  public BitFlag ColumnFlag;
  [FieldId(3)]
  public BitField RangeHeader;
  [FieldId(4)]
  public UInt32Field RangeBody;

  public RefErrorToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public override string Text()
  {
    return "#REF!";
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
    // RangeHeader precedes RangeBody in both ReadBody and Render. Changing the order on one side
    // alone misreads every byte after it.
    this.RangeHeader = new BitField(opReader);
    this.RangeBody = new UInt32Field(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.FirstRow.a().Value, 0, 5);
    text.a(this.RowSpan.a().Value, 5, 2);
    text.a(this.ColumnFlag.a().Value, 7, 1);
    writer.Write(text);
    writer.Write(this.RangeHeader);
    writer.Write(this.RangeBody);
  }
}
