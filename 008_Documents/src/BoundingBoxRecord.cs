/// <summary>
/// Holds a fixed-layout record of twelve BitField values: two header fields, then MdTopLeft,
/// MdBottomRight, four coordinates and four unused slots, all read and written in one order.
/// InitializeDefaults registers a descriptor for each field with a name, a position and a
/// setter/getter delegate pair, so generic code can reach any field by index. ReadBody and Render
/// walk the same sequence over a reader or a writer.
/// </summary>
internal class BoundingBoxRecord : BiffRecordSpecification
{
	[FieldId(2uL)]
	public BitField MdTopLeft;

	[FieldId(3uL)]
	public BitField MdBottomRight;

	[FieldId(4uL)]
	public BitField X1;

	[FieldId(5uL)]
	public BitField Unused1;

	[FieldId(6uL)]
	public BitField Y1;

	[FieldId(7uL)]
	public BitField Unused2;

	[FieldId(8uL)]
	public BitField X2;

	[FieldId(9uL)]
	public BitField Unused3;

	[FieldId(10uL)]
	public BitField Y2;

	[FieldId(11uL)]
	public BitField Unused4;

	/// <summary>
	/// Leaves every field null, so ReadBody or direct assignment must fill the fields before
	/// Render, which dereferences each one.
	/// </summary>
	public BoundingBoxRecord()
	{
	}

	public BoundingBoxRecord(RecordReader A_0)
		: base(A_0)
	{
	}

	public override void InitializeDefaults()
	{
		// Positions 0 to 11 must match the FieldId values on the fields and the order used in
		// ReadBody and Render. RecordType and RecordSize take 0 and 1, so MdTopLeft starts at 2.
		// The explicit length 12 must equal the number of entries, or the code will not compile.
		FieldDescriptor[] descriptors = new FieldDescriptor[12]
		{
			new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(SetRecordType), new ComputeDelegate(GetRecordType)),
			new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(SetRecordSize), new ComputeDelegate(GetRecordSize)),
			new FieldDescriptor("mdTopLt", "mdTopLt", new int?(2), typeof(BitField), new NotifyEventHandler(SetMdTopLeft), new ComputeDelegate(GetMdTopLeft)),
			new FieldDescriptor("mdBotRt", "mdBotRt", new int?(3), typeof(BitField), new NotifyEventHandler(SetMdBottomRight), new ComputeDelegate(GetMdBottomRight)),
			new FieldDescriptor("x1", "x1", new int?(4), typeof(BitField), new NotifyEventHandler(SetX1), new ComputeDelegate(GetX1)),
			new FieldDescriptor("unused1", "unused1", new int?(5), typeof(BitField), new NotifyEventHandler(SetUnused1), new ComputeDelegate(GetUnused1)),
			new FieldDescriptor("y1", "y1", new int?(6), typeof(BitField), new NotifyEventHandler(SetY1), new ComputeDelegate(GetY1)),
			new FieldDescriptor("unused2", "unused2", new int?(7), typeof(BitField), new NotifyEventHandler(SetUnused2), new ComputeDelegate(GetUnused2)),
			new FieldDescriptor("x2", "x2", new int?(8), typeof(BitField), new NotifyEventHandler(SetX2), new ComputeDelegate(GetX2)),
			new FieldDescriptor("unused3", "unused3", new int?(9), typeof(BitField), new NotifyEventHandler(SetUnused3), new ComputeDelegate(GetUnused3)),
			new FieldDescriptor("y2", "y2", new int?(10), typeof(BitField), new NotifyEventHandler(SetY2), new ComputeDelegate(GetY2)),
			new FieldDescriptor("unused4", "unused4", new int?(11), typeof(BitField), new NotifyEventHandler(SetUnused4), new ComputeDelegate(GetUnused4))
		};
		// Registration happens only when this override runs, not in either constructor.
		SetAnnotations(descriptors);
	}

	public override void ReadBody(RecordReader A_0)
	{
		// Each new BitField takes its bytes from the reader in turn, so this order is the record
		// layout. Swapping two lines would read each value into the wrong field.
		RecordType = new BitField(A_0);
		RecordSize = new BitField(A_0);
		MdTopLeft = new BitField(A_0);
		MdBottomRight = new BitField(A_0);
		X1 = new BitField(A_0);
		Unused1 = new BitField(A_0);
		Y1 = new BitField(A_0);
		Unused2 = new BitField(A_0);
		X2 = new BitField(A_0);
		Unused3 = new BitField(A_0);
		Y2 = new BitField(A_0);
		Unused4 = new BitField(A_0);
	}

	public override void Render(RecordStreamWriter A_0)
	{
		// Writes in exactly the ReadBody order, so a record that was read is written back in the
		// same layout, unused slots included.
		A_0.Write(RecordType);
		A_0.Write(RecordSize);
		A_0.Write(MdTopLeft);
		A_0.Write(MdBottomRight);
		A_0.Write(X1);
		A_0.Write(Unused1);
		A_0.Write(Y1);
		A_0.Write(Unused2);
		A_0.Write(X2);
		A_0.Write(Unused3);
		A_0.Write(Y2);
		A_0.Write(Unused4);
	}

	/// <summary>
	/// These setter and getter pairs back the delegates in InitializeDefaults. Each setter casts
	/// its object argument, so passing anything other than a BitField or null throws
	/// InvalidCastException.
	/// </summary>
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

	private void SetMdTopLeft(object A_0)
	{
		MdTopLeft = (BitField)A_0;
	}

	private object GetMdTopLeft()
	{
		return MdTopLeft;
	}

	private void SetMdBottomRight(object A_0)
	{
		MdBottomRight = (BitField)A_0;
	}

	private object GetMdBottomRight()
	{
		return MdBottomRight;
	}

	private void SetX1(object A_0)
	{
		X1 = (BitField)A_0;
	}

	private object GetX1()
	{
		return X1;
	}

	private void SetUnused1(object A_0)
	{
		Unused1 = (BitField)A_0;
	}

	private object GetUnused1()
	{
		return Unused1;
	}

	private void SetY1(object A_0)
	{
		Y1 = (BitField)A_0;
	}

	private object GetY1()
	{
		return Y1;
	}

	private void SetUnused2(object A_0)
	{
		Unused2 = (BitField)A_0;
	}

	private object GetUnused2()
	{
		return Unused2;
	}

	private void SetX2(object A_0)
	{
		X2 = (BitField)A_0;
	}

	private object GetX2()
	{
		return X2;
	}

	private void SetUnused3(object A_0)
	{
		Unused3 = (BitField)A_0;
	}

	private object GetUnused3()
	{
		return Unused3;
	}

	private void SetY2(object A_0)
	{
		Y2 = (BitField)A_0;
	}

	private object GetY2()
	{
		return Y2;
	}

	private void SetUnused4(object A_0)
	{
		Unused4 = (BitField)A_0;
	}

	private object GetUnused4()
	{
		return Unused4;
	}
}
