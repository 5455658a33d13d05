/// <summary>
/// Reads and writes a binary record that holds RecordType, RecordSize, an FrtHeader2, a 32-bit
/// checksum and a 16-bit flags word. Four ShortValue corner coordinates, four mode fields, four
/// doubles and a final reserved field follow. ReadBody unpacks the flags word into UnusedFlags (bit
/// 0) and Reserved1 (bits 1 to 15), and Render repacks the two into a fresh word. Both methods walk
/// the fields in the same sequence. InitializeDefaults registers one descriptor per field listed
/// there, indexed like its FieldId, so the fields can be reached by index.
/// </summary>
internal class PositionedShapeRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public FrtHeader2 FrtHeader;

	[FieldId(3uL)]
	public UInt32Field CheckSum;

	/// <summary>
	/// FieldPosition 1 here and 15 on Reserved1 match the bit counts in ReadBody and Render and the
	/// Index4 widths in InitializeDefaults. Since 1 + 15 = 16 fills the flags word, all these
	/// places must change together.
	/// </summary>
	[FieldPosition(1u)]
	[FieldOrder(2u)]
	[FieldId(4uL)]
	public BitFlag UnusedFlags;

	public BitFlag ReservedFlags;

	[FieldPosition(15u)]
	[FieldId(5uL)]
	public BitField Reserved1;

	/// <summary>
	/// The corner coordinates come straight after the flags word and before the mode fields.
	/// FieldIds 6 to 9 and descriptor slots 6 to 9 follow the same order.
	/// </summary>
	[FieldId(6uL)]
	public ShortValue XTopLeft;

	[FieldId(7uL)]
	public ShortValue YTopLeft;

	[FieldId(8uL)]
	public ShortValue XBottomRight;

	[FieldId(9uL)]
	public ShortValue YBottomRight;

	[FieldId(10uL)]
	public BitField WXMode;

	[FieldId(11uL)]
	public BitField WYMode;

	[FieldId(12uL)]
	public BitField WWidthMode;

	[FieldId(13uL)]
	public BitField WHeightMode;

	/// <summary>
	/// As in ReadBody, the doubles are built from the reader and written with their own Render
	/// method rather than writer.Write.
	/// </summary>
	[FieldId(14uL)]
	public DoubleValue X;

	[FieldId(15uL)]
	public DoubleValue Y;

	[FieldId(16uL)]
	public DoubleValue Dx;

	[FieldId(17uL)]
	public DoubleValue Dy;

	[FieldId(18uL)]
	public BitField Reserved2;

	public PositionedShapeRecord()
	{
	}

	public PositionedShapeRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void InitializeDefaults()
	{
		// Nineteen slots, indexed like the FieldIds: 0 and 1 for the inherited type and size, and
		// 2 to 18 for the fields declared here.
		FieldDescriptor[] array = new FieldDescriptor[19];
		array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), this.SetRecordTypeValue, this.GetRecordTypeValue);
		array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), this.SetRecordSizeValue, this.GetRecordSizeValue);
		array[2] = new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), this.SetFrtHeaderValue, this.GetFrtHeaderValue);
		array[3] = new FieldDescriptor("dwCheckSum", "dwCheckSum", 3, typeof(UInt32Field), this.SetCheckSumValue, this.GetCheckSumValue);
		array[4] = new FieldDescriptor("unused", "unused", 4, typeof(BitFlag), Index4.One, ErrorCode.d, this.SetUnusedFlagsValue, this.GetUnusedFlagsValue);
		array[5] = new FieldDescriptor("reserved1", "reserved1", 5, typeof(BitField), Index4.Fifteen, this.SetReserved1Value, this.GetReserved1Value);
		array[6] = new FieldDescriptor("xTL", "xTL", 6, typeof(ShortValue), this.SetXTopLeftValue, this.GetXTopLeftValue);
		array[7] = new FieldDescriptor("yTL", "yTL", 7, typeof(ShortValue), this.SetYTopLeftValue, this.GetYTopLeftValue);
		array[8] = new FieldDescriptor("xBR", "xBR", 8, typeof(ShortValue), this.SetXBottomRightValue, this.GetXBottomRightValue);
		array[9] = new FieldDescriptor("yBR", "yBR", 9, typeof(ShortValue), this.SetYBottomRightValue, this.GetYBottomRightValue);
		array[10] = new FieldDescriptor("wXMode", "wXMode", 10, typeof(BitField), this.SetWXModeValue, this.GetWXModeValue);
		array[11] = new FieldDescriptor("wYMode", "wYMode", 11, typeof(BitField), this.SetWYModeValue, this.GetWYModeValue);
		array[12] = new FieldDescriptor("wWidthMode", "wWidthMode", 12, typeof(BitField), this.SetWWidthModeValue, this.GetWWidthModeValue);
		array[13] = new FieldDescriptor("wHeightMode", "wHeightMode", 13, typeof(BitField), this.SetWHeightModeValue, this.GetWHeightModeValue);
		array[14] = new FieldDescriptor("x", "x", 14, typeof(DoubleValue), this.SetXValue, this.GetXValue);
		array[15] = new FieldDescriptor("y", "y", 15, typeof(DoubleValue), this.SetYValue, this.GetYValue);
		array[16] = new FieldDescriptor("dx", "dx", 16, typeof(DoubleValue), this.SetDxValue, this.GetDxValue);
		array[17] = new FieldDescriptor("dy", "dy", 17, typeof(DoubleValue), this.SetDyValue, this.GetDyValue);
		array[18] = new FieldDescriptor("reserved2", "reserved2", 18, typeof(BitField), this.SetReserved2Value, this.GetReserved2Value);
		SetAnnotations(array);
	}

	/// <summary>
	/// Each constructor consumes its bytes from the reader in turn, so the statement order is the
	/// stream layout.
	/// </summary>
	public override void ReadBody(RecordReader reader)
	{
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		FrtHeader = new FrtHeader2(reader);
		CheckSum = new UInt32Field(reader);
		// One word holds both flag parts, so it is read once and split.
		BitField flags = new BitField(reader);
		byte unused = default(byte);
		flags.GetBits(out unused, 0, 1);
		UnusedFlags = new BitFlag(unused);
		ushort reserved = default(ushort);
		// Reserved1 takes the 15 bits after bit 0, which needs a ushort rather than a byte.
		flags.GetBits(out reserved, 1, 15);
		Reserved1 = new BitField(reserved);
		// The corners are read as ShortValue, while the positions and sizes further down are
		// doubles.
		XTopLeft = new ShortValue(reader);
		YTopLeft = new ShortValue(reader);
		XBottomRight = new ShortValue(reader);
		YBottomRight = new ShortValue(reader);
		WXMode = new BitField(reader);
		WYMode = new BitField(reader);
		WWidthMode = new BitField(reader);
		WHeightMode = new BitField(reader);
		X = new DoubleValue(reader);
		Y = new DoubleValue(reader);
		Dx = new DoubleValue(reader);
		Dy = new DoubleValue(reader);
		Reserved2 = new BitField(reader);
	}

	/// <summary>
	/// Mirrors ReadBody field for field. The offset is stored before the first write, so it marks
	/// where the record starts in the writer.
	/// </summary>
	public override void Render(RecordStreamWriter writer)
	{
		SetOffset((ulong)writer.GetOffset());
		writer.Write(RecordType);
		writer.Write(RecordSize);
		FrtHeader.Render(writer);
		writer.Write(CheckSum);
		// The word starts at 0 and the two ranges do not overlap, so each SetBits fills only its
		// own bits.
		BitField flags = new BitField(0);
		flags.SetBits(UnusedFlags.a().Value, 0, 1);
		// This throws InvalidOperationException if Reserved1.Value() has no value, leaving the
		// record written only up to the checksum.
		flags.SetBits((uint)Reserved1.Value().Value, 1, 15);
		writer.Write(flags);
		writer.Write(XTopLeft);
		writer.Write(YTopLeft);
		writer.Write(XBottomRight);
		writer.Write(YBottomRight);
		writer.Write(WXMode);
		writer.Write(WYMode);
		writer.Write(WWidthMode);
		writer.Write(WHeightMode);
		X.Render(writer);
		Y.Render(writer);
		Dx.Render(writer);
		Dy.Render(writer);
		writer.Write(Reserved2);
	}

	/// <summary>
	/// The setters cast the boxed value to the field's type and throw InvalidCastException for
	/// anything else. The getters return the stored field.
	/// </summary>
	private void SetRecordTypeValue(object value)
	{
		RecordType = (BitField)value;
	}

	private object GetRecordTypeValue()
	{
		return RecordType;
	}

	private void SetRecordSizeValue(object value)
	{
		RecordSize = (BitField)value;
	}

	private object GetRecordSizeValue()
	{
		return RecordSize;
	}

	private void SetFrtHeaderValue(object value)
	{
		FrtHeader = (FrtHeader2)value;
	}

	private object GetFrtHeaderValue()
	{
		return FrtHeader;
	}

	private void SetCheckSumValue(object value)
	{
		CheckSum = (UInt32Field)value;
	}

	private object GetCheckSumValue()
	{
		return CheckSum;
	}

	private void SetUnusedFlagsValue(object value)
	{
		UnusedFlags = (BitFlag)value;
	}

	private object GetUnusedFlagsValue()
	{
		return UnusedFlags;
	}

	private void SetReserved1Value(object value)
	{
		Reserved1 = (BitField)value;
	}

	private object GetReserved1Value()
	{
		return Reserved1;
	}

	private void SetXTopLeftValue(object value)
	{
		XTopLeft = (ShortValue)value;
	}

	private object GetXTopLeftValue()
	{
		return XTopLeft;
	}

	private void SetYTopLeftValue(object value)
	{
		YTopLeft = (ShortValue)value;
	}

	private object GetYTopLeftValue()
	{
		return YTopLeft;
	}

	private void SetXBottomRightValue(object value)
	{
		XBottomRight = (ShortValue)value;
	}

	private object GetXBottomRightValue()
	{
		return XBottomRight;
	}

	private void SetYBottomRightValue(object value)
	{
		YBottomRight = (ShortValue)value;
	}

	private object GetYBottomRightValue()
	{
		return YBottomRight;
	}

	private void SetWXModeValue(object value)
	{
		WXMode = (BitField)value;
	}

	private object GetWXModeValue()
	{
		return WXMode;
	}

	private void SetWYModeValue(object value)
	{
		WYMode = (BitField)value;
	}

	private object GetWYModeValue()
	{
		return WYMode;
	}

	private void SetWWidthModeValue(object value)
	{
		WWidthMode = (BitField)value;
	}

	private object GetWWidthModeValue()
	{
		return WWidthMode;
	}

	private void SetWHeightModeValue(object value)
	{
		WHeightMode = (BitField)value;
	}

	private object GetWHeightModeValue()
	{
		return WHeightMode;
	}

	private void SetXValue(object value)
	{
		X = (DoubleValue)value;
	}

	private object GetXValue()
	{
		return X;
	}

	private void SetYValue(object value)
	{
		Y = (DoubleValue)value;
	}

	private object GetYValue()
	{
		return Y;
	}

	private void SetDxValue(object value)
	{
		Dx = (DoubleValue)value;
	}

	private object GetDxValue()
	{
		return Dx;
	}

	private void SetDyValue(object value)
	{
		Dy = (DoubleValue)value;
	}

	private object GetDyValue()
	{
		return Dy;
	}

	private void SetReserved2Value(object value)
	{
		Reserved2 = (BitField)value;
	}

	private object GetReserved2Value()
	{
		return Reserved2;
	}
}
