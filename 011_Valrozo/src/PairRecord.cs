/// <summary>
/// Holds a 4-byte record of two unsigned 16-bit words, firstWord at offset 0 and secondWord at
/// offset 2, matching its FieldLayout attributes. WriteFields sets dataSize to 4 and writes both
/// words, and ReadFields reads them back from the same offsets. Each constructor calls z(89), and
/// unlike ConfigRecord, the setters here change nothing but their own field.
/// </summary>
internal class PairRecord : RecordBase2 {
	// Fields
	private const int RecordSize = 4;

	[FieldLayout(0, 2)]
	private ushort firstWord;

	[FieldLayout(2, 2)]
	private ushort secondWord;

	// Constructors
	public PairRecord() {
		this.z(89);
	}

	public PairRecord(int value): base(value) {
		this.z(89);
	}

	public PairRecord(System.IO.Stream stream, out int bytesRead): base(stream, out bytesRead) {
		this.z(89);
	}

	// Methods
	public override void WriteFields(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		this.dataSize = 4;
		buffer.WriteUInt16(offset, this.firstWord);
		buffer.WriteUInt16(offset + 2, this.secondWord);
	}

	public override void ReadFields(BinaryAccessor buffer, int offset, int length, SerializationContext context)
	{
		this.firstWord = buffer.ReadUInt16(offset);
		this.secondWord = buffer.ReadUInt16(offset + 2);
	}

	public ushort FirstWord
	{
		get
		{
			return this.firstWord;
		}
		set
		{
			this.firstWord = value;
		}
	}

	/// <summary>
	/// Fixed size and minimum size both equal the four bytes that WriteFields writes.
	/// </summary>
	internal override int GetFixedSize()			{
			return 4;
		}

	internal override int GetMinSize()			{
			return 4;
		}

	public ushort SecondWord
	{
		get
		{
			return this.secondWord;
		}
		set
		{
			this.secondWord = value;
		}
	}
}
