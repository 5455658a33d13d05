/// <summary>
/// Wraps a single read-only 16-bit value. WriteFields stores it as two bytes at the given offset
/// and sets dataSize to 2, ReadFields is the only way it changes, and both size methods report 2.
/// Every constructor passes 4097 to z.
/// </summary>
internal class WordRecord3 : RecordBase2
{
	internal const int WordSize = 2;

	[FieldLayout(0, 2)]
	private ushort value;

	public WordRecord3()
	{
		this.z(4097);
	}

	public WordRecord3(int recordLength)
		: base(recordLength)
	{
		this.z(4097);
	}

	public WordRecord3(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.z(4097);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.value);
		dataSize = 2;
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
	}
}
