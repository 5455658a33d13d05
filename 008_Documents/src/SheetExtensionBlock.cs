/// <summary>
/// Splits one 32-bit word into Flags (bits 0 to 6), IsLocked (bit 7), IsHidden (bit 8) and
/// ExtraBits (bits 9 to 31), then reads an ExtensionPayload. Render packs the word back from the
/// four fields and writes the payload after it.
/// </summary>
internal class SheetExtensionBlock : SizedRecord
{
		[FieldPosition(7)]
		[FieldOrder(4)]
		[FieldId(0)]
		public BitFlag Flags;
		[FieldPosition(1)]
		[FieldId(1)]
		public BitFlag IsLocked;
		[FieldPosition(1)]
		[FieldId(2)]
		public BitFlag IsHidden;
		[FieldId(3)]
		[FieldPosition(23)]
		public UInt32Field ExtraBits;
		[FieldId(4)]
		public ExtensionPayload Extension;
    public SheetExtensionBlock(RecordReader reader) : base(reader)
    {
    }
    public override void ReadBody(RecordReader reader)
    {
      // A word of 0x180 gives Flags 0, IsLocked 1, IsHidden 1 and ExtraBits 0.
      UInt32Field blockData = new UInt32Field(reader);
      byte data1;
      blockData.GetBits(out data1, 0, 7);
      this.Flags = new BitFlag((byte?) data1);
      byte data2;
      blockData.GetBits(out data2, 7, 1);
      this.IsLocked = new BitFlag((byte?) data2);
      byte data3;
      blockData.GetBits(out data3, 8, 1);
      this.IsHidden = new BitFlag((byte?) data3);
      uint data4;
      blockData.GetBits(out data4, 9, 23);
      this.ExtraBits = new UInt32Field(data4);
      this.Extension = new ExtensionPayload(reader);
    }

   public override void Render(RecordStreamWriter writer)
    {
      // All four fields must hold a value, since .Value is read from each.
      UInt32Field key = new UInt32Field(0U);
      key.SetBits(this.Flags.Value().Value, 0, 7);
      key.SetBits(this.IsLocked.Value().Value, 7, 1);
      key.SetBits(this.IsHidden.Value().Value, 8, 1);
      key.SetBits(this.ExtraBits.Value().Value, 9, 23);
      writer.Write(key);
      this.Extension.Render(writer);
    }
}
