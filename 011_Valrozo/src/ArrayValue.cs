/// <summary>0x0205 BOOLERR [MS-XLS 2.4.24]: the cell and a boolean (0, 1) or an error code.</summary>
internal class ArrayValue : DataRecordBase
{
	private byte value;
	private bool error;

	public ArrayValue()
	{
		this.SetRecordType(517);
	}

	internal override int GetSize(SerializationContext context)
	{
		return context == SerializationContext.Long ? 12 : 8;
	}

	protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteByte(offset, this.value);
		accessor.WriteByte(offset + 1, this.error ? (byte)1 : (byte)0);
	}

	protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.value = accessor.ReadByte(offset);
		this.error = accessor.ReadByte(offset + 1) != 0;
	}

	/// <summary>The value and, in the high byte, the error flag of the BOOLERR record at <paramref name="offset"/>.</summary>
	internal static int d(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		return buffer.ReadUInt16(offset + 4 + (context == SerializationContext.Long ? 10 : 6));
	}

	public byte b() { return this.value; }
	public byte Code() { return this.value; }
	public int GetValue() { return this.value; }
	public void a(byte value) { this.value = value; }

	public bool a() { return this.error; }
	public bool IsError() { return this.error; }
	public void a(bool error) { this.error = error; }
}
