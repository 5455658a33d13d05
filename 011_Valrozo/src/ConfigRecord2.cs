/// <summary>
/// Holds a fixed 14-byte record made of four single-byte settings, an eight-byte double and a
/// two-byte unsigned value, each at a fixed offset with no length prefix. The default, id-based and
/// stream-based constructors each call z with the same constant after the base constructor runs.
/// RecordSize, GetSize and the dataSize set by WriteFields all agree on 14 bytes.
/// </summary>
internal class ConfigRecord2 : RecordBase2
{

	/// <summary>
	/// Matches the constant that GetSize returns and the dataSize that WriteFields sets, so if the
	/// layout grows, change all three together.
	/// </summary>
	internal const int RecordSize = 14;


	#region 枚举


	internal enum ConfigStyle
	{

		Alpha = 2,

		Beta = 1,

		Gamma = 4,

		Delta = 3

	}


	#endregion


	[FieldLayout(0x00000001, 0x00000001)]
	private byte mode = 2;

	[FieldLayout(0x00000000, 0x00000001)]
	private byte style;

	[FieldLayout(0x00000004, 0x00000008, FieldKind.g)]
	private double scale = 10.0;

	[FieldLayout(0x00000003, 0x00000001)]
	private byte level = 1;

	[FieldLayout(0x00000002, 0x00000001)]
	private byte active = 1;

	[FieldLayout(0x0000000c, 0x00000002)]
	private ushort offset;


	/// <summary>
	///  使用默认值初始化记录的新实例。
	/// </summary>
	public ConfigRecord2()
	{
		this.z(0x0000105B);
	}

	/// <summary>
	///  使用指定的记录标识符初始化记录的新实例。
	/// </summary>
	public ConfigRecord2(int id) : base(id)
	{
		this.z(0x0000105B);
	}

	/// <summary>
	///  从指定的输入流缓冲区读取，并初始化记录的新实例。
	/// </summary>
	public ConfigRecord2(System.IO.Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		this.z(0x0000105B);
	}


	internal override int GetSize(SerializationContext context)
	{
		return 14;
	}

	public override void WriteFields(BinaryAccessor accessor, int position, SerializationContext context)
	{
		// The bytes go out in this order: style, mode, active and level at offsets 0 to 3, scale
		// at 4 through 11, and offset at 12 and 13. This follows the FieldLayout attributes, not
		// the order the fields are declared in.
		accessor.WriteByte(position, this.style);
		accessor.WriteByte(position + 1, this.mode);
		accessor.WriteByte(position + 2, this.active);
		accessor.WriteByte(position + 3, this.level);
		accessor.WriteDouble(position + 4, this.scale);
		accessor.WriteUInt16(position + 12, this.offset);
		this.dataSize = 14;
	}

	public override void ReadFields(BinaryAccessor accessor, int position, int size, SerializationContext context)
	{
		// Reads the same offsets that WriteFields writes, so a record that is written and then
		// read back comes out unchanged.
		this.style = accessor.ReadByte(position);
		this.mode = accessor.ReadByte(position + 1);
		this.active = accessor.ReadByte(position + 2);
		this.level = accessor.ReadByte(position + 3);
		this.scale = accessor.ReadDouble(position + 4);
		this.offset = accessor.ReadUInt16(position + 12);
	}


	public ErrorBarTypeCode GetMode()
	{
		// The byte is cast without any check, so a value outside the enum's defined members
		// round-trips unchanged.
		return (ErrorBarTypeCode)this.mode;
	}

	public void SetMode(ErrorBarTypeCode value)
	{
		this.mode = (byte)value;
	}


	public ConfigRecord2.ConfigStyle GetStyle()
	{
		return (ConfigRecord2.ConfigStyle)this.style;
	}

	public void SetStyle(ConfigRecord2.ConfigStyle value)
	{
		this.style = (byte)value;
	}


	public double GetScale()
	{
		return this.scale;
	}

	public void SetScale(double value)
	{
		this.scale = value;
	}


	public byte GetLevel()
	{
		return this.level;
	}


	public bool IsActive()
	{
		// Only a stored byte of exactly 1 counts as active. Any other value read from a stream,
		// such as 2, reports false, yet WriteFields writes it back unchanged.
		return this.active == 1;
	}

	public void SetActive(bool value)
	{
		this.active = (value ? ((byte)1) : ((byte)0));
	}


	public ushort GetOffset()
	{
		return this.offset;
	}

	public void SetOffset(ushort value)
	{
		this.offset = value;
	}
}
