/// <summary>
/// Reads and writes a page setup record of fixed layout: RecordType and RecordSize, five BitField
/// words from iPaperSize to iFitHeight, one word packing twelve flag fields, then iRes, iVRes, two
/// doubles and iCopies. ReadBody unpacks the packed word into separate BitFlag fields, and Render
/// packs them into a fresh word. The bytes written therefore come from the field values, not from
/// the bytes read. InitializeDefaults registers every field by id with a getter and setter. Field
/// order and bit positions must stay identical across ReadBody, Render and the descriptor list.
/// </summary>
internal class PageSetupRecord : BiffRecordSpecification
{
		/// <summary>
		/// iPaperSize, iScale, iPageStart, iFitWidth and iFitHeight are read one after another
		/// right after RecordSize, each as its own BitField.
		/// </summary>
		[FieldId(2)]
		public BitField iPaperSize;
		[FieldId(3)]
		public BitField iScale;
		[FieldId(4)]
		public BitField iPageStart;
		[FieldId(5)]
		public BitField iFitWidth;
		[FieldId(6)]
		public BitField iFitHeight;
		/// <summary>
		/// fLeftToRight through reserved are not stored as separate values in the stream. They are
		/// bit ranges of one word, and FieldPosition gives each width: ten 1-bit flags, then 2
		/// bits, then 4 bits, 16 bits in all.
		/// </summary>
		[FieldPosition(1)]
		[FieldId(7)]
		[FieldOrder(2)]
		public BitFlag fLeftToRight;
		[FieldPosition(1)]
		[FieldId(8)]
		public BitFlag fPortrait;
		[FieldId(9)]
		[FieldPosition(1)]
		public BitFlag fNoPls;
		[FieldPosition(1)]
		[FieldId(10)]
		public BitFlag fNoColor;
		[FieldPosition(1)]
		[FieldId(11)]
		public BitFlag fDraft;
		[FieldPosition(1)]
		[FieldId(12)]
		public BitFlag fNotes;
		[FieldId(13)]
		[FieldPosition(1)]
		public BitFlag fNoOrient;
		[FieldId(14)]
		[FieldPosition(1)]
		public BitFlag fUsePage;
		[FieldPosition(1)]
		[FieldId(15)]
		public BitFlag unused1;
		[FieldPosition(1)]
		[FieldId(16)]
		public BitFlag unused2;
		/// <summary>
		/// iErrors spans bits 10 and 11, so it holds 0 to 3. reserved spans bits 12 to 15 and holds
		/// 0 to 15.
		/// </summary>
		[FieldId(17)]
		[FieldPosition(2)]
		public BitFlag iErrors;
		[FieldId(18)]
		[FieldPosition(4)]
		public BitFlag reserved;
		/// <summary>
		/// iRes and iVRes sit directly after the packed word. Their FieldId values 19 and 20 match
		/// their descriptor ids.
		/// </summary>
		[FieldId(19)]
		public BitField iRes;
		[FieldId(20)]
		public BitField iVRes;
		/// <summary>
		/// numHdr and numFtr are the only DoubleValue fields here. They are read through the
		/// DoubleValue constructor and rendered by their own Render, not through writer.Write.
		/// </summary>
		[FieldId(21)]
		public DoubleValue numHdr;
		[FieldId(22)]
		public DoubleValue numFtr;
		[FieldId(23)]
		public BitField iCopies;
    public PageSetupRecord()
    {
    }
    public PageSetupRecord(RecordReader reader) : base(reader)
    {
    }
  
