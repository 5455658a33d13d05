/// <summary>
/// Reads one layout of the binary encryption header in a fixed order: header range, flags, a
/// reserved 32-bit value, the key record, and then the verifier block. The verifier's digest size
/// comes from a value taken through KeyInfo.Version. Render writes the same fields back in the same
/// order.
/// </summary>
internal class BinaryEncryptionInfoA : EncryptionInfo
{
  [FieldId(2)]
  public UInt32Field Reserved;
  [FieldId(3)]
  public FilePassRecord KeyInfo;
  [FieldId(4)]
  public VerifierBlock Verifier;

  public BinaryEncryptionInfoA(RecordReader reader)
    : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.Header = new PairRange(reader);
    this.Flags = new EncryptionFlags(reader);
    this.Reserved = new UInt32Field(reader);
    this.KeyInfo = new FilePassRecord(reader);
    this.Verifier = new VerifierBlock(reader, this.KeyInfo.Version.a.a().Value);
  }

  public override void Render(RecordStreamWriter writer)
  {
    this.Header.Render(writer);
    this.Flags.Render(writer);
    writer.Write(this.Reserved);
    this.KeyInfo.Render(writer);
    this.Verifier.Render(writer);
  }
}
