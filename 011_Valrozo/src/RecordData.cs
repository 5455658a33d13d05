/// <summary>0x041E FORMAT [MS-XLS 2.4.126]: a number format and its index.</summary>
internal class RecordData : RecordBase2
{
	private int index;
	private string name = string.Empty;

	public RecordData()
	{
		// 1054 is 0x041E, the record type in the summary.
		this.SetRecordType(1054);
	}

	internal override int GetSize(SerializationContext context)
	{
		// Index (2 bytes), character count (2), flag (1), then UTF-16 text, so "0.00" needs 5 + 8
		// = 13 bytes.
		return 5 + 2 * this.name.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.index);
		accessor.WriteUInt16(offset + 2, (ushort)this.name.Length);
		// The name is always written uncompressed.
		accessor.WriteByte(offset + 4, 1);
		accessor.WriteByteRange(offset + 5, System.Text.Encoding.Unicode.GetBytes(this.name), 0, 2 * this.name.Length);
		this.dataSize = 5 + 2 * this.name.Length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		int size;
		this.index = accessor.ReadUInt16(offset);
		// The string starts right after the index, so its count, flag and characters are read as
		// one prefixed string.
		this.name = accessor.ReadPrefixedString(offset + 2, out size);
	}

	public int GetIndex() { return this.index; }
	public void SetIndex(int value) { this.index = value; }
	public string GetName() { return this.name; }
	/// <summary>
	/// Null becomes empty, so the size and write code can always read Length.
	/// </summary>
	public void SetName(string value) { this.name = value ?? string.Empty; }
}
