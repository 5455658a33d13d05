/// <summary>
/// Reads and writes one record of fixed layout: RecordType and RecordSize, an FrtHeader2 header,
/// the cb value, a 32-bit word packing icvPlain and reserved, and a trailing SheetExtensionBlock.
/// ReadBody and Render walk the same sequence. Render rebuilds the packed word from its two parts
/// rather than keeping the bytes that were read. InitializeDefaults lists each field by id with a
/// typed getter and setter. A change to field order must be made in ReadBody, Render and the
/// descriptor list alike.
/// </summary>
internal class FileProtectionRecord : BiffRecordSpecification
{
		[FieldId(2)]
		public FrtHeader2 frtHeader;
		[FieldId(3)]
		public UInt32Field cb;
		[FieldPosition(7)]
		[FieldOrder(4)]
		[FieldId(4)]
		public BitFlag icvPlain;
		[FieldId(5)]
		[FieldPosition(25)]
		public UInt32Field reserved;
		[FieldId(6)]
		public SheetExtensionBlock sheetExtOptional;
    public FileProtectionRecord()
    {
    }
    public FileProtectionRecord(RecordReader reader) : base(reader)
    {
    }

    public override void InitializeDefaults()
    {
      // Ids 0 to 6 follow the stream order. The icvPlain entry carries Index4.Seven and
      // ErrorCode.U_7_bit_flags, and reserved carries Index4.Twentyfive, matching the bit widths
      // that ReadBody splits out.
      FieldDescriptor[] members = new FieldDescriptor[7]
      {
        new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof (BitField), new NotifyEventHandler(this.set_RecordType), new ComputeDelegate(this.get_RecordType)),
        new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof (BitField), new NotifyEventHandler(this.set_RecordSize), new ComputeDelegate(this.get_RecordSize)),
        new FieldDescriptor("frtHeader", "frtHeader", new int?(2), typeof (FrtHeader2), new NotifyEventHandler(this.set_frtHeader), new ComputeDelegate(this.get_frtHeader)),
        new FieldDescriptor("cb", "cb", new int?(3), typeof (UInt32Field), new NotifyEventHandler(this.set_cb), new ComputeDelegate(this.get_cb)),
        new FieldDescriptor("icvPlain", "icvPlain", new int?(4), typeof (BitFlag), new Index4?(Index4.Seven), new ErrorCode?(ErrorCode.U_7_bit_flags), new NotifyEventHandler(this.set_icvPlain), new ComputeDelegate(this.get_icvPlain)),
        new FieldDescriptor("reserved", "reserved", new int?(5), typeof (UInt32Field), new Index4?(Index4.Twentyfive), new NotifyEventHandler(this.set_reserved), new ComputeDelegate(this.get_reserved)),
        new FieldDescriptor("sheetExtOptional", "sheetExtOptional", new int?(6), typeof (SheetExtensionBlock), new NotifyEventHandler(this.set_sheetExtOptional), new ComputeDelegate(this.get_sheetExtOptional))
      };
      this.SetAnnotations(members);
    }

    public override void ReadBody(RecordReader reader)
    {
      this.RecordType = new BitField(reader);
      this.RecordSize = new BitField(reader);
      this.frtHeader = new FrtHeader2(reader);
      this.cb = new UInt32Field(reader);
      // One 32-bit word is split: bits 0 to 6 become icvPlain, and bits 7 to 31 become reserved.
      // For a word of 0x85, icvPlain is 5 and reserved is 1.
      UInt32Field blockData = new UInt32Field(reader);
      byte data1;
      blockData.GetBits(out data1, 0, 7);
      this.icvPlain = new BitFlag((byte?) data1);
      uint data2;
      blockData.GetBits(out data2, 7, 25);
      this.reserved = new UInt32Field(data2);
      this.sheetExtOptional = new SheetExtensionBlock(reader);
    }

    public override void Render(RecordStreamWriter writer)
    {
      writer.Write(this.RecordType);
      writer.Write(this.RecordSize);
      this.frtHeader.Render(writer);
      writer.Write(this.cb);
      // The word starts at zero and each part is set into its own bit range. Both icvPlain and
      // reserved must hold a value here, or reading .Value fails.
      UInt32Field key = new UInt32Field(0U);
      key.SetBits(this.icvPlain.Value().Value, 0, 7);
      key.SetBits(this.reserved.Value().Value, 7, 25);
      writer.Write(key);
      this.sheetExtOptional.Render(writer);
    }

  /// <summary>
  /// These accessor pairs are bound in InitializeDefaults. Each setter casts its argument, so
  /// passing an object of another type throws InvalidCastException.
  /// </summary>
  private void set_RecordType(object value) => this.RecordType = (BitField) value;

  private object get_RecordType() => (object) this.RecordType;

  private void set_RecordSize(object value) => this.RecordSize = (BitField) value;

  private object get_RecordSize() => (object) this.RecordSize;

  private void set_frtHeader(object value) => this.frtHeader = (FrtHeader2) value;

  private object get_frtHeader() => (object) this.frtHeader;

  private void set_cb(object value) => this.cb = (UInt32Field) value;

  private object get_cb() => (object) this.cb;

  private void set_icvPlain(object value) => this.icvPlain = (BitFlag) value;

  private object get_icvPlain() => (object) this.icvPlain;

  private void set_reserved(object value) => this.reserved = (UInt32Field) value;

  private object get_reserved() => (object) this.reserved;

  private void set_sheetExtOptional(object value) => this.sheetExtOptional = (SheetExtensionBlock) value;

  private object get_sheetExtOptional() => (object) this.sheetExtOptional;
}
