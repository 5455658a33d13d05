/// <summary>
/// Holds a fixed record of seven fields: two BitField header fields, RwMic and RwMac as
/// UInt32Field, and ColMic, ColMac and Reserved as BitField. The descriptor table, ReadBody and
/// Render all follow that order. The private setter/getter pairs expose each field to code that
/// works through the descriptors.
/// </summary>
internal class ColorRangeRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public UInt32Field RwMic;

	[FieldId(3uL)]
	public UInt32Field RwMac;

	[FieldId(4uL)]
	public BitField ColMic;

	[FieldId(5uL)]
	public BitField ColMac;

	[FieldId(6uL)]
	public BitField Reserved;

	public ColorRangeRecord()
	{
	}

	public ColorRangeRecord(RecordReader A_0)
		: base(A_0)
	{
	}

	public override void InitializeDefaults()
	{
		// Positions 2 and 3 are declared as typeof(UInt32Field), not BitField. The type given here
		// must agree with the cast in the matching setter, or a value set through the descriptor
		// fails the cast.
		FieldDescriptor[] descriptors = new FieldDescriptor[7]
		{
			new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType)),
			new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize)),
			new FieldDescriptor("rwMic", "rwMic", new int?(2), typeof(UInt32Field), new NotifyEventHandler(SetRwMic), new ComputeDelegate(GetRwMic)),
			new FieldDescriptor("rwMac", "rwMac", new int?(3), typeof(UInt32Field), new NotifyEventHandler(SetRwMac), new ComputeDelegate(GetRwMac)),
			new FieldDescriptor("colMic", "colMic", new int?(4), typeof(BitField), new NotifyEventHandler(SetColMic), new ComputeDelegate(GetColMic)),
			new FieldDescriptor("colMac", "colMac", new int?(5), typeof(BitField), new NotifyEventHandler(SetColMac), new ComputeDelegate(GetColMac)),
			new FieldDescriptor("reserved", "reserved", new int?(6), typeof(BitField), new NotifyEventHandler(SetReserved), new ComputeDelegate(GetReserved))
		};
		SetAnnotations(descriptors);
	}

	public override void ReadBody(RecordReader A_0)
	{
		RecordType = new BitField(A_0);
		RecordSize = new BitField(A_0);
		// RwMic and RwMac are read as UInt32Field here and written as UInt32Field in Render, which
		// keeps both directions on the same layout.
		RwMic = new UInt32Field(A_0);
		RwMac = new UInt32Field(A_0);
		ColMic = new BitField(A_0);
		ColMac = new BitField(A_0);
		Reserved = new BitField(A_0);
	}

	/// <summary>
	/// Must list the fields in the ReadBody order. Write picks its overload from each field's
	/// static type.
	/// </summary>
	public override void Render(RecordStreamWriter A_0)
	{
		A_0.Write(RecordType);
		A_0.Write(RecordSize);
		A_0.Write(RwMic);
		A_0.Write(RwMac);
		A_0.Write(ColMic);
		A_0.Write(ColMac);
		A_0.Write(Reserved);
	}

	private void SetRecordType(object A_0)
	{
		RecordType = (BitField)A_0;
	}

	private object GetRecordType()
	{
		return RecordType;
	}

	private void SetRecordSize(object A_0)
	{
		RecordSize = (BitField)A_0;
	}

	private object GetRecordSize()
	{
		return RecordSize;
	}

	private void SetRwMic(object A_0)
	{
		RwMic = (UInt32Field)A_0;
	}

	private object GetRwMic()
	{
		return RwMic;
	}

	private void SetRwMac(object A_0)
	{
		RwMac = (UInt32Field)A_0;
	}

	private object GetRwMac()
	{
		return RwMac;
	}

	private void SetColMic(object A_0)
	{
		ColMic = (BitField)A_0;
	}

	private object GetColMic()
	{
		return ColMic;
	}

	private void SetColMac(object A_0)
	{
		ColMac = (BitField)A_0;
	}

	private object GetColMac()
	{
		return ColMac;
	}

	private void SetReserved(object A_0)
	{
		Reserved = (BitField)A_0;
	}

	private object GetReserved()
	{
		return Reserved;
	}
}
