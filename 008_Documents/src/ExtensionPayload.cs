/// <summary>
/// Holds a fixed three-part payload: ReadBody takes two 32-bit unsigned fields and then a double
/// from the reader, and Render writes them back in that same order, so the two methods must change
/// together.
/// </summary>
internal class ExtensionPayload : SizedRecord
{
		[FieldId(0)]
		public UInt32Field FirstValue;
		[FieldId(1)]
		public UInt32Field SecondValue;
		[FieldId(2)]
		public DoubleValue Extent;
    public ExtensionPayload(RecordReader reader) : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
      this.FirstValue = new UInt32Field(reader);
      this.SecondValue = new UInt32Field(reader);
      this.Extent = new DoubleValue(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
      writer.Write(this.FirstValue);
      writer.Write(this.SecondValue);
      this.Extent.Render(writer);
    }
}
