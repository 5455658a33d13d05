/// <summary>
/// The constructor reads the whole block: a 32-bit header, a 16-byte salt, a 16-byte verifier, 32
/// bits of padding, and then the digest. Mode 0 gives a 20-byte digest and any other mode, such as
/// 1, gives 32 bytes. ReadBody reads nothing, because the mode is only available to the
/// constructor. Render writes the fields in the same order they were read.
/// </summary>
internal class VerifierBlock : SizedRecord
{
  [FieldId(0)]
  public UInt32Field Header;
  [FieldId(1)]
  public ByteArrayValue Salt;
  [FieldId(4)]
  public ByteArrayValue Digest;
  [FieldId(2)]
  public ByteArrayValue Verifier;
  [FieldId(3)]
  public UInt32Field Padding;

  public VerifierBlock(RecordReader reader, int mode)
    : base(reader)
  {
    this.Header = new UInt32Field(reader);
    this.Salt = new ByteArrayValue(reader, 16ul);
    this.Verifier = new ByteArrayValue(reader, 16ul);
    this.Padding = new UInt32Field(reader);
    if (mode == 0)
      this.Digest = new ByteArrayValue(reader, 20ul);
    else
      this.Digest = new ByteArrayValue(reader, 32ul);
  }

  /// <summary>
  /// The encrypted verifier (a), the encrypted verifier hash (b) and the salt (c), as the password
  /// verifier spells them.
  /// </summary>
  public ByteArrayValue a
  {
    get { return this.Verifier; }
  }

  public ByteArrayValue b
  {
    get { return this.Digest; }
  }

  public ByteArrayValue c
  {
    get { return this.Salt; }
  }

  public override void ReadBody(RecordReader reader)
  {
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.Header);
    writer.WriteRecord(this.Salt);
    writer.WriteRecord(this.Verifier);
    writer.Write(this.Padding);
    writer.WriteRecord(this.Digest);
  }
}
