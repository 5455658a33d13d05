/// <summary>
/// Token displayed as "#REF!" and created for ids 42, 74 and 106: a leading byte carrying FirstRow,
/// RowSpan and ColumnFlag, then FirstCell and LastCell.
/// </summary>
internal class RefErrorRangeToken : Token2
{
  [FieldPosition(5)]
  [FieldOrder(1)]
  [FieldId(0)]
  public BitFlag FirstRow;
  [FieldPosition(2)]
  [FieldId(1)]
  public BitFlag RowSpan;
  [FieldPosition(1)]
  [FieldId(2)]
  public BitFlag ColumnFlag;
  [FieldId(3)]
  public BitField FirstCell;
  [FieldId(4)]
  public BitField LastCell;

  public RefErrorRangeToken(RecordReader opReader)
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
    // FirstCell is read before LastCell, and Render writes them in that same order. Swapping
    // either side would swap the two cells in the output.
    this.FirstCell = new BitField(opReader);
    this.LastCell = new BitField(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.FirstRow.a().Value, 0, 5);
    text.a(this.RowSpan.a().Value, 5, 2);
    text.a(this.ColumnFlag.a().Value, 7, 1);
    writer.Write(text);
    writer.Write(this.FirstCell);
    writer.Write(this.LastCell);
  }
}
