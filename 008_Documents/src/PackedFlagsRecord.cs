/// <summary>
/// Unpacks two packed words after the record header. Each word splits into a 13-bit value in bits 0
/// to 12 and three one-bit flags in bits 13, 14 and 15. Writing repacks them into fresh zeroed
/// words at the same positions.
/// </summary>
internal class PackedFlagsRecord : PropertyBase
{
	[FieldId(1uL)]
	[FieldPosition(13u)]
	[FieldOrder(2u)]
	public BitField BitsA;

	[FieldId(2uL)]
	[FieldPosition(1u)]
	public BitFlag FlagA;

	[FieldId(3uL)]
	[FieldPosition(1u)]
	public BitFlag FlagB;

	[FieldId(4uL)]
	[FieldPosition(1u)]
	public BitFlag FlagC;

	[FieldId(5uL)]
	[FieldPosition(13u)]
	[FieldOrder(2u)]
	public BitField BitsB;

	[FieldId(6uL)]
	[FieldPosition(1u)]
	public BitFlag FlagD;

	[FieldId(7uL)]
	[FieldPosition(1u)]
	public BitFlag FlagE;

	[FieldId(8uL)]
	[FieldPosition(1u)]
	public BitFlag FlagF;

	public PackedFlagsRecord(RecordReader A_0)
		: base(A_0)
	{
	}

	public override void ReadFields(RecordReader A_0)
	{
		base.a = new RecordHeader(A_0);
		base.b = new Int32Value(A_0.PeekInt32());

		BitField bits = new(A_0);

		// For example, a word whose low 13 bits hold 5 and whose bit 15 is set gives BitsA 5,
		// FlagA 0, FlagB 0 and FlagC 1.
		bits.GetBits(out ushort value, 0, 13);
		BitsA = new(value);

		bits.GetBits(out byte value2, 13, 1);
		FlagA = new((byte?)value2);

		bits.GetBits(out byte value3, 14, 1);
		FlagB = new((byte?)value3);

		bits.GetBits(out byte value4, 15, 1);
		FlagC = new((byte?)value4);

		BitField bits2 = new(A_0);

		bits2.GetBits(out value, 0, 13);
		BitsB = new(value);

		bits2.GetBits(out value2, 13, 1);
		FlagD = new((byte?)value2);

		bits2.GetBits(out value3, 14, 1);
		FlagE = new((byte?)value3);

		bits2.GetBits(out value4, 15, 1);
		FlagF = new((byte?)value4);
	}

	public override void WriteFields(RecordStreamWriter A_0)
	{
		base.a.Render(A_0);

		BitField bits = new(0);

		// Starting each word from zero means no earlier bits survive into the output. A null BitsA
		// or flag value throws at .Value.
		bits.SetBits(BitsA.Value()!.Value, 0, 13);
		bits.SetBits(FlagA.a()!.Value, 13, 1);
		bits.SetBits(FlagB.a()!.Value, 14, 1);
		bits.SetBits(FlagC.a()!.Value, 15, 1);

		A_0.Write(bits);

		BitField bits2 = new(0);

		bits2.SetBits(BitsB.Value()!.Value, 0, 13);
		bits2.SetBits(FlagD.a()!.Value, 13, 1);
		bits2.SetBits(FlagE.a()!.Value, 14, 1);
		bits2.SetBits(FlagF.a()!.Value, 15, 1);

		A_0.Write(bits2);
	}
}
