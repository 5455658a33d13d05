using System.IO;

/// <summary>
/// Carries a two-byte code at offset 0, a two-byte length at offset 2, and text from offset 4.
/// </summary>
internal class StringField : RecordBase2
{
	public StringField()
	{
		this.z(91);
	}

	public StringField(int A_0) : base(A_0)
	{
		this.z(91);
	}

	public StringField(Stream A_0, out int A_1) : base(A_0, out A_1)
	{
		this.z(91);
	}

	internal override int GetSize(SerializationContext A_0)
	{
		// Size is 4 header bytes plus 2 for null or empty text, or 3 plus two per character
		// otherwise: "abc" gives 4+3+6=13.
		int textLength = (this.text != null) ? this.text.Length : 0;
		return 4 + ((textLength > 0) ? (3 + textLength * 2) : 2);
	}

	public override void WriteFields(BinaryAccessor A_0, int A_1, SerializationContext A_2)
	{
		A_0.WriteUInt16(A_1, this.code);
		// The length field is written as held; setting Text does not change it.
		A_0.WriteUInt16(A_1 + 2, this.length);
		this.dataSize = 4;
		// The byte count after the header comes from WriteStringCount, not from GetSize.
		this.dataSize += A_0.WriteStringCount(A_1 + 4, this.text);
	}

	public override void ReadFields(BinaryAccessor A_0, int A_1, int A_2, SerializationContext A_3)
	{
		this.code = A_0.ReadUInt16(A_1);
		this.length = A_0.ReadUInt16(A_1 + 2);
		int num;
		// The consumed byte count from ReadPrefixedString is not used.
		this.text = A_0.ReadPrefixedString(A_1 + 4, out num);
	}

	public string Text()
	{
		return this.text;
	}

	public void Text(string A_0)
	{
		this.text = A_0;
	}

	public ushort Length()
	{
		return this.length;
	}

	public void Length(ushort A_0)
	{
		this.length = A_0;
	}

	internal override int GetFixedSize()
	{
		return 6;
	}

	public ushort Code()
	{
		return this.code;
	}

	public void Code(ushort A_0)
	{
		this.code = A_0;
	}

	[FieldLayout(4, 2, FieldKind.Unicode2)]
	private string text;

	[FieldLayout(2, 2)]
	private ushort length;

	[FieldLayout(0, 2)]
	private ushort code;
}
