/// <summary>
/// 0x0031 FONT [MS-XLS 2.4.122]: height in twips, italic/strikeout/outline/shadow, colour, weight,
/// super- or subscript, underline, family, character set and name.
/// </summary>
internal class FontProperties : RecordBase2
{
	/// <summary>
	/// Bits of the options word. SetOption and the flag getters touch only these bits, leaving any
	/// other bits as they were read.
	/// </summary>
	private const ushort Italic = 0x0002;
	private const ushort StrikeOut = 0x0008;
	private const ushort Outline = 0x0010;
	private const ushort Shadow = 0x0020;

	/// <summary>
	/// Defaults for a new record: 200 twips (10 points), weight 400 and the name Arial.
	/// </summary>
	private ushort height = 200;
	private ushort options;
	private ushort color = 0x7FFF;
	private ushort weight = 400;
	private FillMode escapement;
	private Direction2 underline;
	private byte family;
	private byte charSet;
	private string name = "Arial";

	public FontProperties()
	{
		// 49 is the FONT record type 0x0031.
		this.SetRecordType(49);
	}

	internal override int GetSize(SerializationContext context)
	{
		// 16 fixed bytes, then the name as UTF-16 at two bytes per character, so "Arial" gives 26.
		return 16 + 2 * this.name.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.height);
		accessor.WriteUInt16(offset + 2, this.options);
		accessor.WriteUInt16(offset + 4, this.color);
		accessor.WriteUInt16(offset + 6, this.weight);
		accessor.WriteUInt16(offset + 8, (ushort)this.escapement);
		accessor.WriteByte(offset + 10, (byte)this.underline);
		accessor.WriteByte(offset + 11, this.family);
		accessor.WriteByte(offset + 12, this.charSet);
		// Byte 13 is always written as 0, and ReadFields skips it.
		accessor.WriteByte(offset + 13, 0);
		// Character count of the name. Byte 15 follows with flag 1, marking the characters as
		// two-byte UTF-16, so ReadCountedString can read both back from offset 14.
		accessor.WriteByte(offset + 14, (byte)this.name.Length);
		accessor.WriteByte(offset + 15, 1);
		accessor.WriteByteRange(offset + 16, System.Text.Encoding.Unicode.GetBytes(this.name), 0, 2 * this.name.Length);
		// Keeps dataSize equal to what GetSize reports.
		this.dataSize = 16 + 2 * this.name.Length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		int size;
		this.height = accessor.ReadUInt16(offset);
		this.options = accessor.ReadUInt16(offset + 2);
		this.color = accessor.ReadUInt16(offset + 4);
		this.weight = accessor.ReadUInt16(offset + 6);
		this.escapement = (FillMode)accessor.ReadUInt16(offset + 8);
		this.underline = (Direction2)accessor.ReadByte(offset + 10);
		this.family = accessor.ReadByte(offset + 11);
		this.charSet = accessor.ReadByte(offset + 12);
		// ReadCountedString starts at the count byte at offset 14, so byte 13 is never read.
		this.name = accessor.ReadCountedString(offset + 14, out size);
	}

	/// <summary>Orders two fonts by their fields; 0 when they are the same font.</summary>
	public int a(FontProperties other)
	{
		// Compares names ordinally first, then each numeric field in a fixed order, and the first
		// difference decides. Arial at 200 therefore sorts before Arial at 240 whatever the other
		// fields hold.
		int result = string.CompareOrdinal(this.name, other.name);
		if (result == 0) result = this.height.CompareTo(other.height);
		if (result == 0) result = this.options.CompareTo(other.options);
		if (result == 0) result = this.color.CompareTo(other.color);
		if (result == 0) result = this.weight.CompareTo(other.weight);
		if (result == 0) result = ((int)this.escapement).CompareTo((int)other.escapement);
		if (result == 0) result = ((int)this.underline).CompareTo((int)other.underline);
		if (result == 0) result = this.family.CompareTo(other.family);
		if (result == 0) result = this.charSet.CompareTo(other.charSet);
		return result;
	}

	public override bool Equals(object obj)
	{
		FontProperties other = obj as FontProperties;
		// Equality means every compared field matches, including escapement, underline, family and
		// character set.
		return other != null && this.a(other) == 0;
	}

	public bool Equals(FontProperties other)
	{
		return this.Equals((object)other);
	}

	public override int GetHashCode()
	{
		// Shifts bind tighter than ^, so this is name hash ^ (height << 8) ^ weight ^ (options <<
		// 16) ^ color. Fields left out only weaken the hash, since equal fonts still hash alike.
		return this.name.GetHashCode() ^ this.height << 8 ^ this.weight ^ this.options << 16 ^ this.color;
	}

	private void SetOption(ushort mask, bool value)
	{
		// Sets or clears only the mask bits: options 0x0002 with Shadow set becomes 0x0022.
		this.options = value ? (ushort)(this.options | mask) : (ushort)(this.options & ~mask);
	}

	/// <summary>Name of the font.</summary>
	public string o() { return this.name; }
	/// <summary>
	/// Null becomes empty, so GetSize, WriteFields and comparisons never meet a null name.
	/// </summary>
	public void a(string value) { this.name = value ?? string.Empty; }

	/// <summary>Height in twips.</summary>
	public int n() { return this.height; }
	public void a(ushort value) { this.height = value; }

	/// <summary>Weight: 400 normal, 700 bold.</summary>
	public int j() { return this.weight; }
	public void b(ushort value) { this.weight = value; }

	/// <summary>Colour index.</summary>
	public int m() { return this.color; }
	public void c(ushort value) { this.color = value; }

	public bool a() { return (this.options & Italic) != 0; }
	public void d(bool value) { this.SetOption(Italic, value); }

	public bool i() { return (this.options & StrikeOut) != 0; }
	public void a(bool value) { this.SetOption(StrikeOut, value); }

	public bool k() { return (this.options & Outline) != 0; }
	public void c(bool value) { this.SetOption(Outline, value); }

	public bool b() { return (this.options & Shadow) != 0; }
	public void b(bool value) { this.SetOption(Shadow, value); }

	/// <summary>None, superscript or subscript.</summary>
	public FillMode g() { return this.escapement; }
	public void a(FillMode value) { this.escapement = value; }

	public Direction2 f() { return this.underline; }
	public void a(Direction2 value) { this.underline = value; }
}
