/// <summary>0x0204 LABEL [MS-XLS 2.4.148]: a cell with its string (BIFF files before the SST).</summary>
internal class NullSpan : DataRecordBase
{
	private string text = string.Empty;

	public NullSpan()
	{
		this.SetRecordType(516);
	}

	internal override int GetSize(SerializationContext context)
	{
		// The fixed part is 13 bytes in the Long context and 9 otherwise, plus two bytes per
		// character. "AB" therefore needs 17 or 13 bytes.
		return (context == SerializationContext.Long ? 13 : 9) + 2 * this.text.Length;
	}

	protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.text.Length);
		// The flag byte 1 marks the text as uncompressed UTF-16, which is the only form written
		// here.
		accessor.WriteByte(offset + 2, 1);
		accessor.WriteByteRange(offset + 3, System.Text.Encoding.Unicode.GetBytes(this.text), 0, 2 * this.text.Length);
	}

	protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int size;
		this.text = accessor.ReadPrefixedString(offset, out size);
	}

	public string GetText()
	{
		return this.text;
	}
}
