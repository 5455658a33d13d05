/*
 * Holds four unsigned 16-bit values as one fixed 8-byte record body. WriteFields and ReadFields
 * handle them in the order first, second, third, fourth, at offsets 0, 2, 4 and 6. Each
 * constructor passes 0x80 to the base z method after the base constructor has run, and the get and
 * set methods reach the fields directly.
 */
using System.IO;

internal class QuadWordRecord : RecordBase2
{
	/// <summary>
	/// The FieldLayout offsets, not the declaration order, match the byte order used by WriteFields
	/// and ReadFields.
	/// </summary>
	[FieldLayout(0, 2)]
	private ushort firstValue;

	[FieldLayout(6, 2)]
	private ushort fourthValue;

	[FieldLayout(4, 2)]
	private ushort thirdValue;

	[FieldLayout(2, 2)]
	private ushort secondValue;

	public QuadWordRecord()
	{
		base.z(0x80);
	}

	public QuadWordRecord(int size)
		: base(size)
	{
		base.z(0x80);
	}

	public QuadWordRecord(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
		base.z(0x80);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		// The offset grows by 2 after each value, so the body spans offset through offset + 7.
		accessor.WriteUInt16(offset, this.firstValue);
		offset += 2;
		accessor.WriteUInt16(offset, this.secondValue);
		offset += 2;
		accessor.WriteUInt16(offset, this.thirdValue);
		offset += 2;
		accessor.WriteUInt16(offset, this.fourthValue);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		// ReadFields ignores length and always reads the same 8 bytes.
		this.firstValue = accessor.ReadUInt16(offset);
		offset += 2;
		this.secondValue = accessor.ReadUInt16(offset);
		offset += 2;
		this.thirdValue = accessor.ReadUInt16(offset);
		offset += 2;
		this.fourthValue = accessor.ReadUInt16(offset);
	}

	public ushort GetFirstValue()
	{
		return this.firstValue;
	}

	public void SetFirstValue(ushort value)
	{
		this.firstValue = value;
	}

	public ushort GetFourthValue()
	{
		return this.fourthValue;
	}

	public void SetFourthValue(ushort value)
	{
		this.fourthValue = value;
	}

	internal override int GetMinSize()
	{
		// GetMinSize and GetFixedSize both return 8, the size of the four 2-byte fields.
		return 8;
	}

	public ushort GetThirdValue()
	{
		return this.thirdValue;
	}

	public void SetThirdValue(ushort value)
	{
		this.thirdValue = value;
	}

	internal override int GetFixedSize()
	{
		return 8;
	}

	public ushort GetSecondValue()
	{
		return this.secondValue;
	}

	public void SetSecondValue(ushort value)
	{
		this.secondValue = value;
	}
}
