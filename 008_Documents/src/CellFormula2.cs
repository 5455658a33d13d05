/// <summary>
/// Record body with two leading fields, then one word split into eight flag groups, then
/// ExtraHeader, a variable-length Payload and a final Trailer flag. ReadBody and Render visit the
/// fields in the same order. Render rebuilds the flag word from zero out of the eight stored
/// fields, so edits to any flag field appear in the output.
/// </summary>
internal class CellFormula2 : SizedRecord
{
  [FieldId(0)]
  public BitField LeadingData;
  [FieldId(1)]
  public BitField TrailingData;
  [FieldPosition(1)]
  [FieldOrder(2)]
  [FieldId(2)]
  public BitFlag ShapeFlag;
  [FieldId(3)]
  [FieldPosition(1)]
  public BitFlag SharedFlag;
  [FieldId(4)]
  [FieldPosition(1)]
  public BitFlag ArrayFlag;
  [FieldPosition(1)]
  [FieldId(5)]
  public BitFlag VolatileFlag;
  [FieldPosition(3)]
  [FieldId(6)]
  public BitFlag KindCode;
  [FieldId(7)]
  [FieldPosition(1)]
  public BitFlag ExtraFlag;
  [FieldId(8)]
  [FieldPosition(1)]
  public BitFlag StateFlag;
  [FieldPosition(7)]
  [FieldId(9)]
  public BitFlag ReservedBits;
  [FieldId(10)]
  public BitField ExtraHeader;
  [FieldId(11)]
  public VariableString Payload;
  [FieldId(12)]
  public BitFlag Trailer;

  public CellFormula2(RecordReader opReader)
    : base(opReader)
  {
  }

  public override void ReadBody(RecordReader opReader)
  {
    this.LeadingData = new BitField(opReader);
    this.TrailingData = new BitField(opReader);
    // The widths 1, 1, 1, 1, 3, 1, 1 and 7 add to 16 and cover the whole word. GetBits here and
    // SetBits in Render must use the same offset/width pairs, or the fields shift.
    var suReader = new BitField(opReader);
    byte val;
    suReader.GetBits(out val, 0, 1);
    this.ShapeFlag = new BitFlag(val);
    suReader.GetBits(out val, 1, 1);
    this.SharedFlag = new BitFlag(val);
    suReader.GetBits(out val, 2, 1);
    this.ArrayFlag = new BitFlag(val);
    suReader.GetBits(out val, 3, 1);
    this.VolatileFlag = new BitFlag(val);
    // KindCode takes three bits at offset 4, so it holds 0 to 7; for example, a word of 0x0050
    // (bits 4 and 6 set) gives KindCode 5.
    suReader.GetBits(out val, 4, 3);
    this.KindCode = new BitFlag(val);
    suReader.GetBits(out val, 7, 1);
    this.ExtraFlag = new BitFlag(val);
    suReader.GetBits(out val, 8, 1);
    this.StateFlag = new BitFlag(val);
    suReader.GetBits(out val, 9, 7);
    this.ReservedBits = new BitFlag(val);
    this.ExtraHeader = new BitField(opReader);
    this.Payload = new VariableString(opReader);
    this.Trailer = new BitFlag(opReader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.LeadingData);
    writer.Write(this.TrailingData);
    // A fresh word is built rather than reusing the one read, so the output reflects the current
    // field values.
    var text = new BitField(0);
    text.SetBits(this.ShapeFlag.a().Value, 0, 1);
    text.SetBits(this.SharedFlag.a().Value, 1, 1);
    text.SetBits(this.ArrayFlag.a().Value, 2, 1);
    text.SetBits(this.VolatileFlag.a().Value, 3, 1);
    text.SetBits(this.KindCode.a().Value, 4, 3);
    text.SetBits(this.ExtraFlag.a().Value, 7, 1);
    text.SetBits(this.StateFlag.a().Value, 8, 1);
    text.SetBits(this.ReservedBits.a().Value, 9, 7);
    writer.Write(text);
    writer.Write(this.ExtraHeader);
    this.Payload.Render(writer);
    writer.Write(this.Trailer);
  }
}
