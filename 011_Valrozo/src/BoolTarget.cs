/// <summary>
/// 0x00E0 XF [MS-XLS 2.4.353]: a cell or style format: font, number format, protection, parent style,
/// alignment, which attribute groups it sets, borders and fill.
/// </summary>
internal partial class BoolTarget : RecordBase2
{
	/// <summary>Whether the record formats cells or is the format of a style (fStyle).</summary>
	internal enum Kind
	{
		/// <summary>
		/// Only two values exist; every other name is an alias of Style (0) or Cell (1), so
		/// Kind.Default and Kind.Custom are both Cell.
		/// </summary>
		Style = 0,
		Cell = 1,
		a = Style,
		b = Cell,
		BuiltIn = Style,
		Custom = Cell,
		Default = Cell,
		Indexed = Cell,
	}

	/// <summary>
	/// The body is always 20 bytes, laid out as WriteFields writes it: three 16-bit words, four
	/// single bytes, two 32-bit border words and a 16-bit fill word.
	/// </summary>
	private const int RecordSize = 20;

	private ushort font;
	private ushort format;
	/// <summary>
	/// Bit 0x0001 is the flag SetAlternateValue sets for locked, so a new record starts locked.
	/// </summary>
	private ushort protection = 0x0001;
	/// <summary>
	/// 0x20 puts 2 in bits 4 to 6, the field SetStep writes, with bits 0 to 3 and 7 clear.
	/// </summary>
	private byte alignment = 0x20;
	private byte rotation;
	private byte indent;
	private byte used;
	private uint border1;
	private uint border2;
	private ushort fill = 0x20C0;

	public BoolTarget()
	{
		// 224 is 0x00E0, the type named in the summary.
		this.SetRecordType(224);
	}

	internal override int GetFixedSize()
	{
		return RecordSize;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.font);
		accessor.WriteUInt16(offset + 2, this.format);
		accessor.WriteUInt16(offset + 4, this.protection);
		accessor.WriteByte(offset + 6, this.alignment);
		accessor.WriteByte(offset + 7, this.rotation);
		accessor.WriteByte(offset + 8, this.indent);
		accessor.WriteByte(offset + 9, this.used);
		// The cast keeps all 32 bits, so a border word above int.MaxValue is written unchanged.
		accessor.WriteInt32(offset + 10, (int)this.border1);
		accessor.WriteInt32(offset + 14, (int)this.border2);
		accessor.WriteUInt16(offset + 18, this.fill);
		// dataSize records that the body just written is 20 bytes.
		this.dataSize = RecordSize;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.font = accessor.ReadUInt16(offset);
		this.format = accessor.ReadUInt16(offset + 2);
		this.protection = accessor.ReadUInt16(offset + 4);
		this.alignment = accessor.ReadByte(offset + 6);
		this.rotation = accessor.ReadByte(offset + 7);
		this.indent = accessor.ReadByte(offset + 8);
		this.used = accessor.ReadByte(offset + 9);
		this.border1 = accessor.ReadUInt32(offset + 10);
		this.border2 = accessor.ReadUInt32(offset + 14);
		this.fill = accessor.ReadUInt16(offset + 18);
	}

	/// <summary>
	/// Sets or clears mask in bits; the single-bit setters below use it.
	/// </summary>
	private static byte Set(byte bits, int mask, bool value)
	{
		return value ? (byte)(bits | mask) : (byte)(bits & ~mask);
	}

	#region Font, number format, parent

	/// <summary>Index of the font.</summary>
	public void d(ushort value) { this.font = value; }

	/// <summary>Index of the number format.</summary>
	public void SetIndex(ushort value) { this.format = value; }
	public int an() { return this.format; }

	public void SetKind(Kind kind)
	{
		// Bit 0x0004 is set for Style and cleared for Cell, and ej reads it back the same way.
		this.protection = kind == Kind.Style ? (ushort)(this.protection | 0x0004) : (ushort)(this.protection & ~0x0004);
	}

	public Kind ej()
	{
		return (this.protection & 0x0004) != 0 ? Kind.Style : Kind.Cell;
	}

	/// <summary>The style XF this one derives from.</summary>
	public void SetParentIndex(ushort value)
	{
		// The parent index fills bits 4 to 15 and the low four flag bits stay, so protection
		// 0x0005 with value 3 becomes 0x0035. Indexes above 4095 lose their high bits in the cast.
		this.protection = (ushort)((this.protection & 0x000F) | (value << 4));
	}

	#endregion

	#region Protection

	public void SetAlternateValue(bool locked)
	{
		this.protection = locked ? (ushort)(this.protection | 0x0001) : (ushort)(this.protection & ~0x0001);
	}

	public void SetValue(bool hidden)
	{
		this.protection = hidden ? (ushort)(this.protection | 0x0002) : (ushort)(this.protection & ~0x0002);
	}

	#endregion

	#region Alignment

	public void SetStage(Stage horizontal)
	{
		// Only the low 3 bits of horizontal are kept, in bits 0 to 2.
		this.alignment = (byte)((this.alignment & ~0x07) | ((int)horizontal & 0x07));
	}

	public void SetLocked(bool wrap) { this.alignment = Set(this.alignment, 0x08, wrap); }

	public void SetStep(Step vertical)
	{
		this.alignment = (byte)((this.alignment & ~0x70) | (((int)vertical & 0x07) << 4));
	}

	public void SetOption(bool justifyLast) { this.alignment = Set(this.alignment, 0x80, justifyLast); }

	public void SetOption(ushort rotation) { this.rotation = (byte)rotation; }

	public void SetLevel(byte value)
	{
		// Only 4 bits are kept, so 18 is stored as 2, and the shrink and reading-order bits stay.
		this.indent = (byte)((this.indent & ~0x0F) | (value & 0x0F));
	}

	public void SetHidden(bool shrinkToFit) { this.indent = Set(this.indent, 0x10, shrinkToFit); }

	public void SetCount(ushort readingOrder)
	{
		// Reading order takes bits 6 and 7, keeping the indent and shrink bits below.
		this.indent = (byte)((this.indent & 0x3F) | ((readingOrder & 0x03) << 6));
	}

	#endregion

	#region Attribute groups set by this XF

	/// <summary>
	/// These setters cover bits 2 to 7 of used; bits 0 and 1 change only through ReadFields.
	/// </summary>
	public void n(bool value) { this.used = Set(this.used, 0x04, value); }
	public void m(bool value) { this.used = Set(this.used, 0x08, value); }
	public void d(bool value) { this.used = Set(this.used, 0x10, value); }
	public void h(bool value) { this.used = Set(this.used, 0x20, value); }
	public void f(bool value) { this.used = Set(this.used, 0x40, value); }
	public void k(bool value) { this.used = Set(this.used, 0x80, value); }

	#endregion
}
