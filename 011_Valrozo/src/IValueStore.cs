/// <summary>
/// 0x0418 BIGNAME [MS-XLS 2.4.18]: a named piece of user data of the sheet: the name (ANSI) and the data, kept
/// here as text in the same encoding. A class despite its name.
/// </summary>
internal class IValueStore : RecordBase2
{
	/// <summary>
	/// Both strings start empty, so a new record can be sized and written at once as a bare 7-byte
	/// header.
	/// </summary>
	private string name = string.Empty;
	private string data = string.Empty;

	public IValueStore()
	{
		this.SetRecordType(1048);
	}

	internal string GetLabel() { return this.name; }
	internal void SetText(string value) { this.name = value; }
	internal string GetValue() { return this.data; }
	internal void SetValue(string value) { this.data = value; }

	internal override int GetSize(SerializationContext context)
	{
		// 7 fixed bytes: a 2-byte tag, a 4-byte data length and a 1-byte name length. With name
		// "ab" and data "xyz", at one byte per character, the size is 7 + 2 + 3 = 12.
		return 7 + RecordBase2.GetEncoding().GetByteCount(this.name) + RecordBase2.GetEncoding().GetByteCount(this.data);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		byte[] nameBytes = RecordBase2.GetEncoding().GetBytes(this.name);
		byte[] dataBytes = RecordBase2.GetEncoding().GetBytes(this.data);
		// A constant tag comes first; ReadFields skips over it.
		accessor.WriteUInt16(offset, 0x1000);
		accessor.WriteInt32(offset + 2, dataBytes.Length);
		accessor.WriteByte(offset + 6, (byte)nameBytes.Length);
		accessor.WriteByteRange(offset + 7, nameBytes, 0, nameBytes.Length);
		accessor.WriteByteRange(offset + 7 + nameBytes.Length, dataBytes, 0, dataBytes.Length);
		// dataSize is taken from the bytes actually written, not from GetSize.
		this.dataSize = 7 + nameBytes.Length + dataBytes.Length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		int dataLength = accessor.ReadInt32(offset + 2);
		int nameLength = accessor.ReadByte(offset + 6);
		this.name = accessor.ReadString(offset + 7, nameLength, RecordBase2.GetEncoding(), false);
		// The stored data length is capped by what remains after the header and name. A record of
		// length 20 with a 3-byte name reads at most 10 data bytes, even if it claims 100.
		dataLength = System.Math.Min(dataLength, length - 7 - nameLength);
		this.data = accessor.ReadString(offset + 7 + nameLength, dataLength, RecordBase2.GetEncoding(), false);
	}
}
