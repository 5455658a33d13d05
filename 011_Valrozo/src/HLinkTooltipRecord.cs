/// <summary>
/// 0x0800 HLINKTOOLTIP [MS-XLS 2.4.141]: the tooltip of the hyperlink (HLINK) before it: the future-record header
/// (FrtRefHeaderNoGrbit: the record type and the cells of the link, no flags) and the text, ending in a null character.
/// </summary>
internal class HLinkTooltipRecord : RecordBase2
{
	private Bounds cells;
	private string text = string.Empty;

	public HLinkTooltipRecord()
	{
		this.SetRecordType(2048);
	}

	internal string a() { return this.text; }
	internal void a(string value) { this.text = value; }
	internal void a(Bounds value) { this.cells = value; }

	internal override int GetSize(SerializationContext context)
	{
		return 10 + 2 * (this.text.Length + 1);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, 0x0800);
		accessor.WriteRectFields(offset + 2, this.cells);
		byte[] chars = System.Text.Encoding.Unicode.GetBytes(this.text + "\0");
		accessor.WriteByteRange(offset + 10, chars, 0, chars.Length);
		this.dataSize = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.cells = accessor.ReadRectFields(offset + 2);
		this.text = accessor.ReadString(offset + 10, length - 10, System.Text.Encoding.Unicode, true).TrimEnd('\0');
	}
}
