/// <summary>
/// Reads and writes one fixed-order binary record. In stream order it holds the inherited
/// RecordType and RecordSize fields, an FrtHeader2, a 32-bit checksum, one 16-bit flags word, four
/// mode fields, four doubles and a final reserved field. ReadBody and Render visit the fields in
/// the same sequence, so the two must stay in step. The flags word is never kept as such: ReadBody
/// splits it into UnusedFlags, AutoLayoutType and Reserved1, and Render packs those three back into
/// a fresh word. InitializeDefaults registers setter and getter delegates for every field under the
/// same index as its FieldId.
/// </summary>
internal class AutoLayoutShapeRecord : BiffRecordSpecification
{
	/// <summary>
	/// FieldIds start at 2 because slots 0 and 1 belong to RecordType and RecordSize, as the
	/// descriptors in InitializeDefaults show.
	/// </summary>
	[FieldId(2uL)]
	public FrtHeader2 FrtHeader;

	[FieldId(3uL)]
	public UInt32Field CheckSum;

	/// <summary>
	/// The FieldPosition values 1, 4 and 11 equal the bit counts ReadBody and Render use for the
	/// three flag parts and the Index4 widths in InitializeDefaults. 1 + 4 + 11 = 16 fills the
	/// flags word, so these places must change together.
	/// </summary>
	[FieldOrder(2u)]
	[FieldPosition(1u)]
	[FieldId(4uL)]
	public BitFlag UnusedFlags;

	[FieldId(5uL)]
	[FieldPosition(4u)]
	public BitFlag AutoLayoutType;

	[FieldPosition(11u)]
	[FieldId(6uL)]
	public BitField Reserved1;

	[FieldId(7uL)]
	public BitField WXMode;

	[FieldId(8uL)]
	public BitField WYMode;

	[FieldId(9uL)]
	public BitField WWidthMode;

	[FieldId(10uL)]
	public BitField WHeightMode;

	/// <summary>
	/// The doubles are built from the reader and written through their own Render methods rather
	/// than writer.Write.
	/// </summary>
	[FieldId(11uL)]
	public DoubleValue X;

	[FieldId(12uL)]
	public DoubleValue Y;

	[FieldId(13uL)]
	public DoubleValue Dx;

	[FieldId(14uL)]
	public DoubleValue Dy;

	[FieldId(15uL)]
	public BitField Reserved2;

	public AutoLayoutShapeRecord()
	{
	}

	public AutoLayoutShapeRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void InitializeDefaults()
	{
		// Sixteen slots, each index matching the FieldId it describes. A new field needs a slot,
		// an id and matching steps in ReadBody and Render.
		FieldDescriptor[] array = new FieldDescriptor[16];
		array[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), this.SetRecordTypeValue, this.GetRecordTypeValue);
		array[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), this.SetRecordSizeValue, this.GetRecordSizeValue);
		array[2] = new FieldDescriptor("frtHeader", "frtHeader", 2, typeof(FrtHeader2), this.SetFrtHeaderValue, this.GetFrtHeaderValue);
		array[3] = new FieldDescriptor("dwCheckSum", "dwCheckSum", 3, typeof(UInt32Field), this.SetCheckSumValue, this.GetCheckSumValue);
		array[4] = new FieldDescriptor("unused", "unused", 4, typeof(BitFlag), Index4.One, ErrorCode.d, this.SetUnusedFlagsValue, this.GetUnusedFlagsValue);
		array[5] = new FieldDescriptor("autolayouttype", "autolayouttype", 5, typeof(BitFlag), Index4.Four, this.SetAutoLayoutTypeValue, this.GetAutoLayoutTypeValue);
		array[6] = new FieldDescriptor("reserved1", "reserved1", 6, typeof(BitField), Index4.Eleven, this.SetReserved1Value, this.GetReserved1Value);
		array[7] = new FieldDescriptor("wXMode", "wXMode", 7, typeof(BitField), this.SetWXModeValue, this.GetWXModeValue);
		array[8] = new FieldDescriptor("wYMode", "wYMode", 8, typeof(BitField), this.SetWYModeValue, this.GetWYModeValue);
		array[9] = new FieldDescriptor("wWidthMode", "wWidthMode", 9, typeof(BitField), this.SetWWidthModeValue, this.GetWWidthModeValue);
		array[10] = new FieldDescriptor("wHeightMode", "wHeightMode", 10, typeof(BitField), this.SetWHeightModeValue, this.GetWHeightModeValue);
		array[11] = new FieldDescriptor("x", "x", 11, typeof(DoubleValue), this.SetXValue, this.GetXValue);
		array[12] = new FieldDescriptor("y", "y", 12, typeof(DoubleValue), this.SetYValue, this.GetYValue);
		array[13] = new FieldDescriptor("dx", "dx", 13, typeof(DoubleValue), this.SetDxValue, this.GetDxValue);
		array[14] = new FieldDescriptor("dy", "dy", 14, typeof(DoubleValue), this.SetDyValue, this.GetDyValue);
		array[15] = new FieldDescriptor("reserved2", "reserved2", 15, typeof(BitField), this.SetReserved2Value, this.GetReserved2Value);
		SetAnnotations(array);
	}

	/// <summary>
	/// Each constructor consumes its bytes from the reader in turn, so reordering these lines
	/// shifts every later field.
	/// </summary>
	public override void ReadBody(RecordReader reader)
	{
		RecordType = new BitField(reader);
		RecordSize = new BitField(reader);
		FrtHeader = new FrtHeader2(reader);
		CheckSum = new UInt32Field(reader);
		// All three flag parts share this one word, so it is read once and then split.
		BitField flags = new BitField(reader);
		byte unused = default(byte);
		// Bit 0 goes to UnusedFlags, bits 1 to 4 to AutoLayoutType and bits 5 to 15 to Reserved1.
		// The ranges do not overlap.
		flags.GetBits(out unused, 0, 1);
		UnusedFlags = new BitFlag(unused);
		byte layoutType = default(byte);
		flags.GetBits(out layoutType, 1, 4);
		AutoLayoutType = new BitFlag(layoutType);
		ushort reserved = default(ushort);
		// Eleven bits do not fit in a byte, so this part goes through a ushort.
		flags.GetBits(out reserved, 5, 11);
		Reserved1 = new BitField(reserved);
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

	public override void Render(RecordStreamWriter writer)
	{
		SetOffset((ulong)writer.GetOffset());
		writer.Write(RecordType);
		writer.Write(RecordSize);
		FrtHeader.Render(writer);
		writer.Write(CheckSum);
		// Starting from 0 keeps unset bits clear, and because the three ranges are disjoint the
		// order of the SetBits calls does not matter.
		BitField flags = new BitField(0);
		flags.SetBits(UnusedFlags.a().Value, 0, 1);
		flags.SetBits(AutoLayoutType.a().Value, 1, 4);
		// If Reserved1.Value() has no value, reading .Value throws InvalidOperationException and
		// nothing after the checksum is written.
		flags.SetBits((uint)Reserved1.Value().Value, 5, 11);
		writer.Write(flags);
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
	/// Each setter casts the boxed value to its field's type, so any other type throws
	/// InvalidCastException. The getters return the field as stored.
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

	private void SetAutoLayoutTypeValue(object value)
	{
		AutoLayoutType = (BitFlag)value;
	}

	private object GetAutoLayoutTypeValue()
	{
		return AutoLayoutType;
	}

	private void SetReserved1Value(object value)
	{
		Reserved1 = (BitField)value;
	}

	private object GetReserved1Value()
	{
		return Reserved1;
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
