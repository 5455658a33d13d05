/// <summary>
/// Reads two 32-bit flag values, two Unicode strings named Algorithm and Provider, and three ranges
/// named Salt, Key and Hash, in that fixed order. Render writes the same fields in the same order.
/// A new field therefore has to be added at the matching place in both methods, or the written
/// record will no longer read back.
/// </summary>
internal class StorageHeader : SizedRecord
{
  [FieldId(0)]
  public UInt32Field HeaderFlags;
  [FieldId(1)]
  public UInt32Field ExtraFlags;
  [FieldId(2)]
  public UnicodeString Algorithm;
  [FieldId(3)]
  public UnicodeString Provider;
  [FieldId(4)]
  public PairRange Salt;
  [FieldId(5)]
  public PairRange Key;
  [FieldId(6)]
  public PairRange Hash;

  public StorageHeader(RecordReader reader)
    : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.HeaderFlags = new UInt32Field(reader);
    this.ExtraFlags = new UInt32Field(reader);
    this.Algorithm = new UnicodeString(reader);
    this.Provider = new UnicodeString(reader);
    this.Salt = new PairRange(reader);
    this.Key = new PairRange(reader);
    this.Hash = new PairRange(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    writer.Write(this.HeaderFlags);
    writer.Write(this.ExtraFlags);
    this.Algorithm.Render(writer);
    this.Provider.Render(writer);
    this.Salt.Render(writer);
    this.Key.Render(writer);
    this.Hash.Render(writer);
  }
}
