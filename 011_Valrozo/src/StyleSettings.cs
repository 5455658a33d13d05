/// <summary>
/// 0x00B1 SXVD [MS-XLS 2.4.309]: a field of a pivot table: its axis (row, column, page, data), its subtotal
/// functions, the number of SXVI items after it and its caption.
/// </summary>
internal class StyleSettings : RecordBase2
{
	private TextAlign axis;
	/// <summary>
	/// subtotalCount has no accessor. It stays 1 unless ReadFields stores another value, and it is
	/// written back as read.
	/// </summary>
	private ushort subtotalCount = 1;
	private CellFlags2 subtotals = CellFlags2.Strike;
	private ushort itemCount;
	private string name;

	public StyleSettings()
	{
		this.SetRecordType(177);
	}

	internal TextAlign b() { return this.axis; }
	internal void a(TextAlign value) { this.axis = value; }
	internal CellFlags2 a() { return this.subtotals; }
	internal void a(CellFlags2 value) { this.subtotals = value; }
	internal int g() { return this.itemCount; }
	internal void b(ushort value) { this.itemCount = value; }
	internal string h() { return this.name; }
	internal void a(string value) { this.name = value; }

	internal override int GetSize(SerializationContext context)
	{
		// The name costs a 1-byte flag plus 2 bytes per character, because it is always written as
		// UTF-16. For example, "Sum" gives 10 + 1 + 6 = 17, and a null name gives 10.
		return 10 + (this.name == null ? 0 : 1 + 2 * this.name.Length);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)this.axis);
		accessor.WriteUInt16(offset + 2, this.subtotalCount);
		accessor.WriteUInt16(offset + 4, (ushort)this.subtotals);
		accessor.WriteUInt16(offset + 6, this.itemCount);
		if (this.name == null)
		{
			// 0xFFFF in the length field means no name, and no flag or characters follow it.
			accessor.WriteUInt16(offset + 8, 0xFFFF);
		}
		else
		{
			accessor.WriteUInt16(offset + 8, (ushort)this.name.Length);
			accessor.WriteByte(offset + 10, 1);
			byte[] chars = System.Text.Encoding.Unicode.GetBytes(this.name);
			accessor.WriteByteRange(offset + 11, chars, 0, chars.Length);
		}
		this.dataSize = this.GetSize(context);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.axis = (TextAlign)accessor.ReadUInt16(offset);
		this.subtotalCount = accessor.ReadUInt16(offset + 2);
		this.subtotals = (CellFlags2)accessor.ReadUInt16(offset + 4);
		this.itemCount = accessor.ReadUInt16(offset + 6);
		int count = accessor.ReadUInt16(offset + 8);
		// A record shorter than 11 bytes has no room for the flag byte, so it is read as having no
		// name.
		if (count == 0xFFFF || length < 11)
		{
			this.name = null;
		}
		else
		{
			// Bit 0 of the flag selects the form: set means count UTF-16 characters (2 × count
			// bytes), clear means count single-byte characters in RecordBase2.GetEncoding().
			bool wide = (accessor.ReadByte(offset + 10) & 1) != 0;
			this.name = accessor.ReadString(offset + 11, wide ? 2 * count : count, wide ? System.Text.Encoding.Unicode : RecordBase2.GetEncoding(), wide);
		}
	}
}
