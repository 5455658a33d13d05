/// <summary>
/// Parses and serializes one binary record of index-key settings: a record type and size, a 16-bit
/// word of packed flags, three key lengths, up to three fixed-length key strings and a trailing
/// value. Read consumes the stream in a fixed order and Write emits the same fields in that same
/// order, so a field added to one must be added at the matching position in the other. DefineFields
/// publishes the header, flag and length fields by name and index. Each published field gets a
/// getter/setter pair of Access methods through which its value can be read or replaced.
/// </summary>
internal class IndexTagRecord : BiffRecordSpecification
{
	/// <summary>
	/// The FieldId values 2 to 12 match the indexes given to the same fields in DefineFields, and
	/// FieldPosition matches the bit width each flag occupies in the packed word (1 or 5).
	/// </summary>
	[FieldId(2UL)]
	[FieldPosition(1u)]
	[FieldOrder(2u)]
	public BitFlag Column;
	[FieldId(3UL)]
	[FieldPosition(1u)]
	public BitFlag Key1Description;
	[FieldId(4UL)]
	[FieldPosition(1u)]
	public BitFlag Key2Description;
	[FieldId(5UL)]
	[FieldPosition(1u)]
	public BitFlag Key3Description;
	[FieldPosition(1u)]
	[FieldId(6UL)]
	public BitFlag CaseSensitive;
	[FieldPosition(5u)]
	[FieldId(7UL)]
	public BitFlag Order;
	[FieldId(8UL)]
	[FieldPosition(1u)]
	public BitFlag AltMethod;
	[FieldId(9UL)]
	[FieldPosition(5u)]
	public BitFlag Reserved1;
	/// <summary>
	/// Each length gives the character count of the matching KeyNData string; a length of zero
	/// means that key string is absent from the stream.
	/// </summary>
	[FieldId(10UL)]
	public BitFlag Key1Length;
	[FieldId(11UL)]
	public BitFlag Key2Length;
	[FieldId(12UL)]
	public BitFlag Key3Length;
	/// <summary>
	/// A key string stays null unless its length is positive, and it has no descriptor in
	/// DefineFields.
	/// </summary>
	public FixedString Key1Data;
	public FixedString Key2Data;
	public FixedString Key3Data;
	public BitFlag Trailer;

	public IndexTagRecord()
	{
	}

	public IndexTagRecord(RecordReader reader) : base(reader)
	{
	}

	public override void Read(RecordReader reader)
	{
		this.RecordType = new BitField(reader);
		this.RecordSize = new BitField(reader);
		// All eight flag values come out of this one word; GetBits takes a start bit and a width,
		// and the ranges 0..4, 5..9, 10 and 11..15 cover 16 bits without overlap.
		BitField flags = new BitField(reader);
		byte column;
		flags.GetBits(out column, 0, 1);
		this.Column = new BitFlag(new byte?(column));
		byte key1Description;
		flags.GetBits(out key1Description, 1, 1);
		this.Key1Description = new BitFlag(new byte?(key1Description));
		byte key2Description;
		flags.GetBits(out key2Description, 2, 1);
		this.Key2Description = new BitFlag(new byte?(key2Description));
		byte key3Description;
		flags.GetBits(out key3Description, 3, 1);
		this.Key3Description = new BitFlag(new byte?(key3Description));
		byte caseSensitive;
		flags.GetBits(out caseSensitive, 4, 1);
		this.CaseSensitive = new BitFlag(new byte?(caseSensitive));
		byte order;
		// Five-bit value in bits 5 to 9: for a word 0x461, shifting right by 5 gives 0x23 and
		// masking to five bits leaves 3, while bit 0 gives Column 1 and bit 10 gives AltMethod 1.
		flags.GetBits(out order, 5, 5);
		this.Order = new BitFlag(new byte?(order));
		byte altMethod;
		flags.GetBits(out altMethod, 10, 1);
		this.AltMethod = new BitFlag(new byte?(altMethod));
		byte reserved1;
		flags.GetBits(out reserved1, 11, 5);
		this.Reserved1 = new BitFlag(new byte?(reserved1));
		this.Key1Length = new BitFlag(reader);
		this.Key2Length = new BitFlag(reader);
		this.Key3Length = new BitFlag(reader);
		// All three lengths are read before any key string, so the strings follow one another in
		// key order after the length block, and a zero length consumes no bytes.
		byte? key1Length = this.Key1Length.Value();
		if (key1Length.HasValue && key1Length.Value > 0)
		{
			this.Key1Data = new FixedString(reader, (ulong)key1Length.Value);
		}
		byte? key2Length = this.Key2Length.Value();
		if (key2Length.HasValue && key2Length.Value > 0)
		{
			this.Key2Data = new FixedString(reader, (ulong)key2Length.Value);
		}
		byte? key3Length = this.Key3Length.Value();
		if (key3Length.HasValue && key3Length.Value > 0)
		{
			this.Key3Data = new FixedString(reader, (ulong)key3Length.Value);
		}
		// Trailer is read after whatever key strings were present, so its offset in the stream
		// shifts with the three lengths.
		this.Trailer = new BitFlag(reader);
	}

