/// <summary>
/// Unpacks two BitFields that follow the RecordHeader into flags, and packs them back in the same
/// layout on write. Each field is split into a 6-bit group at offsets 0–5 and ten single-bit flags
/// at offsets 6–15. The first field fills FlagGroupOne and Bit06–Bit15, and the second fills
/// FlagGroupTwo and Bit22–Bit31. For example, a first field with only offsets 0 and 6 set gives
/// FlagGroupOne 1 and Bit06 1. Write rebuilds each field from zero using the same offsets and
/// widths, so Parse and Write must change together. The peeked 32-bit value is kept on the base
/// record but is not written.
/// </summary>
internal class BooleanPropertyRecord : PropertyBase
{
	[FieldPosition(6u)]
	[FieldId(1uL)]
	[FieldOrder(2u)]
	public BitFlag FlagGroupOne;

	[FieldId(2uL)]
	[FieldPosition(1u)]
	public BitFlag Bit06;

	[FieldPosition(1u)]
	[FieldId(3uL)]
	public BitFlag Bit07;

	[FieldPosition(1u)]
	[FieldId(4uL)]
	public BitFlag Bit08;

	[FieldId(5uL)]
	[FieldPosition(1u)]
	public BitFlag Bit09;

	[FieldPosition(1u)]
	[FieldId(6uL)]
	public BitFlag Bit10;

	[FieldId(7uL)]
	[FieldPosition(1u)]
	public BitFlag Bit11;

	[FieldPosition(1u)]
	[FieldId(8uL)]
	public BitFlag Bit12;

	[FieldId(9uL)]
	[FieldPosition(1u)]
	public BitFlag Bit13;

	[FieldPosition(1u)]
	[FieldId(10uL)]
	public BitFlag Bit14;

	[FieldId(11uL)]
	[FieldPosition(1u)]
	public BitFlag Bit15;

	[FieldId(12uL)]
	[FieldOrder(2u)]
	[FieldPosition(6u)]
	public BitFlag FlagGroupTwo;

	[FieldId(13uL)]
	[FieldPosition(1u)]
	public BitFlag Bit22;

	[FieldId(14uL)]
	[FieldPosition(1u)]
	public BitFlag Bit23;

	[FieldId(15uL)]
	[FieldPosition(1u)]
	public BitFlag Bit24;

	[FieldPosition(1u)]
	[FieldId(16uL)]
	public BitFlag Bit25;

	[FieldId(17uL)]
	[FieldPosition(1u)]
	public BitFlag Bit26;

	[FieldId(18uL)]
	[FieldPosition(1u)]
	public BitFlag Bit27;

	[FieldId(19uL)]
	[FieldPosition(1u)]
	public BitFlag Bit28;

	[FieldPosition(1u)]
	[FieldId(20uL)]
	public BitFlag Bit29;

	[FieldPosition(1u)]
	[FieldId(21uL)]
	public BitFlag Bit30;

	[FieldId(22uL)]
	[FieldPosition(1u)]
	public BitFlag Bit31;

	public BooleanPropertyRecord(RecordReader reader)
		: base(reader)
	{
	}

	public override void Parse(RecordReader reader)
	{
		base.a = new RecordHeader(reader);
		base.b = new Int32Value(reader.PeekInt32());
		BitField bits = new BitField(reader);
		bits.GetBits(out byte groupOne, 0, 6);
		FlagGroupOne = new BitFlag(groupOne);
		bits.GetBits(out byte bit06, 6, 1);
		Bit06 = new BitFlag(bit06);
		bits.GetBits(out byte bit07, 7, 1);
		Bit07 = new BitFlag(bit07);
		bits.GetBits(out byte bit08, 8, 1);
		Bit08 = new BitFlag(bit08);
		bits.GetBits(out byte bit09, 9, 1);
		Bit09 = new BitFlag(bit09);
		bits.GetBits(out byte bit10, 10, 1);
		Bit10 = new BitFlag(bit10);
		bits.GetBits(out byte bit11, 11, 1);
		Bit11 = new BitFlag(bit11);
		bits.GetBits(out byte bit12, 12, 1);
		Bit12 = new BitFlag(bit12);
		bits.GetBits(out byte bit13, 13, 1);
		Bit13 = new BitFlag(bit13);
		bits.GetBits(out byte bit14, 14, 1);
		Bit14 = new BitFlag(bit14);
		bits.GetBits(out byte bit15, 15, 1);
		Bit15 = new BitFlag(bit15);
		BitField bits2 = new BitField(reader);
		bits2.GetBits(out byte groupTwo, 0, 6);
		FlagGroupTwo = new BitFlag(groupTwo);
		bits2.GetBits(out byte bit22, 6, 1);
		Bit22 = new BitFlag(bit22);
		bits2.GetBits(out byte bit23, 7, 1);
		Bit23 = new BitFlag(bit23);
		bits2.GetBits(out byte bit24, 8, 1);
		Bit24 = new BitFlag(bit24);
		bits2.GetBits(out byte bit25, 9, 1);
		Bit25 = new BitFlag(bit25);
		bits2.GetBits(out byte bit26, 10, 1);
		Bit26 = new BitFlag(bit26);
		bits2.GetBits(out byte bit27, 11, 1);
		Bit27 = new BitFlag(bit27);
		bits2.GetBits(out byte bit28, 12, 1);
		Bit28 = new BitFlag(bit28);
		bits2.GetBits(out byte bit29, 13, 1);
		Bit29 = new BitFlag(bit29);
		bits2.GetBits(out byte bit30, 14, 1);
		Bit30 = new BitFlag(bit30);
		bits2.GetBits(out byte bit31, 15, 1);
		Bit31 = new BitFlag(bit31);
	}

	public override void Write(RecordStreamWriter writer)
	{
		base.a.ap(writer);
		BitField bits = new BitField(0);
		bits.SetBits(FlagGroupOne.a().Value, 0, 6);
		bits.SetBits(Bit06.a().Value, 6, 1);
		bits.SetBits(Bit07.a().Value, 7, 1);
		bits.SetBits(Bit08.a().Value, 8, 1);
		bits.SetBits(Bit09.a().Value, 9, 1);
		bits.SetBits(Bit10.a().Value, 10, 1);
		bits.SetBits(Bit11.a().Value, 11, 1);
		bits.SetBits(Bit12.a().Value, 12, 1);
		bits.SetBits(Bit13.a().Value, 13, 1);
		bits.SetBits(Bit14.a().Value, 14, 1);
		bits.SetBits(Bit15.a().Value, 15, 1);
		writer.Write(bits);
		BitField bits2 = new BitField(0);
		bits2.SetBits(FlagGroupTwo.a().Value, 0, 6);
		bits2.SetBits(Bit22.a().Value, 6, 1);
		bits2.SetBits(Bit23.a().Value, 7, 1);
		bits2.SetBits(Bit24.a().Value, 8, 1);
		bits2.SetBits(Bit25.a().Value, 9, 1);
		bits2.SetBits(Bit26.a().Value, 10, 1);
		bits2.SetBits(Bit27.a().Value, 11, 1);
		bits2.SetBits(Bit28.a().Value, 12, 1);
		bits2.SetBits(Bit29.a().Value, 13, 1);
		bits2.SetBits(Bit30.a().Value, 14, 1);
		bits2.SetBits(Bit31.a().Value, 15, 1);
		writer.Write(bits2);
	}
}
