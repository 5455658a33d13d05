/*
 * Parses shape options from two packed words. A 32-bit word holds a 25-bit value and seven
 * single-bit flags, and a 16-bit word holds a reference bit and a 15-bit count. The flags then
 * decide which optional parts follow in the stream, each read in a fixed order. Render rebuilds
 * only the two packed words from the fields.
 */
using System.Runtime.CompilerServices;
namespace Valrozo.Documents.Spreadsheets.Formats {
internal class ShapeOptionsRecord : SizedRecord
{
	[FieldMarker]
	[FieldId(12uL)]
	public OptionalUInt64Value PrimaryProperties;

	[FieldMarker]
	[FieldId(13uL)]
	public OptionalUInt64Value SecondaryProperties;

	[FieldMarker]
	[FieldId(11uL)]
	public ExpressionRecord ExpressionPart;

	[FieldMarker]
	[FieldId(10uL)]
	public PathRecord Reference;

	[FieldMarker]
	[FieldId(14uL)]
	public UInt32Field ExtraValue;

	[FieldId(15uL)]
	[FieldMarker]
	public BitField ExtraWord;

	[FieldOrder(2u)]
	[FieldId(8uL)]
	[FieldPosition(1u)]
	public BitFlag ReferenceFlag;

	[FieldId(3uL)]
	[FieldPosition(1u)]
	public BitFlag PropertyFlagH;

	[FieldId(4uL)]
	[FieldPosition(1u)]
	public BitFlag PropertyFlagI;

	[FieldId(2uL)]
	[FieldPosition(1u)]
	public BitFlag ExpressionFlag;

	[FieldPosition(1u)]
	[FieldId(1uL)]
	public BitFlag ObjectFlag;

	[FieldPosition(1u)]
	[FieldId(5uL)]
	public BitFlag LockFlag;

	[FieldId(6uL)]
	[FieldPosition(1u)]
	public BitFlag ExtraFlag;

	[FieldPosition(1u)]
	[FieldId(7uL)]
	public BitFlag ExtraFlagB;

	[FieldMarker]
	public ushort ExtraCount;

	[FieldOrder(4u)]
	[FieldId(0uL)]
	[FieldPosition(25u)]
	public UInt32Field PackedFlags;

	[FieldId(9uL)]
	[FieldPosition(15u)]
	public BitField SecondaryCount;

	public ShapeOptionsRecord(RecordReader reader) : base(reader)
	{
	}

	public override void ReadBody(RecordReader reader)
	{
		// Bits 0-24 go to PackedFlags, and bits 25-31 go to one flag each, in the same ascending
		// order that Render packs them.
		UInt32Field bits = new UInt32Field(reader);
		bits.a(out uint packed, 0, 25);
		PackedFlags = new UInt32Field(packed);
		bits.a(out byte objectBit, 25, 1);
		ObjectFlag = new BitFlag(objectBit);
		bits.a(out byte expressionBit, 26, 1);
		ExpressionFlag = new BitFlag(expressionBit);
		bits.a(out byte flagH, 27, 1);
		PropertyFlagH = new BitFlag(flagH);
		bits.a(out byte flagI, 28, 1);
		PropertyFlagI = new BitFlag(flagI);
		bits.a(out byte lockBit, 29, 1);
		LockFlag = new BitFlag(lockBit);
		bits.a(out byte extraBit, 30, 1);
		ExtraFlag = new BitFlag(extraBit);
		bits.a(out byte extraBitB, 31, 1);
		ExtraFlagB = new BitFlag(extraBitB);
		BitField word = new BitField(reader);
		word.GetBits(out byte referenceBit, 0, 1);
		ReferenceFlag = new BitFlag(referenceBit);
		word.GetBits(out ushort count, 1, 15);
		SecondaryCount = new BitField(count);
		// ExtraCount is only peeked, not consumed, so the next read starts at the same position.
		// It is taken only when ReferenceFlag is 1 and the reader reports bytes left.
		if (ReferenceFlag != null && ((byte?)ReferenceFlag.a()).GetValueOrDefault() == 1 && ReferenceFlag.a().HasValue && reader.HasBytes(1uL))
		{
			ExtraCount = reader.PeekUInt16().Value;
		}
		// A PathRecord follows only when ObjectFlag is set. ReferenceFlag is passed as its kind,
		// so 0 selects the two-point layout and 1 the string layout.
		if (ObjectFlag != null && ((byte?)ObjectFlag.a()).GetValueOrDefault() != 0 && ObjectFlag.a().HasValue && ReferenceFlag != null && ReferenceFlag.a().HasValue)
		{
			Reference = new PathRecord(reader, ReferenceFlag.a().Value);
		}
		// The remaining optional parts come in the fixed order expression, primary properties,
		// secondary properties, ExtraValue, ExtraWord. ExtraFlagB adds no data.
		if (ExpressionFlag != null && ((byte?)ExpressionFlag.a()).GetValueOrDefault() != 0 && ExpressionFlag.a().HasValue)
		{
			ExpressionPart = new ExpressionRecord(reader);
		}
		if (PropertyFlagH != null && ((byte?)PropertyFlagH.a()).GetValueOrDefault() != 0 && PropertyFlagH.a().HasValue)
		{
			PrimaryProperties = new OptionalUInt64Value(reader);
		}
		if (PropertyFlagI != null && ((byte?)PropertyFlagI.a()).GetValueOrDefault() != 0 && PropertyFlagI.a().HasValue)
		{
			SecondaryProperties = new OptionalUInt64Value(reader);
		}
		if (LockFlag != null && ((byte?)LockFlag.a()).GetValueOrDefault() != 0 && LockFlag.a().HasValue)
		{
			ExtraValue = new UInt32Field(reader);
		}
		if (ExtraFlag != null && ((byte?)ExtraFlag.a()).GetValueOrDefault() != 0 && ExtraFlag.a().HasValue)
		{
			ExtraWord = new BitField(reader);
		}
	}

	public override void Render(RecordStreamWriter writer)
	{
		// Every flag, PackedFlags and SecondaryCount must hold a value, since .Value is read on
		// each. For example, PackedFlags 5 with only ObjectFlag set packs to 5 + 2^25 = 33554437.
		UInt32Field bits = new UInt32Field(0u);
		bits.a(PackedFlags.a().Value, 0, 25);
		bits.a(ObjectFlag.a().Value, 25, 1);
		bits.a(ExpressionFlag.a().Value, 26, 1);
		bits.a(PropertyFlagH.a().Value, 27, 1);
		bits.a(PropertyFlagI.a().Value, 28, 1);
		bits.a(LockFlag.a().Value, 29, 1);
		bits.a(ExtraFlag.a().Value, 30, 1);
		bits.a(ExtraFlagB.a().Value, 31, 1);
		writer.Write(bits);
		BitField word = new BitField(0);
		word.SetBits(ReferenceFlag.a().Value, 0, 1);
		word.SetBits((uint)SecondaryCount.Value().Value, 1, 15);
		writer.Write(word);
	}
}
}