	/// <summary>
	/// Writes in the order Read consumes, rebuilding the flags word from the individual flag fields
	/// rather than keeping the word that was read.
	/// </summary>
	public override void Write(RecordStreamWriter writer)
	{
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		BitField flags = new BitField(0);
		// Each flag must hold a value: calling Value on an empty nullable throws
		// InvalidOperationException, so every flag field has to be assigned before Write.
		flags.SetBits(this.Column.Value().Value, 0, 1);
		flags.SetBits(this.Key1Description.Value().Value, 1, 1);
		flags.SetBits(this.Key2Description.Value().Value, 2, 1);
		flags.SetBits(this.Key3Description.Value().Value, 3, 1);
		flags.SetBits(this.CaseSensitive.Value().Value, 4, 1);
		flags.SetBits(this.Order.Value().Value, 5, 5);
		flags.SetBits(this.AltMethod.Value().Value, 10, 1);
		flags.SetBits(this.Reserved1.Value().Value, 11, 5);
		// Written as a single value in the slot between RecordSize and the lengths, matching where
		// Read expects it.
		writer.Write(flags);
		writer.Write(this.Key1Length);
		writer.Write(this.Key2Length);
		writer.Write(this.Key3Length);
		byte? key1Length = this.Key1Length.Value();
		// A key string is emitted only when its length is positive and the string object exists;
		// the length itself is always written above.
		if (key1Length.HasValue && key1Length.Value > 0 && this.Key1Data != null)
		{
			this.Key1Data.Render(writer);
		}
		byte? key2Length = this.Key2Length.Value();
		if (key2Length.HasValue && key2Length.Value > 0 && this.Key2Data != null)
		{
			this.Key2Data.Render(writer);
		}
		byte? key3Length = this.Key3Length.Value();
		if (key3Length.HasValue && key3Length.Value > 0 && this.Key3Data != null)
		{
			this.Key3Data.Render(writer);
		}
		// Trailer goes last, after any key strings, mirroring the end of Read.
		writer.Write(this.Trailer);
	}