  public override void InitializeDefaults()
  {
    // There are twenty-four descriptors with ids 0 to 23, in stream order. Entries 7 to 16 carry
    // Index4.One, iErrors carries Index4.Two and reserved carries Index4.Four, matching the bit
    // widths in ReadBody. Only fLeftToRight also carries an ErrorCode. The entry with id 16 is
    // named fEndNotes, and its accessors read and write the unused2 field.
    FieldDescriptor[] members = new FieldDescriptor[24]
    {
      new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof (BitField), new NotifyEventHandler(this.set_RecordType), new ComputeDelegate(this.get_RecordType)),
      new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof (BitField), new NotifyEventHandler(this.set_RecordSize), new ComputeDelegate(this.get_RecordSize)),
      new FieldDescriptor("iPaperSize", "iPaperSize", new int?(2), typeof (BitField), new NotifyEventHandler(this.set_iPaperSize), new ComputeDelegate(this.get_iPaperSize)),
      new FieldDescriptor("iScale", "iScale", new int?(3), typeof (BitField), new NotifyEventHandler(this.set_iScale), new ComputeDelegate(this.get_iScale)),
      new FieldDescriptor("iPageStart", "iPageStart", new int?(4), typeof (BitField), new NotifyEventHandler(this.set_iPageStart), new ComputeDelegate(this.get_iPageStart)),
      new FieldDescriptor("iFitWidth", "iFitWidth", new int?(5), typeof (BitField), new NotifyEventHandler(this.set_iFitWidth), new ComputeDelegate(this.get_iFitWidth)),
      new FieldDescriptor("iFitHeight", "iFitHeight", new int?(6), typeof (BitField), new NotifyEventHandler(this.set_iFitHeight), new ComputeDelegate(this.get_iFitHeight)),
      new FieldDescriptor("fLeftToRight", "fLeftToRight", new int?(7), typeof (BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.U_1_bit_flag), new NotifyEventHandler(this.set_fLeftToRight), new ComputeDelegate(this.get_fLeftToRight)),
      new FieldDescriptor("fPortrait", "fPortrait", new int?(8), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fPortrait), new ComputeDelegate(this.get_fPortrait)),
      new FieldDescriptor("fNoPls", "fNoPls", new int?(9), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fNoPls), new ComputeDelegate(this.get_fNoPls)),
      new FieldDescriptor("fNoColor", "fNoColor", new int?(10), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fNoColor), new ComputeDelegate(this.get_fNoColor)),
      new FieldDescriptor("fDraft", "fDraft", new int?(11), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fDraft), new ComputeDelegate(this.get_fDraft)),
      new FieldDescriptor("fNotes", "fNotes", new int?(12), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fNotes), new ComputeDelegate(this.get_fNotes)),
      new FieldDescriptor("fNoOrient", "fNoOrient", new int?(13), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fNoOrient), new ComputeDelegate(this.get_fNoOrient)),
      new FieldDescriptor("fUsePage", "fUsePage", new int?(14), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fUsePage), new ComputeDelegate(this.get_fUsePage)),
      new FieldDescriptor("unused1", "unused1", new int?(15), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_unused1), new ComputeDelegate(this.get_unused1)),
      new FieldDescriptor("fEndNotes", "fEndNotes", new int?(16), typeof (BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.set_fEndNotes), new ComputeDelegate(this.get_fEndNotes)),
      new FieldDescriptor("iErrors", "iErrors", new int?(17), typeof (BitFlag), new Index4?(Index4.Two), new NotifyEventHandler(this.set_iErrors), new ComputeDelegate(this.get_iErrors)),
      new FieldDescriptor("reserved", "reserved", new int?(18), typeof (BitFlag), new Index4?(Index4.Four), new NotifyEventHandler(this.set_reserved), new ComputeDelegate(this.get_reserved)),
      new FieldDescriptor("iRes", "iRes", new int?(19), typeof (BitField), new NotifyEventHandler(this.set_iRes), new ComputeDelegate(this.get_iRes)),
      new FieldDescriptor("iVRes", "iVRes", new int?(20), typeof (BitField), new NotifyEventHandler(this.set_iVRes), new ComputeDelegate(this.get_iVRes)),
      new FieldDescriptor("numHdr", "numHdr", new int?(21), typeof (DoubleValue), new NotifyEventHandler(this.set_numHdr), new ComputeDelegate(this.get_numHdr)),
      new FieldDescriptor("numFtr", "numFtr", new int?(22), typeof (DoubleValue), new NotifyEventHandler(this.set_numFtr), new ComputeDelegate(this.get_numFtr)),
      new FieldDescriptor("iCopies", "iCopies", new int?(23), typeof (BitField), new NotifyEventHandler(this.set_iCopies), new ComputeDelegate(this.get_iCopies))
    };
    // The whole array is passed at once, and its order matches ids 0 to 23.
    this.SetAnnotations(members);
  }

  /// <summary>
  /// Reads strictly in stream order. The packed flags sit between iFitHeight and iRes, so reading
  /// them at any other point shifts every later field.
  /// </summary>
  public override void ReadBody(RecordReader reader)
  {
    this.RecordType = new BitField(reader);
    this.RecordSize = new BitField(reader);
    this.iPaperSize = new BitField(reader);
    this.iScale = new BitField(reader);
    this.iPageStart = new BitField(reader);
    this.iFitWidth = new BitField(reader);
    this.iFitHeight = new BitField(reader);
    // Bits are taken from low to high: bits 0 to 9 give one flag each, bits 10 and 11 give
    // iErrors, and bits 12 to 15 give reserved. A word of 0x0C03 gives fLeftToRight 1, fPortrait
    // 1, every other 1-bit flag 0, iErrors 3 and reserved 0.
    BitField key1 = new BitField(reader);
    byte data1;
    key1.GetBits(out data1, 0, 1);
    this.fLeftToRight = new BitFlag((byte?) data1);
    byte data2;
    key1.GetBits(out data2, 1, 1);
    this.fPortrait = new BitFlag((byte?) data2);
    byte data3;
    key1.GetBits(out data3, 2, 1);
    this.fNoPls = new BitFlag((byte?) data3);
    byte data4;
    key1.GetBits(out data4, 3, 1);
    this.fNoColor = new BitFlag((byte?) data4);
    byte data5;
    key1.GetBits(out data5, 4, 1);
    this.fDraft = new BitFlag((byte?) data5);
    byte data6;
    key1.GetBits(out data6, 5, 1);
    this.fNotes = new BitFlag((byte?) data6);
    byte data7;
    key1.GetBits(out data7, 6, 1);
    this.fNoOrient = new BitFlag((byte?) data7);
    byte data8;
    key1.GetBits(out data8, 7, 1);
    this.fUsePage = new BitFlag((byte?) data8);
    byte data9;
    key1.GetBits(out data9, 8, 1);
    this.unused1 = new BitFlag((byte?) data9);
    byte data10;
    key1.GetBits(out data10, 9, 1);
    this.unused2 = new BitFlag((byte?) data10);
    byte data11;
    key1.GetBits(out data11, 10, 2);
    this.iErrors = new BitFlag((byte?) data11);
    byte data12;
    key1.GetBits(out data12, 12, 4);
    this.reserved = new BitFlag((byte?) data12);
    // After the packed word come iRes, iVRes, the two doubles and iCopies. Render writes them in
    // this same order.
    this.iRes = new BitField(reader);
    this.iVRes = new BitField(reader);
    this.numHdr = new DoubleValue(reader);
    this.numFtr = new DoubleValue(reader);
    this.iCopies = new BitField(reader);
  }

  public override void Render(RecordStreamWriter writer)
  {
    // The writer's offset is recorded before RecordType is written, so the stored offset is the
    // record's first byte.
    this.SetOffset((ulong) writer.GetOffset());
    writer.Write(this.RecordType);
    writer.Write(this.RecordSize);
    writer.Write(this.iPaperSize);
    writer.Write(this.iScale);
    writer.Write(this.iPageStart);
    writer.Write(this.iFitWidth);
    writer.Write(this.iFitHeight);
    // A zeroed word receives each flag at the same start and width used in ReadBody. Every flag
    // field must hold a value, since .Value is read from each, and one missing value makes the
    // render fail.
    BitField key = new BitField(0);
    key.SetBits(this.fLeftToRight.Value().Value, 0, 1);
    key.SetBits(this.fPortrait.Value().Value, 1, 1);
    key.SetBits(this.fNoPls.Value().Value, 2, 1);
    key.SetBits(this.fNoColor.Value().Value, 3, 1);
    key.SetBits(this.fDraft.Value().Value, 4, 1);
    key.SetBits(this.fNotes.Value().Value, 5, 1);
    key.SetBits(this.fNoOrient.Value().Value, 6, 1);
    key.SetBits(this.fUsePage.Value().Value, 7, 1);
    key.SetBits(this.unused1.Value().Value, 8, 1);
    key.SetBits(this.unused2.Value().Value, 9, 1);
    key.SetBits(this.iErrors.Value().Value, 10, 2);
    key.SetBits(this.reserved.Value().Value, 12, 4);
    // The packed word is written once, after all twelve SetBits calls, in place of the separate
    // flag fields.
    writer.Write(key);
    writer.Write(this.iRes);
    writer.Write(this.iVRes);
    // The doubles render themselves, unlike the BitField words, which go through writer.Write.
    this.numHdr.Render(writer);
    this.numFtr.Render(writer);
    writer.Write(this.iCopies);
  }

  /// <summary>
  /// These accessor pairs are handed to the descriptors in InitializeDefaults. Each setter casts
  /// its argument, so an object of another type throws InvalidCastException.
  /// </summary>
  private void set_RecordType(object value) => this.RecordType = (BitField) value;

  private object get_RecordType() => (object) this.RecordType;

  private void set_RecordSize(object value) => this.RecordSize = (BitField) value;

  private object get_RecordSize() => (object) this.RecordSize;

  private void set_iPaperSize(object value) => this.iPaperSize = (BitField) value;

  private object get_iPaperSize() => (object) this.iPaperSize;

  private void set_iScale(object value) => this.iScale = (BitField) value;

  private object get_iScale() => (object) this.iScale;

  private void set_iPageStart(object value) => this.iPageStart = (BitField) value;

  private object get_iPageStart() => (object) this.iPageStart;

  private void set_iFitWidth(object value) => this.iFitWidth = (BitField) value;

  private object get_iFitWidth() => (object) this.iFitWidth;

  private void set_iFitHeight(object value) => this.iFitHeight = (BitField) value;

  private object get_iFitHeight() => (object) this.iFitHeight;

  private void set_fLeftToRight(object value) => this.fLeftToRight = (BitFlag) value;

  private object get_fLeftToRight() => (object) this.fLeftToRight;

  private void set_fPortrait(object value) => this.fPortrait = (BitFlag) value;

  private object get_fPortrait() => (object) this.fPortrait;

  private void set_fNoPls(object value) => this.fNoPls = (BitFlag) value;

  private object get_fNoPls() => (object) this.fNoPls;

  private void set_fNoColor(object value) => this.fNoColor = (BitFlag) value;

  private object get_fNoColor() => (object) this.fNoColor;

  private void set_fDraft(object value) => this.fDraft = (BitFlag) value;

  private object get_fDraft() => (object) this.fDraft;

  private void set_fNotes(object value) => this.fNotes = (BitFlag) value;

  private object get_fNotes() => (object) this.fNotes;

  private void set_fNoOrient(object value) => this.fNoOrient = (BitFlag) value;

  private object get_fNoOrient() => (object) this.fNoOrient;

  private void set_fUsePage(object value) => this.fUsePage = (BitFlag) value;

  private object get_fUsePage() => (object) this.fUsePage;

  private void set_unused1(object value) => this.unused1 = (BitFlag) value;

  private object get_unused1() => (object) this.unused1;

  /// <summary>
  /// This pair is named for fEndNotes but bound to unused2, so code working by descriptor name
  /// reaches bit 9 of the packed word through fEndNotes.
  /// </summary>
  private void set_fEndNotes(object value) => this.unused2 = (BitFlag) value;

  private object get_fEndNotes() => (object) this.unused2;

  private void set_iErrors(object value) => this.iErrors = (BitFlag) value;

  private object get_iErrors() => (object) this.iErrors;

  private void set_reserved(object value) => this.reserved = (BitFlag) value;

  private object get_reserved() => (object) this.reserved;

  private void set_iRes(object value) => this.iRes = (BitField) value;

  private object get_iRes() => (object) this.iRes;

  private void set_iVRes(object value) => this.iVRes = (BitField) value;

  private object get_iVRes() => (object) this.iVRes;

  private void set_numHdr(object value) => this.numHdr = (DoubleValue) value;

  private object get_numHdr() => (object) this.numHdr;

  private void set_numFtr(object value) => this.numFtr = (DoubleValue) value;

  private object get_numFtr() => (object) this.numFtr;

  private void set_iCopies(object value) => this.iCopies = (BitField) value;

  private object get_iCopies() => (object) this.iCopies;
}
