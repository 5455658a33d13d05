/// <summary>
/// One-byte comparison token shown as "&lt;=", holding Code and Reserved. ParseTokens creates it
/// for id 10, and the parameterless constructor builds one from scratch.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{GetData()}")]
internal class LessEqualToken : Token2
{
  [FieldId(0)]
  [FieldOrder(1)]
  [FieldPosition(7)]
  public BitFlag Code;
  [FieldId(1)]
  [FieldPosition(1)]
  public BitFlag Reserved;

  public LessEqualToken(RecordReader opReader)
    : base(opReader)
  {
  }

  public LessEqualToken()
  {
    // 10 is the id ParseTokens maps to LessEqualToken, and Reserved starts at 0.
    this.Code = new BitFlag(10);
    this.Reserved = new BitFlag(0);
  }

  public override string Text()
  {
    return "<=";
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
