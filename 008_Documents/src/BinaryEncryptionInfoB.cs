/// <summary>
/// Reads the other binary layout: header range, flags, a reserved 32-bit value, the key record, a
/// Unicode certificate string, and then the verifier block. The verifier mode is FlagBit5's value,
/// so 0 gives a 20-byte digest and any other value gives 32 bytes. Render writes everything back in
/// read order.
/// </summary>
internal class BinaryEncryptionInfoB : EncryptionInfo
{
  [FieldId(2)]
  public UInt32Field Reserved;
  [FieldId(3)]
  public FilePassRecord KeyInfo;
  [FieldId(4)]
  public UnicodeStringValue Certificate;
  [FieldId(5)]
  public VerifierBlock Verifier;

  public BinaryEncryptionInfoB(RecordReader reader)
    : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.Header = new PairRange(reader);
    this.Flags = new EncryptionFlags(reader);
    this.Reserved = new UInt32Field(reader);
    this.KeyInfo = new FilePassRecord(reader);
    this.Certificate = new UnicodeStringValue(reader);
    this.Verifier = new VerifierBlock(reader, this.Flags.FlagBit5.a().Value);
  }

  public override void Render(RecordStreamWriter writer)
  {
    this.Header.Render(writer);
    this.Flags.Render(writer);
    writer.Write(this.Reserved);
    this.KeyInfo.Render(writer);
    this.Certificate.Render(writer);
    this.Verifier.Render(writer);
  }
}
