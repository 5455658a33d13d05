/// <summary>
/// One-byte operator token shown as ",", holding Code and Reserved and created by ParseTokens for
/// id 16. With no parameterless constructor, it is only ever built from a reader.
/// </summary>
internal class UnionToken : Token2
{
  [FieldId(0)]
  [FieldPosition(7)]
  [FieldOrder(1)]
  public BitFlag Code;
  [FieldId(1)]
  [FieldPosition(1)]
  public BitFlag Reserved;

  public UnionToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public override string Text()
  {
    return ",";
  }

  public override void ReadBody(RecordReader opReader)
  {
    // The (0,7) and (7,1) pairs here mirror those in Render, so the two must stay in step.
    var suReader = new BitFlag(opReader);
    byte val;
    suReader.a(out val, 0, 7);
    this.Code = new BitFlag(val);
    suReader.a(out val, 7, 1);
    this.Reserved = new BitFlag(val);
  }

  public override void Render(RecordStreamWriter writer)
  {
    var text = new BitFlag((byte)0);
    text.a(this.Code.a().Value, 0, 7);
    text.a(this.Reserved.a().Value, 7, 1);
    writer.Write(text);
  }
}
