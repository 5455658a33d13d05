/// <summary>
/// The calculation settings a sheet's substream repeats after its INDEX ([MS-XLS] 2.4.31, 2.4.219, 2.4.86), as the
/// workbook's settings (<see cref="DisplayOptions"/>) keep them: CALCCOUNT the iteration count, REFMODE whether
/// references read A1, DELTA the iteration change.
/// </summary>
internal class WidthRecord : RecordBase2
{
	private ushort count = 100;

	public WidthRecord()
	{
		this.z(0x000C);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = 2;
		accessor.WriteUInt16(offset, this.count);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.count = accessor.ReadUInt16(offset);
	}

	internal override int GetFixedSize()
	{
		return 2;
	}

	public ushort GetValue()
	{
		return this.count;
	}

	public void SetValue(ushort value)
	{
		this.count = value;
	}
}

/// <summary>REFMODE: 1 for A1 references, 0 for R1C1.</summary>
internal class HiddenRecord : RecordBase2
{
	private ushort mode = 1;

	public HiddenRecord()
	{
		this.z(0x000F);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = 2;
		accessor.WriteUInt16(offset, this.mode);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.mode = accessor.ReadUInt16(offset);
	}

	internal override int GetFixedSize()
	{
		return 2;
	}

	public ushort GetValue()
	{
		return this.mode;
	}

	public void SetValue(ushort value)
	{
		this.mode = value;
	}
}

/// <summary>DELTA: the largest change that ends an iteration.</summary>
internal class OpacityRecord : RecordBase2
{
	private double delta = 0.001;

	public OpacityRecord()
	{
		this.z(0x0010);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = 8;
		accessor.WriteDouble(offset, this.delta);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.delta = accessor.ReadDouble(offset);
	}

	internal override int GetFixedSize()
	{
		return 8;
	}

	public double GetValue()
	{
		return this.delta;
	}

	public void SetValue(double value)
	{
		this.delta = value;
	}
}
