/// <summary>
/// 0x0293 STYLE [MS-XLS 2.4.269]: a cell style: its XF, and either a built-in style's number
/// (with its outline level) or a user style's name.
/// </summary>
internal class FlagSet : RecordBase2
{
	private ushort format;
	private bool builtIn;
	private byte builtInIndex;
	private byte level = 0xFF;
	private string name = string.Empty;

	public FlagSet()
	{
		this.SetRecordType(659);
	}

	internal override int GetSize(SerializationContext context)
	{
		return this.builtIn ? 4 : 5 + 2 * this.name.Length;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, (ushort)((this.format & 0x0FFF) | (this.builtIn ? 0x8000 : 0)));
		if (this.builtIn)
		{
			accessor.WriteByte(offset + 2, this.builtInIndex);
			accessor.WriteByte(offset + 3, this.level);
			this.dataSize = 4;
			return;
		}
		accessor.WriteUInt16(offset + 2, (ushort)this.name.Length);
		accessor.WriteByte(offset + 4, 1);
		accessor.WriteByteRange(offset + 5, System.Text.Encoding.Unicode.GetBytes(this.name), 0, 2 * this.name.Length);
		this.dataSize = 5 + 2 * this.name.Length;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		ushort word = accessor.ReadUInt16(offset);
		this.format = (ushort)(word & 0x0FFF);
		this.builtIn = (word & 0x8000) != 0;
		if (this.builtIn)
		{
			this.builtInIndex = accessor.ReadByte(offset + 2);
			this.level = accessor.ReadByte(offset + 3);
			return;
		}
		int size;
		this.name = accessor.ReadPrefixedString(offset + 2, out size);
	}

	/// <summary>The style's XF.</summary>
	public int b() { return this.format; }
	public void a(ushort value) { this.format = value; }
	public void SetIndex(ushort value) { this.format = value; }

	public bool d() { return this.builtIn; }
	public void a(bool value) { this.builtIn = value; }

	/// <summary>Number of the built-in style.</summary>
	public int a() { return this.builtInIndex; }
	public void b(byte value) { this.builtInIndex = value; }

	/// <summary>Outline level of the RowLevel and ColLevel styles.</summary>
	public int h() { return this.level; }
	public void a(byte value) { this.level = value; }

	/// <summary>Name of a user style.</summary>
	public string g() { return this.builtIn ? null : this.name; }
	public void a(string value) { this.name = value ?? string.Empty; }
	public void SetName(string value) { this.a(value); }
}
