/// <summary>0x00A0 SCL [MS-XLS 2.4.247]: the zoom of a sheet's window as a fraction (numerator, denominator).</summary>
internal class TitleElement : RecordBase2
{
	/// <summary>
	/// Both parts default to 1, so a record whose setters are never called writes 1/1.
	/// </summary>
	private ushort numerator = 1;
	private ushort denominator = 1;

	public TitleElement()
	{
		this.SetRecordType(160);
	}

	internal void SetPrimaryValue(ushort value) { this.numerator = value; }
	internal void SetSecondaryValue(ushort value) { this.denominator = value; }

	internal override int GetFixedSize()
	{
		return 4;
	}

	/// <summary>
	/// The numerator goes at offset 0 and the denominator at offset 2, 4 bytes in all; ReadFields
	/// uses the same offsets.
	/// </summary>
	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.numerator);
		accessor.WriteUInt16(offset + 2, this.denominator);
		this.dataSize = 4;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.numerator = accessor.ReadUInt16(offset);
		this.denominator = accessor.ReadUInt16(offset + 2);
	}
}
