/// <summary>
/// Splits one UInt32Field into six one-bit flags and a 26-bit remainder. ReadBody and Render use
/// the same (position, width) pairs, (0,1) through (5,1) and then (6,26), which together cover all
/// 32 bits. Render starts from a zero field and puts each part back at its position. Reading and
/// then rendering therefore reproduces the original value, as long as both methods keep the same
/// pairs. FlagBit5 also selects the verifier digest size in the binary layouts. HighFlags carries
/// bits 6 to 31 as a single value.
/// </summary>
internal class EncryptionFlags : SizedRecord
{
  [FieldPosition(1)]
  [FieldId(5)]
  public BitFlag FlagBit5;
  [FieldPosition(1)]
  [FieldId(2)]
  public BitFlag FlagBit2;
  [FieldPosition(1)]
  [FieldId(3)]
  public BitFlag FlagBit3;
  [FieldId(4)]
  [FieldPosition(1)]
  public BitFlag FlagBit4;
  [FieldPosition(1)]
  [FieldOrder(4)]
  [FieldId(0)]
  public BitFlag FlagBit0;
  [FieldPosition(1)]
  [FieldId(1)]
  public BitFlag FlagBit1;
  [FieldPosition(26)]
  [FieldId(6)]
  public UInt32Field HighFlags;

  /// <summary>
  /// The AES bit (5) as the layout-A reader spells it: set, the verifier digest is 32 bytes.
  /// </summary>
  public BitFlag a
  {
    get { return this.FlagBit5; }
  }

  public EncryptionFlags(RecordReader reader)
    : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    UInt32Field field = new UInt32Field(reader);
    byte val;
    field.a(out val, 0, 1);
    this.FlagBit0 = new BitFlag(new byte?(val));
    byte val1;
    field.a(out val1, 1, 1);
    this.FlagBit1 = new BitFlag(new byte?(val1));
    byte val2;
    field.a(out val2, 2, 1);
    this.FlagBit2 = new BitFlag(new byte?(val2));
    byte val3;
    field.a(out val3, 3, 1);
    this.FlagBit3 = new BitFlag(new byte?(val3));
    byte val4;
    field.a(out val4, 4, 1);
    this.FlagBit4 = new BitFlag(new byte?(val4));
    byte val5;
    field.a(out val5, 5, 1);
    this.FlagBit5 = new BitFlag(new byte?(val5));
    uint val6;
    field.a(out val6, 6, 26);
    this.HighFlags = new UInt32Field(val6);
  }

  public override void Render(RecordStreamWriter writer)
  {
    UInt32Field field = new UInt32Field(0U);
    field.a(this.FlagBit0.a().Value, 0, 1);
    field.a(this.FlagBit1.a().Value, 1, 1);
    field.a(this.FlagBit2.a().Value, 2, 1);
    field.a(this.FlagBit3.a().Value, 3, 1);
    field.a(this.FlagBit4.a().Value, 4, 1);
    field.a(this.FlagBit5.a().Value, 5, 1);
    field.a(this.HighFlags.a().Value, 6, 26);
    writer.Write(field);
  }
}
