/// <summary>
/// Formula token with a leading byte carrying FirstRow, RowSpan and ColumnFlag, followed by a name
/// index and a UInt32Field reference. ReadBody and Render handle these in the same order.
/// </summary>
internal class ExternalNameToken : Token2
{
  [FieldOrder(1)]
  [FieldId(0)]
  [FieldPosition(5)]
  public BitFlag FirstRow;
  [FieldPosition(2)]
  [FieldId(1)]
  public BitFlag RowSpan;
  [FieldPosition(1)]
  [FieldId(2)]
  public BitFlag ColumnFlag;
  [FieldId(3)]
  public BitField NameIndex;
  [FieldId(4)]
  public UInt32Field Reference;

  public ExternalNameToken(RecordReader opReader)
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
    // NameIndex sits directly after the leading byte, and Render writes it in the same place, so
    // reordering either method breaks the layout.
    this.NameIndex = new BitField(opReader);
    this.Reference = new UInt32Field(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.FirstRow.a().Value, 0, 5);
    text.a(this.RowSpan.a().Value, 5, 2);
    text.a(this.ColumnFlag.a().Value, 7, 1);
    writer.Write(text);
    writer.Write(this.NameIndex);
    writer.Write(this.Reference);
  }
}
