/// <summary>
/// Holds a variable-length record: an eight-byte header of kind, category, a flags word carrying
/// the enabled bit, an offset and a length, followed by that many bytes of encoded formula tokens.
/// ReadFields decodes those trailing bytes into the entries array through ExcelReferenceParser, and
/// WriteFields encodes the entries back. WriteFields recomputes length from the encoded output, so
/// the stored length follows the entries rather than SetLength. Clone copies the entries array
/// element by element, so the copy does not share tokens with the original.
/// </summary>
internal class DataBlock : RecordBase2, System.ICloneable
{

	#region 枚举


	internal enum BlockCategory
	{

		First,

		Second,

		Third,

		Fourth,

		Fifth

	}

	internal enum BlockKind
	{

		First,

		Second,

		Third,

		Fourth

	}


	#endregion


	private FormulaToken[] entries;

	[FieldLayout(0x00000002, 0x00000001, FieldKind.Packed)]
	private bool enabled;

	[FieldLayout(0x00000000, 0x00000001)]
	private byte kind;

	[FieldLayout(0x00000001, 0x00000001)]
	private byte category;

	[FieldLayout(0x00000006, 0x00000002)]
	private ushort length;

	[FieldLayout(0x00000004, 0x00000002)]
	private ushort offset;

	[FieldLayout(0x00000002, 0x00000002)]
	private ushort flags;


	/// <summary>
	///  使用默认值初始化记录的新实例。
	/// </summary>
	public DataBlock()
	{
		this.z(0x00001051);
	}

	/// <summary>
	///  使用指定的记录标识符初始化记录的新实例。
	/// </summary>
	public DataBlock(int id)
		: base(id)
	{
		this.z(0x00001051);
	}

	/// <summary>
	///  从指定的输入流缓冲区读取，并初始化记录的新实例。
	/// </summary>
	public DataBlock(System.IO.Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		this.z(0x00001051);
	}


	/// <summary>
	///  创建当前记录的一个完整克隆。
	/// </summary>
	public override object Clone()
	{
		// Each token is passed through DeepCopyHelper.CloneOrNull into a fresh array, so changes
		// to the copy's array do not reach this record's array.
		DataBlock copy = (DataBlock)base.Clone();
		if (this.entries != null)
		{
			int count = this.entries.Length;
			copy.entries = new FormulaToken[count];
			for (int i = 0; i < count; i++)
			{
				copy.entries[i] = (FormulaToken)DeepCopyHelper.CloneOrNull((System.ICloneable)this.entries[i]);
			}
		}
		return copy;
	}


	internal override int GetSize(SerializationContext context)
	{
		// Starts from the eight-byte header and adds each token's size from a. Tokens that also
		// implement IValueReader add GetSupportedTypes as well.
		int num = 8;
		if (this.entries != null)
		{
			int i = 0;
			int count = this.entries.Length;
			while (i < count)
			{
				FormulaToken token = this.entries[i];
				num += token.a(context);
				IValueReader reader = (object)token as IValueReader;
				if (reader != null)
				{
					num += reader.GetSupportedTypes();
				}
				i++;
			}
		}
		return num;
	}

	public override void WriteFields(BinaryAccessor accessor, int position, SerializationContext context)
	{
		// Keeps only bit 0 of flags, so any other bits read from a stream are dropped on the next
		// write, and GetChecksum afterwards returns 0 or 1.
		this.flags &= 1;
		this.length = 0;
		byte[] array = null;
		if (this.entries != null && this.entries.Length > 0)
		{
			array = ExcelReferenceParser.a(this.entries, context);
			// Length is taken from the encoded bytes and overrides any value given to SetLength.
			// With null or empty entries it stays 0 and no trailing bytes are written.
			this.length = (ushort)array.Length;
		}
		accessor.WriteByte(position, this.kind);
		position++;
		accessor.WriteByte(position, this.category);
		position++;
		accessor.WriteUInt16(position, this.flags);
		// enabled lives in the same two-byte slot as flags, so it has to be written after flags or
		// the flags write would cover it.
		accessor.WriteBool(position, this.enabled, 1);
		position += 2;
		accessor.WriteUInt16(position, this.offset);
		position += 2;
		accessor.WriteUInt16(position, this.length);
		position += 2;
		// For example, entries that encode to 5 bytes give length 5 and dataSize 8 + 5 = 13.
		this.dataSize = 8;
		if (array != null)
		{
			accessor.WriteByteRange(position, array, 0, (int)this.length);
			this.dataSize += this.length;
		}
	}

	public override void ReadFields(BinaryAccessor accessor, int position, int size, SerializationContext context)
	{
		this.kind = accessor.ReadByte(position);
		position++;
		this.category = accessor.ReadByte(position);
		position++;
		this.flags = accessor.ReadUInt16(position);
		this.enabled = accessor.HasBit(position, 1);
		position += 2;
		this.offset = accessor.ReadUInt16(position);
		position += 2;
		this.length = accessor.ReadUInt16(position);
		position += 2;
		// A zero length leaves entries null, which WriteFields and GetSize treat the same as
		// having no tokens.
		if (this.length > 0)
		{
			int consumed;
			this.entries = ExcelReferenceParser.a(accessor, position, (int)this.length, out consumed, context);
		}
		else
		{
			this.entries = null;
		}
	}


	/// <summary>
	///  获取或设置数据大小
	/// </summary>
	public ushort GetLength()
	{
		return this.length;
	}

	public void SetLength(ushort value)
	{
		if (value != this.length)
		{
			this.length = value;
		}
	}


	public DataBlock.BlockKind GetKind()
	{
		return (DataBlock.BlockKind)this.kind;
	}

	public void SetKind(DataBlock.BlockKind value)
	{
		this.kind = (byte)value;
	}


	public bool IsEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}


	public ushort GetOffset()
	{
		return this.offset;
	}

	public void SetOffset(ushort value)
	{
		if (value != this.offset)
		{
			this.offset = value;
		}
	}


	public ushort GetChecksum()
	{
		return this.flags;
	}


	/// <summary>
	///  获取或设置公式的数据
	/// </summary>
	public FormulaToken[] GetEntries()
	{
		return this.entries;
	}

	public void SetEntries(FormulaToken[] value)
	{
		this.entries = value;
	}


	public DataBlock.BlockCategory GetCategory()
	{
		return (DataBlock.BlockCategory)this.category;
	}

	public void SetCategory(DataBlock.BlockCategory value)
	{
		this.category = (byte)value;
	}
}
