/// <summary>
/// One-byte operator token (Code and Reserved) that ParseTokens creates for id 15, with Text
/// returning a single space.
/// </summary>
internal class IntersectionOperatorToken : Token2
{
  [FieldPosition(7)]
  [FieldId(0)]
  [FieldOrder(1)]
  public BitFlag Code;
  [FieldPosition(1)]
  [FieldId(1)]
  public BitFlag Reserved;

  public IntersectionOperatorToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public override string Text()
  {
    return " ";
  }

  public override void ReadBody(RecordReader opReader)
  {
    // The offset/width pairs (0,7) and (7,1) here match those in Render, so the two must change
    // together.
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
