/// <summary>0x0207 STRING [MS-XLS 2.4.268]: the string result of the formula before it.</summary>
internal class CellNote : RecordBase2
{
	/// <summary>
	/// Starts empty, and SetText turns null into empty, so GetSize and WriteFields can always read
	/// Length.
	/// </summary>
	private string text = string.Empty;

	public CellNote()
	{
		this.SetRecordType(519);
	}

	internal override int GetSize(SerializationContext context)
	{
		// The size is a 2-byte character count, a 1-byte flag, then two bytes per UTF-16 code
		// unit. For "ab" that gives 3 + 4 = 7.
		return 3 + 2 * this.text.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.text.Length);
		int position = offset + 2;
		// Flag value 1 marks the characters as 16-bit units, which matches the Encoding.Unicode
		// bytes written right after it.
		accessor.WriteByte(position, 1);
		accessor.WriteByteRange(position + 1, System.Text.Encoding.Unicode.GetBytes(this.text), 0, 2 * this.text.Length);
		// Stores the same size that GetSize reports.
		this.dataSize = 3 + 2 * this.text.Length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		int size;
		this.text = accessor.ReadPrefixedString(offset, out size);
	}

	public string GetText()
	{
		return this.text;
	}

	public object GetValue() { return this.GetText(); }

	public void SetText(string value)
	{
		this.text = value ?? string.Empty;
	}

	public void a(string value) { this.SetText(value); }
}
