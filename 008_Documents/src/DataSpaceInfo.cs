/// <summary>
/// Reads a UTF-8 string followed by three 32-bit values, Name, Transform and Tail. Render writes
/// them back in exactly that order, so the two methods must stay in step for the record to
/// round-trip.
/// </summary>
internal class DataSpaceInfo : SizedRecord
{
  [FieldId(0)]
  public Utf8String Descriptor;
  [FieldId(1)]
  public UInt32Field Name;
  [FieldId(2)]
  public UInt32Field Transform;
  [FieldId(3)]
  public UInt32Field Tail;

  public DataSpaceInfo(RecordReader reader)
    : base(reader)
  {
  }

  public override void ReadBody(RecordReader reader)
  {
    this.Descriptor = new Utf8String(reader);
    this.Name = new UInt32Field(reader);
    this.Transform = new UInt32Field(reader);
    this.Tail = new UInt32Field(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    this.Descriptor.Render(writer);
    writer.Write(this.Name);
    writer.Write(this.Transform);
    writer.Write(this.Tail);
  }
}
