/// <summary>
/// Formula token made of a leading byte carrying FirstRow, RowSpan and ColumnFlag, then a length
/// field and that many raw bytes. ReadBody reads the length first and uses it to size ArrayData.
/// Render recomputes the length from the data it holds before writing it, so the written length
/// always matches the bytes that follow.
/// </summary>
internal class ArrayFormulaToken : Token2
{
  [FieldId(0)]
  [FieldPosition(5)]
  [FieldOrder(1)]
  public BitFlag FirstRow;
  [FieldPosition(2)]
  [FieldId(1)]
  public BitFlag RowSpan;
  [FieldId(2)]
  [FieldPosition(1)]
  public BitFlag ColumnFlag;
  [FieldId(3)]
  public BitField DataLength;
  [FieldMarker]
  [FieldId(4)]
  public ByteArrayValue ArrayData;

  public ArrayFormulaToken(RecordReader opReader)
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
    this.DataLength = new BitField(opReader);
    // A null length value ends the read with ArrayData left null, and Render will then write a
    // length of 0.
    var num = this.DataLength.Value;
    if (num == null)
    {
      return;
    }

    // A zero length also leaves ArrayData null, so an empty array round-trips as a bare length of
    // 0.
    if (this.DataLength.Value.Value > 0)
    {
      this.ArrayData = new ByteArrayValue(opReader, (ulong)this.DataLength.Value.Value);
    }
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.FirstRow.a().Value, 0, 5);
    text.a(this.RowSpan.a().Value, 5, 2);
    text.a(this.ColumnFlag.a().Value, 7, 1);
    writer.Write(text);
    // The length is written on both paths, so the leading byte is always followed by a length
    // field, even when there is no data.
    if (this.ArrayData == null || this.ArrayData.GetByteArray() == null)
    {
      this.DataLength.Value = (ushort)0;
      writer.Write(this.DataLength);
    }
    else
    {
      // For example, a 6-byte array writes a length of 6 and then the six bytes.
      this.DataLength.Value = (ushort)this.ArrayData.GetByteArray().Length;
      writer.Write(this.DataLength);
      this.ArrayData.Render(writer);
    }
  }
}
