/// <summary>
/// 0x0800 HLINKTOOLTIP [MS-XLS 2.4.141]: the tooltip of the hyperlink (HLINK) before it: the future-record header,
/// the cells of the link and the text, ending in a null character.
/// </summary>
internal class rd : RecordBase2
{
	private Bounds cells;
	private string text = string.Empty;

	public rd()
	{
		this.SetRecordType(2048);
	}

	internal string a() { return this.text; }
	internal void a(string value) { this.text = value; }
	internal void a(Bounds value) { this.cells = value; }

	internal override int GetSize(SerializationContext context)
	{
		return 12 + 2 * (this.text.Length + 1);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, 0x0800);
		accessor.WriteUInt16(offset + 2, 0);
		accessor.WriteRectFields(offset + 4, this.cells);
		byte[] chars = System.Text.Encoding.Unicode.GetBytes(this.text + "\0");
		accessor.WriteByteRange(offset + 12, chars, 0, chars.Length);
		this.wp = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.cells = accessor.ReadRectFields(offset + 4);
		this.text = accessor.ReadString(offset + 12, length - 12, System.Text.Encoding.Unicode, true).TrimEnd('\0');
	}
}
