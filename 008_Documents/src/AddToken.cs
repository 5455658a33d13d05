/// <summary>
/// Formula token for the plus operator: a leading byte holding Code and Reserved, read in by
/// ReadBody, written back by Render, and shown as "+" through Text.
/// </summary>
internal class AddToken : Token2
{
  [FieldPosition(7)]
  [FieldId(0)]
  [FieldOrder(1)]
  public BitFlag Code;
  [FieldId(1)]
  [FieldPosition(1)]
  public BitFlag Reserved;

  public AddToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public AddToken()
  {
    // 18 is the id ParseTokens maps to AddToken, so a token built here parses back as the same
    // class.
    this.Code = new BitFlag(18);
    this.Reserved = new BitFlag(0);
  }

  public override string Text()
  {
    return "+";
  }

  public override void ReadBody(RecordReader opReader)
  {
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
