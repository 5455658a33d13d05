/// <summary>
/// Holds one 16-bit counter that every constructor starts at 1 before passing 95 to z. WriteFields
/// stores it as two bytes at the given offset and sets dataSize to 2, ReadFields reads those same
/// two bytes back, and both size methods report that fixed 2.
/// </summary>
internal class CounterRecord2 : RecordBase2
{
	private const int ValueSize = 2;

	[FieldLayout(0, 2)]
	private ushort value;

	public CounterRecord2()
	{
		this.value = 1;
		this.z(95);
	}

	public CounterRecord2(int recordLength)
		: base(recordLength)
	{
		this.value = 1;
		this.z(95);
	}

	public CounterRecord2(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.value = 1;
		this.z(95);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		dataSize = 2;
		accessor.WriteUInt16(offset, this.value);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.value = accessor.ReadUInt16(offset);
	}

	internal override int GetMinSize()
	{
		return 2;
	}

	internal override int GetFixedSize()
	{
		return 2;
	}

	public ushort Value
	{
		get
		{
			return this.value;
		}
		set
		{
			this.value = value;
		}
	}
}