	/// <summary>
	/// Builds 13 descriptors, indexes 0 to 12, covering the header, the eight flags and the three
	/// lengths; the key strings and Trailer are not described, then SetAnnotations receives the
	/// whole array.
	/// </summary>
	public override void DefineFields()
	{
		FieldDescriptor[] fields = new FieldDescriptor[13];
		fields[0] = new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType));
		fields[1] = new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize));
		// Index4 gives the bit width of the flag (One here, Five for iOrder and reserved1); only
		// fCol also carries ErrorCode.Normal.
		fields[2] = new FieldDescriptor("fCol", "fCol", new int?(2), typeof(BitFlag), new Index4?(Index4.One), new ErrorCode?(ErrorCode.Normal), new NotifyEventHandler(this.AccessColumn), new ComputeDelegate(this.AccessColumn));
		fields[3] = new FieldDescriptor("fKey1Dsc", "fKey1Dsc", new int?(3), typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.AccessKey1Description), new ComputeDelegate(this.AccessKey1Description));
		fields[4] = new FieldDescriptor("fKey2Dsc", "fKey2Dsc", new int?(4), typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.AccessKey2Description), new ComputeDelegate(this.AccessKey2Description));
		fields[5] = new FieldDescriptor("fKey3Dsc", "fKey3Dsc", new int?(5), typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.AccessKey3Description), new ComputeDelegate(this.AccessKey3Description));
		fields[6] = new FieldDescriptor("fCaseSensitive", "fCaseSensitive", new int?(6), typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.AccessCaseSensitive), new ComputeDelegate(this.AccessCaseSensitive));
		fields[7] = new FieldDescriptor("iOrder", "iOrder", new int?(7), typeof(BitFlag), new Index4?(Index4.Five), new NotifyEventHandler(this.AccessOrder), new ComputeDelegate(this.AccessOrder));
		fields[8] = new FieldDescriptor("fAltMethod", "fAltMethod", new int?(8), typeof(BitFlag), new Index4?(Index4.One), new NotifyEventHandler(this.AccessAltMethod), new ComputeDelegate(this.AccessAltMethod));
		fields[9] = new FieldDescriptor("reserved1", "reserved1", new int?(9), typeof(BitFlag), new Index4?(Index4.Five), new NotifyEventHandler(this.AccessReserved1), new ComputeDelegate(this.AccessReserved1));
		// Length descriptors carry no width, like the header fields, since each is read from the
		// stream as its own value rather than from the flags word.
		fields[10] = new FieldDescriptor("cchKey1", "cchKey1", new int?(10), typeof(BitFlag), new NotifyEventHandler(this.AccessKey1Length), new ComputeDelegate(this.AccessKey1Length));
		fields[11] = new FieldDescriptor("cchKey2", "cchKey2", new int?(11), typeof(BitFlag), new NotifyEventHandler(this.AccessKey2Length), new ComputeDelegate(this.AccessKey2Length));
		fields[12] = new FieldDescriptor("cchKey3", "cchKey3", new int?(12), typeof(BitFlag), new NotifyEventHandler(this.AccessKey3Length), new ComputeDelegate(this.AccessKey3Length));
		this.SetAnnotations(fields);
	}

	/// <summary>
	/// Each Access pair is handed to a descriptor as its setter and getter; the setter casts the
	/// incoming object, so passing a value of another type throws InvalidCastException.
	/// </summary>
	private void AccessRecordType(object value)
	{
		this.RecordType = (BitField)value;
	}

	private object AccessRecordType()
	{
		return this.RecordType;
	}

	private void AccessRecordSize(object value)
	{
		this.RecordSize = (BitField)value;
	}

	private object AccessRecordSize()
	{
		return this.RecordSize;
	}

	private void AccessColumn(object value)
	{
		this.Column = (BitFlag)value;
	}

	private object AccessColumn()
	{
		return this.Column;
	}

	private void AccessKey1Description(object value)
	{
		this.Key1Description = (BitFlag)value;
	}

	private object AccessKey1Description()
	{
		return this.Key1Description;
	}

	private void AccessKey2Description(object value)
	{
		this.Key2Description = (BitFlag)value;
	}

	private object AccessKey2Description()
	{
		return this.Key2Description;
	}

	private void AccessKey3Description(object value)
	{
		this.Key3Description = (BitFlag)value;
	}

	private object AccessKey3Description()
	{
		return this.Key3Description;
	}

	private void AccessCaseSensitive(object value)
	{
		this.CaseSensitive = (BitFlag)value;
	}

	private object AccessCaseSensitive()
	{
		return this.CaseSensitive;
	}

	private void AccessOrder(object value)
	{
		this.Order = (BitFlag)value;
	}

	private object AccessOrder()
	{
		return this.Order;
	}

	private void AccessAltMethod(object value)
	{
		this.AltMethod = (BitFlag)value;
	}

	private object AccessAltMethod()
	{
		return this.AltMethod;
	}

	private void AccessReserved1(object value)
	{
		this.Reserved1 = (BitFlag)value;
	}

	private object AccessReserved1()
	{
		return this.Reserved1;
	}

	private void AccessKey1Length(object value)
	{
		this.Key1Length = (BitFlag)value;
	}

	private object AccessKey1Length()
	{
		return this.Key1Length;
	}

	private void AccessKey2Length(object value)
	{
		this.Key2Length = (BitFlag)value;
	}

	private object AccessKey2Length()
	{
		return this.Key2Length;
	}

	private void AccessKey3Length(object value)
	{
		this.Key3Length = (BitFlag)value;
	}

	private object AccessKey3Length()
	{
		return this.Key3Length;
	}
}
