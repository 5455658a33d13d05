/// <summary>
/// Holds a 2-byte record of one unsigned 16-bit word at offset 0. WriteFields writes the word and
/// then sets dataSize to 2, ReadFields reads it back, the fixed and minimum sizes are both 2, and
/// each constructor calls z(42).
/// </summary>
internal class WordRecord : RecordBase2 {
	// Fields
	private const int RecordSize = 2;

	[FieldLayout(0, 2)]
	private ushort word;

	// Constructors
	public WordRecord() {
		this.z(42);
	}

	public WordRecord(int value): base(value) {
		this.z(42);
	}

	public WordRecord(System.IO.Stream stream, out int bytesRead): base(stream, out bytesRead) {
		this.z(42);
	}

	// Methods
	public override void WriteFields(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		buffer.WriteUInt16(offset, this.word);
		this.dataSize = 2;
	}

	public override void ReadFields(BinaryAccessor buffer, int offset, int length, SerializationContext context)
	{
		this.word = buffer.ReadUInt16(offset);
	}

	public ushort Word
	{
		get
		{
			return this.word;
		}
		set
		{
			this.word = value;
		}
	}

	internal override int GetFixedSize()			{
			return 2;
		}

	internal override int GetMinSize()			{
			return 2;
		}
}
